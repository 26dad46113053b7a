/*
 * Builds and runs the paged search for an account's paid supplements. The fixed template gets the
 * permit name column for the language and one AND clause for each filter given, with each value
 * bound as a parameter. The same parameter array serves the count query, run only when the caller
 * has no count yet, and the page query; the base class helpers build both from the statement. The
 * page comes back as a DataSet filled by the provider's data adapter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitDataLayer.Dao.sql
{
    public partial class ODSupplementDaoSql
    {
        /// <summary>
        /// The paid supplements (a FINANCIAL_TRANS) of an account: a string.Format template whose {0}
        /// is the permit name column and {1} the further filters. The supplement type's description
        /// is in the language @LANG_PREF, the permit type in its latest version in the jurisdiction,
        /// the business name the account's newest.
        /// </summary>
        private const string SQL_GET_SUPPLEMENTS_FOR_CANCEL_PAYMENT =
            "SELECT SUP.APPLICATION_NBR, SUP.ACCOUNT_NBR, SUP.PERMIT_NBR, SUP.PERMIT_CCYY, SUP.PERMIT_MM, SUP.SUP_NBR,"
            + " SUP.SEQ_NBR, SUP.SUP_TYPE_IND, SUP.SESSION_NBR, SUP.PAYMENT_D, SUP.PERMIT_CD, BC.BUS_NAME,"
            + " PT.{0} AS PERMIT_NAME, CT.DESCRIPTION AS SUP_TYPE_DESC"
            + " FROM coo.MCS_PERMIT_ODOW_SUP SUP"
            + " INNER JOIN coo.CD_PERMIT_TYPE PT ON PT.PERMIT_CD = SUP.PERMIT_CD AND PT.BASE_JUR = @BASE_JUR"
            + " AND PT.PERMIT_SEQ_NBR = (SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE WHERE BASE_JUR = @BASE_JUR AND PERMIT_CD = SUP.PERMIT_CD)"
            + " LEFT JOIN dbo.MCS_BUS_CLIENT BC ON BC.CAN = SUP.ACCOUNT_NBR"
            + " AND BC.UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = SUP.ACCOUNT_NBR)"
            + " LEFT JOIN dbo.CD_CODE_TABLE CT ON CT.TABLE_NM = 'PMTTRNS' AND CT.CODE = SUP.SUP_TYPE_IND AND CT.LANG_PREF = @LANG_PREF"
            + " WHERE SUP.ACCOUNT_NBR = @ACCOUNT_NBR AND SUP.SUP_NBR >= @SUP_NBR AND SUP.FINANCIAL_TRANS IS NOT NULL{1}";

        /// <summary>
        /// The inner join to CD_PERMIT_TYPE takes the highest PERMIT_SEQ_NBR of the code in
        /// baseJuris, so supplements whose code has no permit type there are left out. The business
        /// name and the type description come from left joins and are NULL when missing.
        /// </summary>
        public DataSet getSupplementsForCancelPayment(int accountNbr, short permitCcYy, string permitNbr, string permitCd, short suppNbr,
            ref int totalCount, int pageNbr, string sortExpression, SortDirection sortDirection, int blockSize, string language, string baseJuris)
        {
            logger.debug("Entering ODSupplementDaoSql.getSupplementsForCancelPayment()");
            // Any language other than FRENCH is treated as English, both for the code table and
            // for the permit name column.
            bool french = Constants.LanguagePreferences.FRENCH.Equals(language);
            List<KeyValuePair<string, object>> parameters = new List<KeyValuePair<string, object>>
            {
                new KeyValuePair<string, object>("BASE_JUR", baseJuris),
                new KeyValuePair<string, object>("LANG_PREF", french ? Constants.LanguagePreferences.FRENCH : Constants.LanguagePreferences.ENGLISH),
                new KeyValuePair<string, object>("ACCOUNT_NBR", accountNbr),
                new KeyValuePair<string, object>("SUP_NBR", suppNbr)
            };
            // Example: with permitCcYy 0, permitNbr "" and permitCd given, only " AND
            // SUP.PERMIT_CD = @PERMIT_CD" is added, for five parameters in all.
            string filters = "";
            if (permitCcYy > 0)
            {
                filters += " AND SUP.PERMIT_CCYY = @PERMIT_CCYY";
                parameters.Add(new KeyValuePair<string, object>("PERMIT_CCYY", permitCcYy));
            }
            if (StringUtil.isNotEmpty(permitNbr))
            {
                filters += " AND SUP.PERMIT_NBR = @PERMIT_NBR";
                parameters.Add(new KeyValuePair<string, object>("PERMIT_NBR", permitNbr));
            }
            if (StringUtil.isNotEmpty(permitCd))
            {
                filters += " AND SUP.PERMIT_CD = @PERMIT_CD";
                parameters.Add(new KeyValuePair<string, object>("PERMIT_CD", permitCd));
            }
            // Only the column name and the fixed filter text are formatted into the SQL; the
            // filter values stay in parameters.
            string sqlStmt = string.Format(SQL_GET_SUPPLEMENTS_FOR_CANCEL_PAYMENT,
                french ? "PERMIT_NAME_F" : "PERMIT_NAME", filters);

            DataSet dataSet = new DataSet();
            using (DbConnection dbConnection = getDatabaseConnection())
            using (DbCommand command = CreateDBCommand(dbConnection, sqlStmt))
            {
                DbParameter[] objPara = CreateDBParameter(command, parameters.Count);
                for (int i = 0; i < parameters.Count; i++)
                {
                    PopulateDBParameter(objPara[i], parameters[i].Key, parameters[i].Value);
                }
                // Any other value is taken as the count from an earlier page and reused, so moving
                // between pages does not count again.
                if (totalCount == -1 || totalCount == 0)
                {
                    totalCount = givePagedCount(dbConnection, objPara, sqlStmt);
                }
                DbDataAdapter dbAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                // Rows to skip: pageNbr 3 with blockSize 20 skips 40, and page 1 skips none.
                dbAdapter.SelectCommand = givePaged(dbConnection, objPara, sqlStmt, (pageNbr - 1) * blockSize, sortExpression,
                    sortDirection == SortDirection.Ascending ? "ASC" : "DESC", blockSize);
                dbAdapter.Fill(dataSet);
            }
            return dataSet;
        }
    }
}
