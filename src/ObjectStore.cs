using System.Data.OleDb;

namespace Agent.DL
{
    /// <summary>
    /// Base of the DAL classes: opens the database and makes the command they run
    /// </summary>
    public abstract class ObjectStore
    {
        protected OleDbCommand cmdInsert;

        public ObjectStore(string connectionString, string dbfExportFolder)
        {
            OleDbConnection conn = new OleDbConnection(connectionString);
            conn.Open();
            cmdInsert = conn.CreateCommand();
        }

        public abstract DLResponse CreateTable();

        public abstract DLResponse TruncateTable();
    }
}
