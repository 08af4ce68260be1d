/*
 * Web data handler contract: check a URI, and handle Webdata with a connection string.
 */
using System;

using LvLogger;

namespace SolsaFen.Webserver
{
    public interface IWebDataHandler
    {
        bool CheckUsage(String uri);

        bool HandleData(String connString, Webdata data);
    }
}
