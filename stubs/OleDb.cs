// Stand-in for the Microsoft Jet OLE DB provider, which runs only on Windows: it hands each statement on to SQLite.
using System.Data.Common;
using System.IO;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Sqlite;

        public OleDbConnection(string connectionString)
        {
            string file = new DbConnectionStringBuilder { ConnectionString = connectionString }["Data Source"].ToString();
            Sqlite = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = file.Trim().Replace('\\', Path.DirectorySeparatorChar), FailIfMissing = true }.ToString());
        }

        /// <summary>
        /// Jet's system table MSysObjects is read off SQLite's catalog: Type 1 is a table, 5 a view (Jet's
        /// saved query); SQLite's own sqlite_ tables are flagged as Jet flags its system tables.
        /// </summary>
        public void Open()
        {
            Sqlite.Open();
            new SqliteCommand("CREATE TEMP VIEW MSysObjects AS SELECT name AS Name, CASE type WHEN 'view' THEN 5 ELSE 1 END AS Type, "
                + "CASE WHEN substr(name, 1, 7) = 'sqlite_' THEN 2 ELSE 0 END AS Flags FROM main.sqlite_master WHERE type IN ('table', 'view')", Sqlite).ExecuteNonQuery();
        }

        public void Dispose()
        {
            Sqlite.Dispose();
        }
    }

    public class OleDbCommand
    {
        internal readonly SqliteCommand Sqlite;

        public OleDbCommand(string sql, OleDbConnection connection)
        {
            Sqlite = new SqliteCommand(sql, connection.Sqlite);
        }

        /// <summary>SQLite keeps no users or permissions: a GRANT is accepted and changes nothing.</summary>
        public int ExecuteNonQuery()
        {
            return Sqlite.CommandText.TrimStart().StartsWith("GRANT ", StringComparison.OrdinalIgnoreCase) ? 0 : Sqlite.ExecuteNonQuery();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand command;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            command = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            return new SqliteDataAdapter(command.Sqlite).Fill(dataTable);
        }
    }
}
