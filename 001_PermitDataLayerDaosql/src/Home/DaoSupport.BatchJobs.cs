using System.Configuration;
using System.Data;
using System.Data.Common;

namespace GenDataLayer.Dao.sql
{
    internal static partial class DaoSupport
    {
        /// <summary>
        /// The rows as a DataSet (one table), the columns with their provider's types.
        /// </summary>
        internal static DataSet dataSet(string sql, params object[] parameters)
        {
            return run(sql, parameters, command =>
            {
                DataSet dataSet = new DataSet();
                DbDataAdapter adapter = DbProviderFactories.GetFactory(ConfigurationManager.ConnectionStrings["PermitDb"].ProviderName).CreateDataAdapter();
                adapter.SelectCommand = command;
                adapter.Fill(dataSet);
                return dataSet;
            });
        }
    }
}
