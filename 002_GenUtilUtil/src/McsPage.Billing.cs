using System;
using System.Configuration;
using System.Data.Common;
using GenUtil.Util.OO;

namespace GenUtil.Util
{
    public partial class McsPage
    {
        /// <summary>
        /// How the load panel of the session's permit type is laid out (definition property 153 of its
        /// latest version: OPT-1 gross weight, OPT-2 load chart, OPT-3 load chart with axles); null when
        /// the permit type has none.
        /// </summary>
        protected string LoadPanelType
        {
            get
            {
                ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["PermitDb"];
                using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection())
                {
                    connection.ConnectionString = settings.ConnectionString;
                    connection.Open();
                    using (DbCommand command = connection.CreateCommand())
                    {
                        command.CommandText = "SELECT PROPERTY_VALUE FROM coo.CD_PERMIT_DEFINITION WHERE BASE_JUR = @BASE_JUR "
                            + "AND PERMIT_CD = @PERMIT_CD AND PROPERTY_ID = 153 ORDER BY PERMIT_SEQ_NBR DESC";
                        addParameter(command, "@BASE_JUR", ODOWSettings.BaseJuris);
                        addParameter(command, "@PERMIT_CD", ODOWSettings.SessionContext.PermitCd);
                        object value = command.ExecuteScalar();
                        return value == null || value == DBNull.Value ? null : (string)value;
                    }
                }
            }
        }

        private static void addParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value ?? DBNull.Value;
            command.Parameters.Add(parameter);
        }
    }
}
