/*
 * Keeps an audit row in dbo.UICMASTER for each interface exchange: the request and response XML,
 * the outcome, and who made the last change. InsertUICMaster writes the row and copies the
 * database-generated UIC_ID back into the dto. UpdateUICMaster later finds the row by that id, so
 * for the same dto the insert must come first. Both methods get a connection from
 * getDatabaseConnection, close it in finally, and turn any failure into a logged DaoException.
 */
using System;
using System.Data.Common;
using GenUtil.Dto;
using GenUtil.Util;
using PermitDataLayer.Dao.sql;

namespace GenDataLayer.Dao.sql
{
    public class UICMasterDaoSql : BasicDaoSql, UICMasterDao
    {
        private static readonly AppLogger logger = new AppLogger(typeof(UICMasterDaoSql));

        /// <summary>
        /// RETURNING UIC_ID makes the insert yield the new key as a one-row result, which
        /// ExecuteScalar reads; UIC_ID itself is not in the column list.
        /// </summary>
        private const string SQL_INSERT_UIC_MASTER =
            "INSERT INTO dbo.UICMASTER (INTERFACE_TYPE, OPERATION, REQUEST_XML, RESPONSE_XML, RETURN_STATUS, FAILURE_CODE,"
            + " FAILURE_REASON, LAST_UPD_TS, LAST_UPD_USER, WORK_STATION, OFFICE_ID)"
            + " VALUES (@INTERFACE_TYPE, @OPERATION, @REQUEST_XML, @RESPONSE_XML, @RETURN_STATUS, @FAILURE_CODE,"
            + " @FAILURE_REASON, @LAST_UPD_TS, @LAST_UPD_USER, @WORK_STATION, @OFFICE_ID)"
            + " RETURNING UIC_ID";
        /// <summary>
        /// INTERFACE_TYPE, OPERATION, WORK_STATION and OFFICE_ID are set at insert time and are not
        /// changed here.
        /// </summary>
        private const string SQL_UPDATE_UIC_MASTER =
            "UPDATE dbo.UICMASTER SET REQUEST_XML = @REQUEST_XML, RESPONSE_XML = @RESPONSE_XML, RETURN_STATUS = @RETURN_STATUS,"
            + " FAILURE_CODE = @FAILURE_CODE, FAILURE_REASON = @FAILURE_REASON, LAST_UPD_TS = @LAST_UPD_TS,"
            + " LAST_UPD_USER = @LAST_UPD_USER WHERE UIC_ID = @UIC_ID";

        public void InsertUICMaster(UICMasterDto uicMasterDto)
        {
            DbConnection dbConnection = null;
            try
            {
                dbConnection = getDatabaseConnection();
                using (DbCommand insertCommand = CreateDBCommand(dbConnection, SQL_INSERT_UIC_MASTER))
                {
                    // The count of 11 must match the indexes 0 to 10 below and the placeholders in
                    // SQL_INSERT_UIC_MASTER; adding a column means changing all three.
                    DbParameter[] objPara = CreateDBParameter(insertCommand, 11);
                    PopulateDBParameter(objPara[0], "INTERFACE_TYPE", uicMasterDto.InterfaceType);
                    PopulateDBParameter(objPara[1], "OPERATION", uicMasterDto.Operation);
                    PopulateDBParameter(objPara[2], "REQUEST_XML", uicMasterDto.RequestXml);
                    PopulateDBParameter(objPara[3], "RESPONSE_XML", uicMasterDto.ResponseXml);
                    PopulateDBParameter(objPara[4], "RETURN_STATUS", uicMasterDto.ReturnStatus);
                    PopulateDBParameter(objPara[5], "FAILURE_CODE", uicMasterDto.FailureCode);
                    PopulateDBParameter(objPara[6], "FAILURE_REASON", uicMasterDto.FailureReason);
                    PopulateDBParameter(objPara[7], "LAST_UPD_TS", uicMasterDto.LastUpdTs);
                    PopulateDBParameter(objPara[8], "LAST_UPD_USER", uicMasterDto.LastUpdUser);
                    PopulateDBParameter(objPara[9], "WORK_STATION", uicMasterDto.WorkStation);
                    PopulateDBParameter(objPara[10], "OFFICE_ID", uicMasterDto.OfficeId);
                    insertCommand.Parameters.AddRange(objPara);
                    // The returned key is converted to int and stored in the dto, which is how the
                    // caller learns the row's id for a later update.
                    uicMasterDto.UicId = Convert.ToInt32(insertCommand.ExecuteScalar());
                }
            }
            catch (Exception e)
            {
                // Only the interface type and operation are logged, not the XML bodies.
                logger.fatal("Exception in UICMasterDaoSql.InsertUICMaster() -Data[interfaceType=" + uicMasterDto.InterfaceType
                    + ", operation=" + uicMasterDto.Operation + "]", e);
                throw new DaoException("Exception in UICMasterDaoSql.InsertUICMaster() - " + e.Message, e);
            }
            finally
            {
                // dbConnection is still null when getDatabaseConnection throws, and the check
                // keeps finally from raising a second exception.
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
        }

        public void UpdateUICMaster(UICMasterDto uicMasterDto)
        {
            DbConnection dbConnection = null;
            try
            {
                dbConnection = getDatabaseConnection();
                using (DbCommand updateCommand = CreateDBCommand(dbConnection, SQL_UPDATE_UIC_MASTER))
                {
                    // Eight parameters: the seven SET values, and UIC_ID at index 7 for the WHERE
                    // clause.
                    DbParameter[] objPara = CreateDBParameter(updateCommand, 8);
                    PopulateDBParameter(objPara[0], "REQUEST_XML", uicMasterDto.RequestXml);
                    PopulateDBParameter(objPara[1], "RESPONSE_XML", uicMasterDto.ResponseXml);
                    PopulateDBParameter(objPara[2], "RETURN_STATUS", uicMasterDto.ReturnStatus);
                    PopulateDBParameter(objPara[3], "FAILURE_CODE", uicMasterDto.FailureCode);
                    PopulateDBParameter(objPara[4], "FAILURE_REASON", uicMasterDto.FailureReason);
                    PopulateDBParameter(objPara[5], "LAST_UPD_TS", uicMasterDto.LastUpdTs);
                    PopulateDBParameter(objPara[6], "LAST_UPD_USER", uicMasterDto.LastUpdUser);
                    PopulateDBParameter(objPara[7], "UIC_ID", uicMasterDto.UicId);
                    updateCommand.Parameters.AddRange(objPara);
                    // The row count is not checked, so a UicId that matches no row updates nothing
                    // and raises no error.
                    updateCommand.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in UICMasterDaoSql.UpdateUICMaster() -Data[uicId=" + uicMasterDto.UicId + "]", e);
                throw new DaoException("Exception in UICMasterDaoSql.UpdateUICMaster() - " + e.Message, e);
            }
            finally
            {
                if (dbConnection != null)
                {
                    dbConnection.Close();
                }
            }
        }
    }
}
