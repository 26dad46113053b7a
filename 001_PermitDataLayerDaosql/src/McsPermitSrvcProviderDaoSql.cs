/*
 * Lists the service-provider ids linked to an account, either the current set or the set kept with
 * one report in the history table, both sorted by SRVC_PRVDR_ID. The history lookup goes through
 * DaoSupport.query with its own connection and passes any exception on unwrapped and unlogged. The
 * current lookup uses getDatabaseConnection, logs failures as fatal and wraps them in a
 * DaoException.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public class McsPermitSrvcProviderDaoSql : BasicDaoSql, McsPermitSrvcProviderDao
    {
        private static readonly AppLogger logger = new AppLogger(typeof(McsPermitSrvcProviderDaoSql));

        private const string SQL_GET_SRVC_PROVIDERS_BY_ACCOUNT_NBR =
            "SELECT ACCOUNT_NBR, SRVC_PRVDR_ID FROM coo.MCS_PERMIT_SRVC_PROVIDER WHERE ACCOUNT_NBR = @ACCOUNT_NBR ORDER BY SRVC_PRVDR_ID";
        /// <summary>
        /// Both the account number and the report uid must match, so one account can give different
        /// lists for different reports.
        /// </summary>
        private const string SQL_GET_SRVC_PROVIDERS_BY_REPORT_UID =
            "SELECT ACCOUNT_NBR, SRVC_PRVDR_ID FROM coo.MCS_PERMIT_SRVC_PROVIDER_HIST WHERE ACCOUNT_NBR = @ACCOUNT_NBR"
            + " AND PERMIT_REPORT_UID = @PERMIT_REPORT_UID ORDER BY SRVC_PRVDR_ID";

        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByReportUid(int accountNbr, int permitReportUid)
        {
            // ACCOUNT_NBR and SRVC_PRVDR_ID go through Convert.ToInt32, which throws when a column
            // is NULL.
            return GenDataLayer.Dao.sql.DaoSupport.query(SQL_GET_SRVC_PROVIDERS_BY_REPORT_UID, reader => new McsPermitSrvcProviderDto
            {
                AccountNbr = Convert.ToInt32(reader["ACCOUNT_NBR"]),
                SrvcPrvdrId = Convert.ToInt32(reader["SRVC_PRVDR_ID"])
            }, "@ACCOUNT_NBR", accountNbr, "@PERMIT_REPORT_UID", permitReportUid);
        }

        public List<McsPermitSrvcProviderDto> getMcsPermitSrvcProviderDtosByAccountNbr(int accountNbr)
        {
            // Returned as built, so an account with no providers gives an empty list, not null.
            List<McsPermitSrvcProviderDto> srvcProviders = new List<McsPermitSrvcProviderDto>();
            DbConnection dbConnection = null;
            try
            {
                dbConnection = getDatabaseConnection();
                using (DbCommand selectCommand = CreateDBCommand(dbConnection, SQL_GET_SRVC_PROVIDERS_BY_ACCOUNT_NBR))
                {
                    DbParameter[] objPara = CreateDBParameter(selectCommand, 1);
                    PopulateDBParameter(objPara[0], "ACCOUNT_NBR", accountNbr);
                    selectCommand.Parameters.AddRange(objPara);
                    using (DbDataReader dbReader = selectCommand.ExecuteReader())
                    {
                        while (dbReader.Read())
                        {
                            McsPermitSrvcProviderDto srvcProvider = new McsPermitSrvcProviderDto();
                            srvcProvider.AccountNbr = Convert.ToInt32(dbReader["ACCOUNT_NBR"]);
                            srvcProvider.SrvcPrvdrId = Convert.ToInt32(dbReader["SRVC_PRVDR_ID"]);
                            srvcProviders.Add(srvcProvider);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The account number goes into the log text so that the failing lookup can be
                // identified.
                logger.fatal("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbr() -Data[accountNbr=" + accountNbr + "]", e);
                throw new DaoException("Exception in McsPermitSrvcProviderDaoSql.getMcsPermitSrvcProviderDtosByAccountNbr() - " + e.Message, e);
            }
            finally
            {
                // The null check skips Close when getDatabaseConnection itself failed.
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            return srvcProviders;
        }
    }
}
