using System.Data;

namespace GenDataLayer.Dao.sql
{
    internal static partial class DaoSupport
    {
        /// <summary>The rows the query gives as the DataSet's one table; parameters are name/value pairs.</summary>
        internal static DataSet dataSet(string sql, params object[] parameters)
        {
            return run(sql, parameters, command =>
            {
                DataSet rows = new DataSet();
                using (IDataReader reader = command.ExecuteReader())
                {
                    rows.Load(reader, LoadOption.OverwriteChanges, "Table");
                }
                return rows;
            });
        }
    }
}
