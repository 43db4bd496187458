// Stand-in for the Wisdor data access layer (an outside library that cannot be had here).
// SQL Server cannot run on this machine, so every call is handed on to SQLite through
// Mono.Data.Sqlite with the same connection string (for example "Data Source=/path/LS2.db").
using System.Data;
using Mono.Data.Sqlite;

namespace Wisdor.DataAccessLayer
{
    public class DataLayer : IDataLayer
    {
        private SqliteConnection connection;

        private DataLayer(string connectionString)
        {
            connection = new SqliteConnection(connectionString);
            connection.Open();
        }

        /// <summary>The database type and the pooling flag are accepted and ignored.</summary>
        public static IDataLayer GetInstance(DatabaseTypes type, string connectionString, bool pooling)
        {
            return new DataLayer(connectionString);
        }

        public DataSet ExecuteDataSet(string sql)
        {
            DataSet ds = new DataSet();
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(sql, connection))
            {
                adapter.Fill(ds);
            }
            return ds;
        }

        public DataTable ExecuteDataTable(string sql)
        {
            DataSet ds = ExecuteDataSet(sql);
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        public bool ExecuteNonQuery(string sql)
        {
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                return command.ExecuteNonQuery() > 0;
            }
        }

        public void Dispose()
        {
            connection.Dispose();
        }
    }
}
