/*
 * A stored range of raw data rows. Its only working member, DeleteData, removes rows with ids from
 * DataStartId to DataEndId inclusive from the table named by DataTableName. Every other lifecycle
 * override does nothing.
 */
using System;
using System.Xml;
using DevComponents.AdvTree;
using LvLogger;
using Devart.Data.MySql;

namespace BranoNex.ProjectItems
{
    public class RawDataset : Root
    {
        ~RawDataset()
        {
            Logger.Project.LogVerbose("Destructor PI RawDataset : " + ProjectId);
        }

        public override void CreateWindow(Node node, bool loadDataFromDb, bool showWindow)
        {
        }

        public override void Active(bool run)
        {
        }

        public override void SaveFileAndSettings(XmlNode node)
        {
        }

        public override void LoadFileAndSettings(XmlNode node)
        {
        }

        public override void DeleteData()
        {
            try
            {
                // The table name is inserted by string formatting, while both bounds are bound as
                // parameters; for example, start 100 and end 150 delete up to 51 rows.
                string delstr =
                    "Delete from {0} Where Id >= :startId and Id <= :endId;";

                delstr = string.Format(delstr, DataTableName);
                Logger.Database.LogWarning("DelData : " + delstr);
                var connection = new MySqlConnection(Project.ConnectionString);
                var mySqlCommand = connection.CreateCommand();
                mySqlCommand.CommandText = delstr;
                mySqlCommand.Parameters.AddWithValue("startId", DataStartId);
                mySqlCommand.Parameters.AddWithValue("endId", DataEndId);

                // Any failure, including a failed open or execute, is only logged, and the caller
                // receives no error.
                connection.Open();
                mySqlCommand.ExecuteNonQuery();
                connection.Close();
            }
            catch (Exception ex)
            {
                Logger.Database.LogError(ex.Message);
            }
        }

        public override void CleanUpView()
        {
        }
    }
}
