/*
 * Reads permit supplement records from the database and returns them either as ODSupplementDto
 * objects, built row by row by rsToDto or rsToDetailDto, or as DataSets filled by a
 * provider-specific data adapter. Each public method opens its own connection and builds a command
 * from a SQL text and a parameter array sized to the number of values it binds. It then runs the
 * command and releases the command and connection in a finally block. Failures are logged at fatal
 * level with the input values and rethrown as DaoException. getSupplementData assembles a search
 * query from optional filters, then calls givePagedCount for a total and givePaged for one page of
 * rows.
 */
using System;

using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Web.UI.WebControls;
using GenUtil.Dto.OO;
using GenUtil.Util;
using static GenUtil.Util.Constants;
using PermitDataLayer.Dao;
using GenUtil.Util.OO;


namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// ODSupplement DAO
    /// </summary>
	public partial class ODSupplementDaoSql : BasicDaoSql, ODSupplementDao
	{								 
		
		#region Public Methods
		
		/// <summary>
		/// Looks up the record for one permit number with SQL_GET_ISSUED_VCE_DTO_BY_VCE_NBR and
		/// maps it with rsToDto. Returns null when the query yields no row.
		/// </summary>
		public ODSupplementDto getIssuedVCEDtoByVCENbr(string permitNbr)
		{
			logger.debug("Entering ODSupplementDaoSql.getIssuedVCEDtoByVCENbr()");
			// The map is filled before the try block so the catch block can log the input value if
			// the query fails.
			Dictionary<string,object> debugMap = new Dictionary<string,object>();
			debugMap.Add("permitNbr",permitNbr);
			
			DbConnection dbConnection = null;
			DbCommand selectCommand = null;
			DbDataReader dbReader = null;
			ODSupplementDto odSupplementDto=null;

			// intNoArgs sizes the parameter array and intIndex walks it. The two must agree with
			// the number of PopulateDBParameter calls that follow, which here is one.
			int intNoArgs = 1;
			int intIndex = 0;
			try
			{
				dbConnection = this.getDatabaseConnection();

				selectCommand = CreateDBCommand(dbConnection, SQL_GET_ISSUED_VCE_DTO_BY_VCE_NBR);
				DbParameter[] objPara = this.CreateDBParameter(selectCommand,intNoArgs);
				// The name PERMIT_NBR is what the SQL constant's placeholder must match for the
				// value to be bound.
				PopulateDBParameter(objPara[intIndex++], "PERMIT_NBR", permitNbr);
				selectCommand.Parameters.AddRange(objPara);
				// Execute the SELECT query
				dbReader = selectCommand.ExecuteReader();

				// Each row overwrites odSupplementDto, so if the query returns several rows only
				// the last one mapped is returned.
				while (dbReader.Read())
				{
					odSupplementDto = this.rsToDto(dbReader);
				}
			}
			catch (Exception e)
			{
				// The original exception's message is written only to this fatal log entry,
				// together with the permit number from debugMap.
				logger.fatal("Excepton ODSupplementDaoSql.getIssuedVCEDtoByVCENbr()"
					+ "-Data[" 
					+ GenUtil.Util.StringUtil.GiveStringOfParas(debugMap)
					+ "]"
					+ e.Message);
				// This DaoException carries a fixed text and no inner exception, so callers see
				// only that the lookup failed.
				throw new DaoException("Exception : ODSupplementDaoSql.getIssuedVCEDtoByVCENbr() : " );
			}
			finally
			{
				// Runs whether the query succeeded or threw, cancelling the command before closing
				// the connection.
				if (selectCommand != null)
				{
					selectCommand.Cancel();
				}

				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}

			logger.debug("Exiting ODPermitDaoDb2sp.getIssuedVCEDtoByVCENbr()");

			// Null here means no row matched the permit number.
			return odSupplementDto;
		}


		/// <summary>
		/// gets the <code>ODSupplementDto</code> with the associated values from the data store
		/// for the given application number.
		/// </summary>
		/// <param name="applNbr">application number for the record to be retrieved</param>
		/// <returns>List of ODSupplementDto</returns>
		public List<ODSupplementDto> getSupplementDtosByApplicationNbr(int applNbr)
		{
			// Returns every supplement for one application number, each row mapped by rsToDto, in
			// the order the query returns them.
			logger.debug("Entering ODSupplementDaoSql.getSupplementDtosByApplicationNbr()");

			DbConnection dbConnection = null;
			DbDataReader dbReader = null;
			DbCommand selectCommand = null;

			// The list is created before the query runs, so an application with no supplements
			// yields an empty list, never null.
			List<ODSupplementDto> suppList = new List<ODSupplementDto>();

			int intNoOfParam = 1;
			int intIndex = 0;
			string sqlStmt = "";

			// Trim strips any leading and trailing whitespace from the constant SQL text before it
			// becomes the command text.
			sqlStmt = SQL_GET_SUPPLEMENT_DTO_BY_APPLNBR.Trim();

            Dictionary<string, Object> debugMap = new Dictionary<string, Object>();
            debugMap.Add("applNbr", applNbr);

            try
            {
                dbConnection = this.getDatabaseConnection();

                selectCommand = this.CreateDBCommand(dbConnection, sqlStmt);
                DbParameter[] objPara = this.CreateDBParameter(selectCommand, intNoOfParam);
                // Binds the single APPLICATION_NBR placeholder; intIndex ends at 1, matching
                // intNoOfParam.
                PopulateDBParameter(objPara[intIndex++], "APPLICATION_NBR", applNbr);

                selectCommand.Parameters.AddRange(objPara);
                dbReader = selectCommand.ExecuteReader();
				// Each row read becomes one DTO appended to suppList.
				while (dbReader.Read())
				{
					suppList.Add(this.rsToDto(dbReader));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getSupplementDtosByApplicationNbr()"
					+ "-Data[" 
					+ GenUtil.Util.StringUtil.GiveStringOfParas(debugMap)
					+ "]"
					+ e.Message,e);

				// Unlike the permit-number lookup above, this DaoException keeps the original
				// exception as its inner exception.
				throw new DaoException("Exception in ODSupplementDaoSql.getSupplementDtosByApplicationNbr()" + "-" + e.Message,e);
			}
			finally
			{
				// The reader is closed first, then the command is cancelled and the connection
				// closed, each only if it was created before any failure.
				if (dbReader != null)
				{
					dbReader.Close();
				}

				if (selectCommand != null)
				{
					selectCommand.Cancel();
				}

				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}

			logger.debug("Exiting from ODSupplementDaoSql.getSupplement() ");
			return suppList;
		}

        #region ODSupplemnetTransactionBulkProcess

        /// <summary>
        /// gets the data for the bulk supplement selection from the data store for the given application number. 
        /// </summary>
        /// <param name="applNbr">application number for the record to be retrieved</param>
        /// <returns>DataSet</returns>
        public DataSet getDataForBulkSupplimentSelectionByApplicationNbr(int applNbr)
        {
            // Returns the raw rows for bulk supplement selection as a DataSet instead of DTOs, so
            // callers read the columns as the SQL constant names them.
            logger.debug("Entering ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr()");

            DbConnection dbConnection = null;
            DbCommand selectCommand = null;
            // The DataSet is created up front and returned as is; a failure throws instead of
            // returning it.
            DataSet dataSet = new DataSet();

            int intNoOfParam = 1;
            int intIndex = 0;

            try
            {
                dbConnection = this.getDatabaseConnection();

                selectCommand = CreateDBCommand(dbConnection, SQL_GET_PERMIT_DTO_FOR_BULK_TRANSACTION_BY_APP_NBR);
                DbParameter[] objPara = this.CreateDBParameter(selectCommand, intNoOfParam);
                PopulateDBParameter(objPara[intIndex++], "APPLICATION_NBR", applNbr);
                selectCommand.Parameters.AddRange(objPara);

                // The adapter comes from the provider factory named by getProviderName, so it
                // matches the provider of the connection obtained above.
                DbDataAdapter daValueSet = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                daValueSet.SelectCommand = selectCommand;
                // Fill runs the select command and loads its result set into dataSet as a table.
                daValueSet.Fill(dataSet);
                
            }
            catch (Exception e)
            {
                // Here the debug map is built only when an exception is caught, since it is needed
                // only for the log entry.
                Dictionary<string, Object> debugMap = new Dictionary<string, Object>();
                debugMap.Add("applNbr", applNbr);
                logger.fatal("Exception in  ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr()"
                    + "-Data[" + StringUtil.GiveStringOfParas(debugMap) + "]" + e.Message, e);

                throw new DaoException("Exception in ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr()"
                    + "-" + e.Message, e);
            }
            finally
            {
                // This method disposes the command rather than cancelling it; the connection is
                // then closed.
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
            logger.debug("Exiting from ODSupplementDaoSql.getDataForBulkSupplimentSelectionByApplicationNbr() ");
            return dataSet;
        }


        /// <summary>
        /// Fetches supplement rows for several application numbers in one query. The {0} slot in
        /// SQL_GET_LIST_SUPPLEMENT_DTO_BY_APP_NUMBERS receives a comma-separated list of parameter
        /// placeholders, one per number.
        /// </summary>
        public DataSet GetSupplimentByApplicationNbrs(List<int> applNbrs)
        {
            logger.debug("Entering ODSupplementDaoSql.GetSupplimentByApplicationNbrs()");

            // A null or empty list returns an empty DataSet without opening a connection, so the
            // query is never formatted with an empty placeholder list.
            if (applNbrs == null || applNbrs.Count == 0)
            {
                return new DataSet();
            }

            DbConnection dbConnection = null;
            DbCommand selectCommand = null;
            DataSet dataSet = new DataSet();

            try
            {
                dbConnection = this.getDatabaseConnection();

                // Builds one placeholder per number. For applNbrs [5, 9, 12] the joined text is
                // "@APPLICATION_NBR_0,@APPLICATION_NBR_1,@APPLICATION_NBR_2".
                List<string> paramNames = new List<string>(applNbrs. Count);
                for (int i = 0; i < applNbrs.Count; i++)
                {
                    paramNames.Add("@APPLICATION_NBR_" + i.ToString());
                }

                selectCommand = CreateDBCommand(dbConnection, string. Format(SQL_GET_LIST_SUPPLEMENT_DTO_BY_APP_NUMBERS, string.Join(",",paramNames.ToArray())));
                // One parameter slot per application number, so index i here lines up with
                // placeholder i in the SQL text.
                DbParameter[] objPara = this.CreateDBParameter(selectCommand, applNbrs.Count);
                for (int i = 0; i < applNbrs.Count; i++)
                {
                    // As elsewhere in this class, the name is passed without the @ that the SQL
                    // text carries; the suffix i must match the placeholder built in the loop
                    // above.
                    PopulateDBParameter(objPara[i], "APPLICATION_NBR_" + i.ToString(), applNbrs[i]);
                }
                
                DbDataAdapter daValueSet = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();
                daValueSet.SelectCommand = selectCommand;
                // The parameters are added after the command is assigned to the adapter. This
                // still works because SelectCommand refers to the same command object, and the
                // parameters are in place before Fill runs.
                selectCommand.Parameters.AddRange(objPara);
                daValueSet.Fill(dataSet);

            }
            catch (Exception e)
            {
                Dictionary<string, Object> debugMap = new Dictionary<string, Object>();
                // The list is logged as an array so every number in the request appears in the
                // fatal log.
                debugMap.Add("applNbrs", applNbrs.ToArray());
                logger.fatal("Exception in  ODSupplementDaoSql.GetSupplimentByApplicationNbrs()"
                    + "-Data[" + StringUtil.GiveStringOfParas(debugMap) + "]" + e.Message, e);

                throw new DaoException("Exception in ODSupplementDaoSql.GetSupplimentByApplicationNbrs()" + "-" + e.Message, e);
            }
            finally
            {
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }

            logger.debug("Exiting from ODSupplementDaoSql.GetSupplimentByApplicationNbrs() ");
            return dataSet;
        }

       

        #endregion

        #region supplement



        /// <summary>
        ///  Gets list of <code>PermitDto</code>s associated with the given paramters
        /// for the given query
        /// </summary>

        /// <param name="accountno">accountno</param>
        /// <param name="permityear">permityear</param>
        /// <param name="permitNbr">permitNbr</param>
        /// <param name="permitcode">permitcode</param>
        /// <param name="regName">regName</param>
        /// <param name="userId">userId</param>
        /// <param name="applNbr">applNbr</param>
        /// <param name="expiryFrom">expiryFrom</param>
        /// <param name="expiryto">expiryto</param>
        /// <param name="permitMm">permitMm</param>
        /// <param name="CurrentIndex">represents the current index of the record to be fetched from the query result set. Use the -1 to all the records</param>
        /// <param name="SortExpression">represents the column's display name on which the sorting to be done.</param>
        /// <param name="sortDirection">represents the sort direction</param>
        /// <param name="blockSize">the number of records to be retrieved starting from the currentIndex. Use 0 to retrieve all records</param>
        /// <param name="totalCount">the total number of records available for the given filter criteria.</param>
        /// <returns> Dataset of PermitDtos representing the records for the given criteria</returns>
        public DataSet getSupplementData(int accountno, short permityear, string permitNbr, string permitcode,
                                          string regName, string userId, int applNbr, DateTime expiryFrom, DateTime expiryto ,
            short permitMm, int CurrentIndex, string SortExpression, System.Web.UI.WebControls.SortDirection sortDirection,
                        int blockSize, ref int totalCount, string languagePreferences, string CurrentAction)
        {
            // Builds a search query over supplements from the optional filters, counts its rows
            // when the caller has no count yet, and returns one page of results sorted as
            // requested.
            logger.debug("Entering in ODSupplementDaoSql.getSupplementData()");

            DataSet dataSet = new DataSet();

            DbConnection dbConnection = null;
            DbCommand selectCommand = null;
            
            try
            {
                // The adapter receives its select command only after givePaged has built the paged
                // form of the query.
                DbDataAdapter dbAdapter = null;
                DbCommand cmdSelectPaged = null;
                

                dbConnection = this.getDatabaseConnection();
                selectCommand = dbConnection.CreateCommand();
                
                // intNoOfParam counts the placeholders added to the WHERE text and later sizes the
                // parameter array; pIntCtr then fills that array. Both blocks below must test the
                // same conditions in the same order, or values land in the wrong slots.
                int intNoOfParam = 0;
                int pIntCtr = 0;
                
                dbAdapter = DbProviderFactories.GetFactory(getProviderName()).CreateDataAdapter();

                //fetch record filter criteria's
                string permitname = string.Empty;
                string joinCond = string.Empty;
                // Any direction other than Ascending sorts descending.
                string sortDir = (sortDirection == System.Web.UI.WebControls.SortDirection.Ascending) ? "ASC" : "DESC";
                
                // The base jurisdiction is concatenated into the join text and restricts which
                // permit type rows are considered.
                string baseJuris = UtilSettings.BaseJuris;

                // When the language preference equals the French constant, the French permit name
                // column is read. Either way it is aliased as PERMIT_NAME, so the result shape
                // does not change.
                string permitNameCol = ((languagePreferences).Equals(GenUtil.Util.Constants.LanguagePreferences.FRENCH)) ? "PERMIT_NAME_F" : "PERMIT_NAME";
                

                permitname = "PT." + permitNameCol + " AS PERMIT_NAME, ";
                // The join keeps only the permit type row with the highest PERMIT_SEQ_NBR for the
                // supplement's permit code within the base jurisdiction. This gives one name per
                // permit code instead of one row per sequence.
                joinCond = " INNER JOIN coo.CD_PERMIT_TYPE PT ON " + "\n"
                                              + "\t\t\t\t\t\t\t\t\t\t\t  PT.PERMIT_CD = SUP.PERMIT_CD  " + "\n"
                                              + "\t\t\t\t\t\t\t\t\t\t\t  AND PT.PERMIT_SEQ_NBR =  "
                                              + "(SELECT MAX(PERMIT_SEQ_NBR) FROM coo.CD_PERMIT_TYPE" +
                                                   " WHERE BASE_JUR = '" + baseJuris + "' AND PERMIT_CD = PT.PERMIT_CD)";

                // The inner query takes {0} as its WHERE clause, and the outer query, aliased
                // result, takes {1} as a filter on the computed columns. Each CASE prefers the
                // ODOW value and falls back to the latest HIST row. Expiry uses EXP_DT3, else
                // EXP_DT2, else EXP_DT: for example, with DT2 set and DT3 null, DT2 is used.
                // Business client and client rows are limited to the highest UID1 per CAN, and
                // HIST to the row with the latest PERMIT_TS.
                string sqlSelectPagedMaster = "Select * from " + "\n"
                        + " (SELECT "
                        + "\n"
                            + " " + permitname   + "\n"
                             + "\tCASE" + "\n"
                            + "\t\tWHEN ODOW.PERMIT_EFF_DT IS NULL THEN" + "\n"
                            + "\t\t(" + "\n"
                            + "\t\t\tHIST.PERMIT_EFF_DT" + "\n"
                            + "\t\t)" + "\n"
                            + "\t\tELSE ODOW.PERMIT_EFF_DT" + "\n"
                            + "\tEND AS PERMIT_EFF_DT," + "\n"
                            + "\tCASE " + "\n"
                            + "\t\tWHEN ODOW.PERMIT_EFF_DT IS NULL THEN" + "\n"
                            + "\t\t(" + "\n"
                            + "\t\t\tCASE" + "\n"
                            + "\t\t\t\tWHEN HIST.PERMIT_EXP_DT3 IS NOT NULL THEN HIST.PERMIT_EXP_DT3"+ "\n"
                            + "\t\t\t\tWHEN HIST.PERMIT_EXP_DT2 IS NOT NULL THEN HIST.PERMIT_EXP_DT2"+ "\n"
                            + "\t\t\t\tELSE HIST.PERMIT_EXP_DT" + "\n"
                            + "\t\t\tEND" + "\n"
                            + "\t\t)" + "\n"
                            + "\t\tELSE " + "\n" 
                            + "\t\t\tCASE" + "\n"
                            + "\t\t\t\tWHEN ODOW.PERMIT_EXP_DT3 IS NOT NULL THEN ODOW.PERMIT_EXP_DT3"+ "\n"
                            + "\t\t\t\tWHEN ODOW.PERMIT_EXP_DT2 IS NOT NULL THEN ODOW.PERMIT_EXP_DT2"+ "\n"
                            + "\t\t\t\tELSE ODOW.PERMIT_EXP_DT" + "\n"
                            + "\t\t\tEND" + "\n"
                            + "\tEND AS PERMIT_EXP_DT," + "\n"
                            + "\tCASE" + "\n"
                            + "\t\tWHEN ODOW.PERMIT_STATUS IS NULL THEN" + "\n"
                            + "\t\t(" + "\n"
                            + "\t\t\tHIST.PERMIT_STATUS" + "\n"
                            + "\t\t)" + "\n"
                            + "\t\tELSE ODOW.PERMIT_STATUS" + "\n"
                            + "\tEND AS PERMIT_STATUS,	" + "\n"
                            // Note : added the following case to deal with supplements that may have been added to history as result
                            // of the issue of permit.
                            + "\tCASE" + "\n"
                            + "\t\tWHEN ODOW.ORIGINAL_APPLICATION_F IS NULL THEN" + "\n"
                            + "\t\t(" + "\n"
                            + "\t\t\tHIST.ORIGINAL_APPLICATION_F" + "\n"
                            + "\t\t)" + "\n"
                            + "\t\tELSE ODOW.ORIGINAL_APPLICATION_F" + "\n"
                            + "\tEND AS ORIGINAL_APPLICATION_F," + "\n"
                            + "\tCASE " + "\n"
                            + "\t\tWHEN ODOW.NBR_OF_IDENTICAL_PERMIT IS NULL THEN " + "\n"
                            + "\t\t(" + "\n"
                            + "\t\t\tHIST.NBR_OF_IDENTICAL_PERMIT" + "\n"
                            + "\t\t)" + "\n"
                            + "\t\tELSE ODOW.NBR_OF_IDENTICAL_PERMIT" + "\n"
                            + "\tEND AS NBR_OF_IDENTICAL_PERMIT,			" + "\n"
                            // Note : the above is to deal with cases where the supplments are not in the permit_odow table

                            + "\tSUP.SUP_NBR," + "\n"
                            + "\tSUP.SEQ_NBR," + "\n"
                            + "\tSUP.APPLICATION_NBR," + "\n"
                            + "\tSUP.ACCOUNT_NBR," + "\n"
                            + "\tSUP.PERMIT_CCYY," + "\n"
                            + "\tSUP.PERMIT_CD," + "\n"
                            + "\tSUP.PERMIT_MM," + "\n"
                            + "\tSUP.PERMIT_NBR," + "\n"
                            + "\tBC.BUS_NAME" + "\n"
                    + "FROM    coo.MCS_PERMIT_ODOW_SUP SUP" + "\n"
                                + "\tINNER JOIN  dbo.MCS_BUS_CLIENT BC ON" + "\n"
                                + "\t\t\t\t\t\t\tBC.CAN = SUP.ACCOUNT_NBR" + "\n"
                                + "\t\t\t\t\t\t\tAND BC.UID1 = (SELECT Max(UID1)" + "\n"
                                                                        + "\t\t\t\t\t\t\t\t\t\t\tFROM dbo.MCS_BUS_CLIENT" + "\n"
                                                                        + "\t\t\t\t\t\t\t\t\t\t\tWHERE CAN = SUP.ACCOUNT_NBR)" + "\n"
                                + "\tINNER JOIN  dbo.MCS_CLIENT MC ON " + "\n"
                                + "\t\t\t\t\t\t\tMC.CAN = SUP.ACCOUNT_NBR" + "\n"
                                + "\t\t\t\t\t\t\tAND MC.UID1 = (SELECT Max(UID1)" + "\n"
                                                                        + "\t\t\t\t\t\t\t\t\t\t\tFROM dbo.MCS_CLIENT" + "\n"
                                                                        + "\t\t\t\t\t\t\t\t\t\t\tWHERE CAN = SUP.ACCOUNT_NBR)" + "\n"
                                + joinCond + "\n"
                                + "\tLEFT JOIN  coo.MCS_PERMIT_ODOW ODOW ON" + "\n"
                                + "\t\t\t\t\t\t\tSUP.ACCOUNT_NBR = ODOW.ACCOUNT_NBR" + "\n"
                                + "\t\t\t\t\t\t\tAND SUP.PERMIT_CD = ODOW.PERMIT_CD" + "\n"
                                + "\t\t\t\t\t\t\tAND SUP.PERMIT_CCYY = ODOW.PERMIT_CCYY" + "\n"
                                + "\t\t\t\t\t\t\tAND SUP.PERMIT_MM = ODOW.PERMIT_MM" + "\n"
                                + "\t\t\t\t\t\t\tAND SUP.SEQ_NBR = ODOW.SEQ_NBR" + "\n"
                                + "\t\t\t\t\t\t\tAND SUP.SUP_NBR = ODOW.SUP_NBR" + "\n"
                                + "\tLEFT JOIN  coo.MCS_PERMIT_ODOW_HIST HIST ON" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\tHIST.ACCOUNT_NBR=SUP.ACCOUNT_NBR" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND HIST.PERMIT_CD=SUP.PERMIT_CD" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND HIST.PERMIT_CCYY=SUP.PERMIT_CCYY" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND HIST.PERMIT_MM = SUP.PERMIT_MM" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND HIST.SEQ_NBR=SUP.SEQ_NBR" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND HIST.SUP_NBR=SUP.SUP_NBR" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND HIST.PERMIT_TS=(SELECT MAX(HIST1.PERMIT_TS) " + "\n"

                                + "                                                                        FROM  coo.MCS_PERMIT_ODOW_HIST HIST1" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                    WHERE HIST1.ACCOUNT_NBR=SUP.ACCOUNT_NBR " + "\n"  
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                    AND HIST1.PERMIT_CD = SUP.PERMIT_CD" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                    AND HIST1.PERMIT_CCYY = SUP.PERMIT_CCYY" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                    AND HIST1.PERMIT_MM = SUP.PERMIT_MM" + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                    AND HIST1.SEQ_NBR = SUP.SEQ_NBR        " + "\n"
                                + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                    AND HIST1.SUP_NBR = SUP.SUP_NBR)" + "\n"
                                + "\t\t\t\t\t\t{0}) result" + "\n"
                                + "\t\t\t\t\t\t{1}";

                string whereClause = string.Empty;
                string whereClthsAppl = string.Empty;
                // Any applNbr of 0 or more selects application mode: closed supplements of that
                // application only, with the outer filter keeping rows whose
                // ORIGINAL_APPLICATION_F is 'Y'. Passing -1 or less switches to the
                // latest-supplement search below.
                if(applNbr > -1)
                {
                    // The closed status code is written into the SQL text as a literal; only
                    // APPLICATION_NBR is bound as a parameter.
                    whereClause = " WHERE SUP.APPLICATION_NBR = @APPLICATION_NBR AND SUP.SUP_STAT_IND = '" + GenUtil.Util.OO.ODOWConstants.SupplementStatusCode.CLOSED + "' ";
                    whereClthsAppl = " WHERE  ORIGINAL_APPLICATION_F = 'Y' ";
                    intNoOfParam++;
                }
                else
                {
                    // Without an application number, only the highest SUP_NBR among closed
                    // supplements per account, permit code, year, month and sequence is kept, so
                    // each permit shows its latest closed supplement once. The outer filter stays
                    // empty.
                    whereClause = " WHERE SUP.SUP_NBR = (SELECT Max(SUP_NBR)" + "\n"
													+ "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tFROM  coo.MCS_PERMIT_ODOW_SUP" + "\n" 
                                                    + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tWHERE ACCOUNT_NBR = SUP.ACCOUNT_NBR" + "\n" 
                                                    + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND PERMIT_CD = SUP.PERMIT_CD" + "\n" 
                                                    + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND PERMIT_CCYY = SUP.PERMIT_CCYY" + "\n" 
                                                    + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND PERMIT_MM = SUP.PERMIT_MM" + "\n" 
                                                    + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND SEQ_NBR = SUP.SEQ_NBR" + "\n" 
                                                    + "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tAND SUP_STAT_IND = '" + GenUtil.Util.OO.ODOWConstants.SupplementStatusCode.CLOSED + "')";
                    whereClthsAppl = string.Empty;
                }

                // Every optional filter below appends an AND clause to whichever base WHERE clause
                // was chosen above, and adds one to the parameter count.
                if(accountno > 0)
                {
                    whereClause += " AND SUP.ACCOUNT_NBR = @ACCOUNT_NBR ";
                    intNoOfParam++;
                }
                // A blank permit code, as judged by StringUtil.isNotBlank, leaves the permit code
                // unfiltered.
                if(StringUtil.isNotBlank(permitcode))
                {
                    whereClause += " AND SUP.PERMIT_CD = @PERMIT_CD ";
                    intNoOfParam++;
                }
                // Year and month filters apply only for positive values, so 0 means any year or
                // any month.
                if (permityear > 0)
                {
                    whereClause += " AND SUP.PERMIT_CCYY = @PERMIT_CCYY ";
                    intNoOfParam++;
                }
                if (permitMm > 0)
                {
                    whereClause += " AND SUP.PERMIT_MM = @PERMIT_MM";
                    intNoOfParam++;
                }
                // Only the empty string skips the permit number filter.
                if(permitNbr != "")
                {
                    whereClause += " AND SUP.PERMIT_NBR = @PERMIT_NBR ";
                    intNoOfParam++;
                }
                
                // The user filter compares against the user who created the supplement.
                if (!StringUtil.isEmpty(userId))
                {
                    whereClause += " AND SUP.CREATE_USERID = @CREATE_USERID ";
                    intNoOfParam++;
                }
				
                
                // The date filter applies only when both dates are set; if either is
                // DateTime.MinValue, no date filter is added. A row passes when its effective
                // expiry is on or after @fromdate and its effective date is on or before @todate.
                // The same test is applied separately to the ODOW and HIST columns, and a null
                // effective date passes. It adds two parameters.
                if (expiryFrom != DateTime.MinValue && expiryto != DateTime.MinValue)
                {
                    whereClause += " AND (ODOW.PERMIT_EFF_DT IS NULL OR (CASE WHEN ODOW.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN ODOW.PERMIT_EXP_DT2 IS NULL THEN ODOW.PERMIT_EXP_DT ELSE ODOW.PERMIT_EXP_DT2 END) ELSE ODOW.PERMIT_EXP_DT3 END) >= @fromdate )";
                    whereClause += " AND (ODOW.PERMIT_EFF_DT IS NULL OR ODOW.PERMIT_EFF_DT <= @todate) ";
                    
                    whereClause += " AND (HIST.PERMIT_EFF_DT IS NULL OR (CASE WHEN HIST.PERMIT_EXP_DT3 IS NULL THEN (CASE WHEN HIST.PERMIT_EXP_DT2 IS NULL THEN HIST.PERMIT_EXP_DT ELSE HIST.PERMIT_EXP_DT2 END) ELSE HIST.PERMIT_EXP_DT3 END) >= @fromdate )";
                    whereClause += " AND (HIST.PERMIT_EFF_DT IS NULL OR HIST.PERMIT_EFF_DT <= @todate) ";
                    
                    intNoOfParam += 2;
                }
                
                // A business name is matched as a substring of BUS_NAME through LIKE; the %
                // wrapping is added when the value is bound below.
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    whereClause += " AND BC.BUS_NAME LIKE @BUS_NAME ";
                    intNoOfParam++;
                }

                // {0} receives the inner WHERE clause and {1} the outer filter, which is empty
                // outside application mode.
                string sqlSelectPaged = string.Format(sqlSelectPagedMaster, whereClause, whereClthsAppl);

                cmdSelectPaged = CreateDBCommand(dbConnection, sqlSelectPaged);
                // The array is sized by the count accumulated above, so each condition that added
                // a placeholder fills exactly one slot here.
                DbParameter[] objParaPagedCmd = CreateDBParameter(cmdSelectPaged, intNoOfParam);


                // The bindings follow the same order as the clauses were appended, so pIntCtr ends
                // equal to intNoOfParam.
                if (applNbr > -1)
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "APPLICATION_NBR", applNbr);
                }
                if (accountno > 0)
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "ACCOUNT_NBR", accountno);
                }
                if(StringUtil.isNotBlank(permitcode))
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "PERMIT_CD", permitcode);
                }
                if (permityear > 0)
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "PERMIT_CCYY", permityear);
                }
                if (permitMm > 0)
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "PERMIT_MM", permitMm);
                }
                if (permitNbr != "")
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "PERMIT_NBR", permitNbr);
                }
                
                if (!StringUtil.isEmpty(userId))
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "CREATE_USERID", userId);
                }
                if (expiryFrom != DateTime.MinValue && expiryto != DateTime.MinValue)
                {
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "fromdate", expiryFrom);
                    // Both dates are bound together, matching the two slots counted for the date
                    // filter.
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "todate", expiryto);
                }
                if (!StringUtil.isBlank(regName) && regName != null)
                {
                    // For regName "Acme" the bound value is "%Acme%", matching any business name
                    // containing that text.
                    PopulateDBParameter(objParaPagedCmd[pIntCtr++], "BUS_NAME", "%" + regName + "%");

                }

                // The count query runs only when the caller passes -1 or 0. Any other value is
                // treated as a count already known and is returned unchanged through the ref
                // parameter.
                if (totalCount == -1 || totalCount == 0)
                {
                    //calculate the total count
                    totalCount = givePagedCount(dbConnection, objParaPagedCmd, sqlSelectPaged);
                }

                // The same parameter array and SQL text are passed to both givePagedCount and
                // givePaged, so the count and the page use identical filters.
                dbAdapter.SelectCommand = givePaged(dbConnection, objParaPagedCmd, sqlSelectPaged, CurrentIndex,
                    SortExpression, sortDir, blockSize);
                dbAdapter.Fill(dataSet);

                logger.debug("Ending in ODSupplementDaoSql.getSupplementData()");

                // The DataSet is returned from inside the try block; the finally block still
                // disposes the command and closes the connection afterwards.
                return dataSet;
            }
            catch (Exception e)
            {
                // The map records the main filter values so the fatal log shows which search
                // failed.
                Dictionary<string, Object> debugMap = new Dictionary<string, Object>();
                debugMap.Add("accountno", accountno);
                debugMap.Add("permitcode", permitcode);
                debugMap.Add("permityear", permityear);
                debugMap.Add("permitNumber", permitNbr);
                debugMap.Add("regName", regName);
                debugMap.Add("expiryFrom", expiryFrom);
                debugMap.Add("expiryTo", expiryto);
                debugMap.Add("permitMm", permitMm);
                logger.fatal("Exception in ODSupplementDaoSql.getSupplementData() -Data[" +
                    StringUtil.GiveStringOfParas(debugMap) + "] Exception : " + e);
                // The original exception is kept as the inner exception of the DaoException.
                throw new DaoException("SQLException : ODSupplementDaoSql.getSupplementData() : " + e.Message, e);
            }
            finally
            {
                if (selectCommand != null)
                {
                    selectCommand.Dispose();
                    
                }

                if (dbConnection != null)
                {
                    dbConnection.Close();
                    
                }
            }
        }

		/// <summary>
		/// gets the<code>SupplementDto</code> associated with given account no,permit cd,year,seqno
		/// and supplement type for the given paramters from MCS_PERMIT_ODOW_SUP table
		/// </summary>
		///  <param name="accountNbr">PK</param>
		///<param name="permitcd">PK</param>
		///<param name="permityear">PK</param>
		///<param name="seqno">PK</param>
		public List<ODSupplementDto> getTotalsupplementsbysuppType(int accountNbr, string permitcd, short permityear, int seqno, String SuppType, short permitMm)
		{
			// Returns every supplement of one supplement type for the permit identified by
			// account, permit code, year, month and sequence number, each row mapped by rsToDto.
			logger.debug("entering ODSupplementDaoSql.getTotalsupplementsbysuppType()");

			List<ODSupplementDto> odsupdtos = new List<ODSupplementDto>();
			DbConnection dbConnection = null;
			DbCommand selectCommand = null;
			DbDataReader dbReader = null;
			Dictionary<string, Object> debugMap = new Dictionary<string, Object>();
			debugMap.Add("accountNbr", accountNbr);
			debugMap.Add("permitcd", permitcd);
			debugMap.Add("permityear", permityear);
			debugMap.Add("seqno", seqno);
			debugMap.Add("SuppType",SuppType);
			debugMap.Add("permitMm", permitMm);
			try
			{
				dbConnection = getDatabaseConnection();
				// Crear a command and prepare a SELECT statement
				selectCommand = CreateDBCommand(dbConnection, SQL_FETCH_TOTAL_SUPPLEMENT);

				// Add the input parameter 
				DbParameter[] pvalpara = CreateDBParameter(selectCommand, 6);
				// The account placeholder is named ACCOUNT_NBR_IN here, while the other five keep
				// their column names. Each must match the placeholders in
				// SQL_FETCH_TOTAL_SUPPLEMENT.
				PopulateDBParameter(pvalpara[0], "ACCOUNT_NBR_IN", accountNbr);
				PopulateDBParameter(pvalpara[1], "PERMIT_CD", permitcd);
				PopulateDBParameter(pvalpara[2], "PERMIT_CCYY", permityear);
				PopulateDBParameter(pvalpara[3], "SEQ_NBR", seqno);
				// The supplement type is the value that distinguishes this lookup from a plain
				// per-permit list.
				PopulateDBParameter(pvalpara[4], "SUP_TYPE_IND", SuppType);
				PopulateDBParameter(pvalpara[5], "PERMIT_MM", permitMm);
			selectCommand.Parameters.AddRange(pvalpara);

				// Execute the SELECT query
				dbReader = selectCommand.ExecuteReader();
				// No matching rows leave odsupdtos empty rather than null.
				while (dbReader.Read())
				{
					odsupdtos.Add(rsToDto(dbReader));
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getTotalsupplementsbysuppType() -Data[" +
					StringUtil.GiveStringOfParas(debugMap) + "] Exception : " + e);
				throw new DaoException("Exception : ODSupplementDaoSql.getTotalsupplementsbysuppType() : " + e.Message, e);
			}
			finally
			{
				// The reader, command and connection are released in that order, each only if it
				// was created.
				if (dbReader != null)
				{
					dbReader.Close();
				}
				if (selectCommand != null)
				{
					selectCommand.Cancel();
				}
				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}
			// The list is appended to the exit log message using its default string form.
			logger.debug("exiting ODSupplementDaoSql.getTotalsupplementsbysuppType()" + odsupdtos);
			return odsupdtos;
		}

        /// <summary>
        /// gets the<code>SupplementDto</code> associated with given account no,permit cd,year,seqno
        /// and supplement number for the given supplement type for the previous supplement entered 
        /// </summary>
        ///  <param name="accountNbr">PK</param>
        ///<param name="permitcd">PK</param>
        ///<param name="permityear">PK</param>
        ///<param name="supNbr">PK</param>
        ///<param name="seqno">PK</param>
		public ODSupplementDto getPrevsupplement(int accountNbr, string permitcd, short permityear, int seqno,short permitMm, short supNbr)
		{
			// Returns one supplement for the permit identified by account, permit code, year,
			// sequence number and month, using supNbr as the reference point for
			// SQL_FETCH_PREV_SUPPLEMENT.
			logger.debug("entering ODSupplementDaoSql.getPrevsupplement()");

			ODSupplementDto odsupdto = null;
			DbConnection dbConnection = null;
			DbCommand selectCommand = null;
			DbDataReader dbReader = null;
			Dictionary<string, Object> debugMap = new Dictionary<string, Object>();
			debugMap.Add("accountNbr", accountNbr);
			debugMap.Add("permitcd", permitcd);
			debugMap.Add("permityear", permityear);
			debugMap.Add("seqno", seqno);
			debugMap.Add("permitMm", permitMm);
			try
			{
				dbConnection = getDatabaseConnection();
				// Crear a command and prepare a SELECT statement
				selectCommand = CreateDBCommand(dbConnection, SQL_FETCH_PREV_SUPPLEMENT);

				// Add the input parameter 
				DbParameter[] pvalpara = CreateDBParameter(selectCommand, 6);
				// Six parameters are bound by fixed index, so the array size passed to
				// CreateDBParameter must stay at six if any are added or removed.
				PopulateDBParameter(pvalpara[0], "ACCOUNT_NBR", accountNbr);
				PopulateDBParameter(pvalpara[1], "PERMIT_CD", permitcd);
				PopulateDBParameter(pvalpara[2], "PERMIT_CCYY", permityear);
				PopulateDBParameter(pvalpara[3], "SEQ_NBR", seqno);
				PopulateDBParameter(pvalpara[4], "PERMIT_MM", permitMm);
				PopulateDBParameter(pvalpara[5], "SUP_NBR", supNbr);
				selectCommand.Parameters.AddRange(pvalpara);

				// Execute the SELECT query
				dbReader = selectCommand.ExecuteReader();
				// Only the first row is read, even if the query returns more, and it is mapped by
				// rsToDetailDto rather than rsToDto. With no rows the method returns null.
				if (dbReader.Read())
				{
					odsupdto = rsToDetailDto(dbReader); ;
				}
			}
			catch (Exception e)
			{
				logger.fatal("Exception in  ODSupplementDaoSql.getPrevsupplement -Data[" +
					StringUtil.GiveStringOfParas(debugMap) + "] Exception : " + e);
				// The original exception is kept as the inner exception, so callers can inspect
				// the database error.
				throw new DaoException("Exception : ODSupplementDaoSql.getPrevsupplement() : " + e.Message, e);
			}
			finally
			{
				if (dbReader != null)
				{
					dbReader.Close();
				}
				if (selectCommand != null)
				{
					selectCommand.Cancel();
				}
				if (dbConnection != null)
				{
					dbConnection.Close();
				}
			}
			logger.debug("exiting ODSupplementDaoSql.getPrevsupplement()" + odsupdto);
			// Null means no previous supplement matched the given keys.
			return odsupdto;
		}
        #endregion
		#endregion
	}
}
