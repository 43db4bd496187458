// Stand-in for the Wisdor data access layer (an outside library that cannot be had here).
using System;
using System.Data;

namespace Wisdor.DataAccessLayer
{
    public interface IDataLayer : IDisposable
    {
        DataSet ExecuteDataSet(string sql);
        DataTable ExecuteDataTable(string sql);
        /// <summary>True when the statement changed at least one row.</summary>
        bool ExecuteNonQuery(string sql);
    }
}
