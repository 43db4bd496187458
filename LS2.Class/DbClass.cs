/*
 * Wraps a SQL Server data layer from Wisdor.DataAccessLayer around one static connection string
 * shared by every instance. Most methods open their own data layer from connectionString for a
 * single query and dispose it when the using block ends, so they read the string at call time.
 * Only PostRow goes through the instance's datalayer, which the constructor builds once. Write
 * methods turn the library's boolean result into 1 or -1, and read methods return a table, a set,
 * a row count or the first cell.
 */
using System;
using Wisdor.DataAccessLayer;
using System.Data;

namespace LS2.Class
{
    public class DbClass
    {

        /// <summary>
        /// Must be set before an instance is constructed and before any query runs, since both the
        /// constructor and the per-call methods read it.
        /// </summary>
        public static string connectionString;
        public IDataLayer datalayer;
        public DbClass()
        {
            
            try
            {
                // A null connectionString makes Trim throw, and the empty catch swallows that, so
                // datalayer stays null, just as it does for a blank string.
                if (connectionString.Trim() != "") datalayer = Wisdor.DataAccessLayer.DataLayer.GetInstance(DatabaseTypes.SqlServer, connectionString, false);
            }
            catch
            {
            }
        }
        public IDataLayer DataLayer1
        {
            get {return datalayer;}
        }
            public DataSet ReadRows(DataSet dataset, string queryString)
            {
                using (IDataLayer dataLayer = Wisdor.DataAccessLayer.DataLayer.GetInstance(DatabaseTypes.SqlServer, connectionString, false))
                {
                    dataset = dataLayer.ExecuteDataSet(queryString);
                    return dataLayer.ExecuteDataSet(queryString);
                }

            }
            public DataTable ReadRows(DataTable datatable, string queryString)
            {
                
                using (IDataLayer dataLayer = Wisdor.DataAccessLayer.DataLayer.GetInstance(DatabaseTypes.SqlServer, connectionString, false))
                {
                    return dataLayer.ExecuteDataTable(queryString);
                }

            }
            public int DeleteRows(string queryString)
            {
                using (IDataLayer dataLayer = Wisdor.DataAccessLayer.DataLayer.GetInstance(DatabaseTypes.SqlServer, connectionString, false))
                {
                    if (dataLayer.ExecuteNonQuery(queryString))
                        return 1;
                    else
                        return -1;
                }
            }
            /// <summary>
            /// Loads the whole result into a table and returns its row count, e.g. 3 for a
            /// three-row result.
            /// </summary>
            public int ReadRows(string queryString)
            {
                using (IDataLayer dataLayer = Wisdor.DataAccessLayer.DataLayer.GetInstance(DatabaseTypes.SqlServer, connectionString, false))
                {
                    DataTable dt = dataLayer.ExecuteDataTable(queryString);
                    return dt.Rows.Count;
                }
            }
            /// <summary>
            /// Unlike DeleteRows, any exception, including a failed connection, is caught and
            /// returned as -1.
            /// </summary>
            public int PostRows(string queryString)
            {
                try
                {
                    using (IDataLayer dataLayer = Wisdor.DataAccessLayer.DataLayer.GetInstance(DatabaseTypes.SqlServer, connectionString, false))
                    {
                        if (dataLayer.ExecuteNonQuery(queryString))
                            return 1;
                        else
                            return -1;
                    }
                }
                catch (Exception)
                {
                    return -1;
                }
            }

            /// <summary>
            /// Uses the instance data layer from the constructor, so it needs a non-blank
            /// connectionString at construction time.
            /// </summary>
            public int PostRow(string queryString)
            {
                if (datalayer.ExecuteNonQuery(queryString))
                    return 1;
                else
                    return -1;
            }
        public string GetStr(string queryString)
            {
                using (IDataLayer dataLayer = Wisdor.DataAccessLayer.DataLayer.GetInstance(DatabaseTypes.SqlServer, connectionString, false))
                {
                    DataTable dt = dataLayer.ExecuteDataTable(queryString);
                    // Returns the first column of the first row as text, or an empty string when
                    // there are no rows; a DBNull cell also gives an empty string.
                    if (dt.Rows.Count > 0) return dt.Rows[0][0].ToString();
                    return "";
                }
            }
    }
}
