// Stand-in for the Jet OLE DB provider, which is Windows-only: it keeps the data in a SQLite file
// through Mono.Data.Sqlite, with only the members that Product calls.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    class OleDbConnection : IDisposable
    {
        private string file;
        internal SqliteConnection Inner;

        // Only Data Source is used; the file is made from the schema beside it (same name, .sql)
        // when it does not exist yet.
        public OleDbConnection(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            file = ((string)builder["Data Source"]).Replace('\\', Path.DirectorySeparatorChar);
            Inner = new SqliteConnection("Data Source=" + file);
        }

        public void Open()
        {
            bool isNew = !File.Exists(file);
            Inner.Open();
            if (isNew)
            {
                using (SqliteCommand command = new SqliteCommand(File.ReadAllText(Path.ChangeExtension(file, ".sql")), Inner))
                {
                    command.ExecuteNonQuery();
                }
            }
        }

        public void Dispose()
        {
            Inner.Dispose();
        }
    }

    class OleDbCommand
    {
        private SqliteCommand inner;

        public OleDbCommand(string sql, OleDbConnection conn)
        {
            inner = new SqliteCommand(sql, conn.Inner);
        }

        // Like OLE DB, Mono.Data.Sqlite binds "?" placeholders by position, whatever the names.
        public SqliteParameterCollection Parameters
        {
            get { return inner.Parameters; }
        }

        public int ExecuteNonQuery()
        {
            return inner.ExecuteNonQuery();
        }

        public OleDbDataReader ExecuteReader(CommandBehavior behavior)
        {
            return new OleDbDataReader(inner.ExecuteReader(behavior));
        }
    }

    class OleDbDataReader
    {
        private SqliteDataReader inner;

        public OleDbDataReader(SqliteDataReader reader)
        {
            inner = reader;
        }

        public object this[string name]
        {
            get { return inner[name]; }
        }

        public bool Read()
        {
            return inner.Read();
        }

        public void Close()
        {
            inner.Close();
        }
    }
}
