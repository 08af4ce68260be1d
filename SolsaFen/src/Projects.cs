/*
 * Holds a project's name, path, server and creation time as public fields.
 */
using System;

namespace SolsaFen
{
    public class Projects
    {
        public string ProjectName;
        public string Path;
        public string Server;
        public DateTime CreateTime;

        public Projects()
        {
        }
    }
}
