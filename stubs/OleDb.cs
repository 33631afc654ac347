// Stand-in for the Windows-only OLE DB provider: runs the SQL through Microsoft.Data.Sqlite
// on the SQLite file that the connection string's Data Source names.
using System.Collections.Generic;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    /// <summary>
    /// Routes OLE DB calls to SQLite on the Data Source file, adding a LEN function and binding
    /// each ? by position.
    /// </summary>
    public class OleDbConnection
    {
        private readonly SqliteConnection conn;

        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder cs = new DbConnectionStringBuilder { ConnectionString = connectionString };
            conn = new SqliteConnection("Data Source=" + cs["Data Source"]);
        }

        public void Open()
        {
            conn.Open();
            conn.CreateFunction("LEN", (string s) => s?.Length);
        }

        public OleDbCommand CreateCommand() => new OleDbCommand(conn);
    }

    public class OleDbParameterCollection : List<object>
    {
        /// <summary>
        /// Drops the name, unlike OleDb, whose AddWithValue keeps it and returns the parameter.
        /// </summary>
        public void AddWithValue(string name, object value) => Add(value);
    }

    public class OleDbCommand
    {
        private readonly SqliteCommand cmd;

        internal OleDbCommand(SqliteConnection conn) => cmd = conn.CreateCommand();

        public string CommandText { get; set; }

        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        // Binds the ? markers by position, in the order of the parameters
        public OleDbDataReader ExecuteReader()
        {
            int i = 0;
            cmd.Parameters.Clear();
            cmd.CommandText = Regex.Replace(CommandText, @"\?", m => "@p" + i++);
            for (i = 0; i < Parameters.Count; i++)
            {
                cmd.Parameters.AddWithValue("@p" + i, Parameters[i]);
            }
            return new OleDbDataReader(cmd.ExecuteReader());
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader dr;

        internal OleDbDataReader(SqliteDataReader dr) => this.dr = dr;

        public bool Read() => dr.Read();
        public int GetInt32(int i) => dr.GetInt32(i);
        public string GetString(int i) => dr.GetString(i);
        public bool IsDBNull(int i) => dr.IsDBNull(i);
        public void Close() => dr.Close();
        public void Dispose() => dr.Dispose();
    }
}
