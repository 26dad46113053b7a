/*
 * Writes service transactions, using one connection and one transaction per call.
 * insertPermitSrvcTrans assigns a session number if needed, then inserts the active transaction
 * row, its fees and, when given, a fresh set of owner addresses; it commits and returns the new
 * id. permitBackOut changes an active transaction to backed out and deletes its fees in the same
 * transaction, answering with a message either way. The two trans-log updates only forward to
 * TransLogDao.
 */
using System;
using System.Collections.Generic;
using EntDataLayer.Common;
using EntDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using Npgsql;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace GenServiceLayer.Standard.Service.Impl.CommandService
{
    public class TransLogCommandService : ITransLogCommandService
    {
        /// <summary>
        /// Used only by the two trans-log update methods; the transaction and back-out work goes
        /// through SqlHelper directly.
        /// </summary>
        private readonly TransLogDao _transLogDao;

        public TransLogCommandService(TransLogDao transLogDao)
        {
            _transLogDao = transLogDao;
        }

        /// <summary>
        /// A PostgreSQL sequence. nextval is not undone by a rollback, so a failed insert still
        /// uses up a session number.
        /// </summary>
        private const string SQL_NEXT_SESSION_NBR = "SELECT nextval('dbo.MV_SESSION_NBR_SEQ')";
        /// <summary>
        /// New transactions start with TRANS_STATUS 'A'. RETURNING hands back the generated
        /// SRVC_TRANS_ID as the scalar result.
        /// </summary>
        private const string SQL_INSERT_TRANS =
            "INSERT INTO dbo.MV_SRVC_TRANS (SESSION_NBR, ACCOUNT_NBR, FLEET_EXP_CCYY, SUP_NBR, PERMIT_NBR, TRANS_STATUS, LAST_UPD_USERID, OFFICE_ID, LAST_UPD_TS)"
            + " VALUES (@SESSION_NBR, @ACCOUNT_NBR, @FLEET_EXP_CCYY, @SUP_NBR, @PERMIT_NBR, 'A', @LAST_UPD_USERID, @OFFICE_ID, CURRENT_TIMESTAMP) RETURNING SRVC_TRANS_ID";
        /// <summary>
        /// Each fee keeps its own OFFICE_ID rather than the context's.
        /// </summary>
        private const string SQL_INSERT_FEE =
            "INSERT INTO dbo.MV_SRVC_TRANS_FEE (SRVC_TRANS_ID, SRVC_TRANS_FEE_NM, SRVC_TRANS_GL_CD, SRVC_FEE_AMT, SRVC_TRANS_DT, OR_AMT, OR_AUTH, OVER_F, OFFICE_ID)"
            + " VALUES (@SRVC_TRANS_ID, @SRVC_TRANS_FEE_NM, @SRVC_TRANS_GL_CD, @SRVC_FEE_AMT, @SRVC_TRANS_DT, @OR_AMT, @OR_AUTH, @OVER_F, @OFFICE_ID)";
        /// <summary>
        /// Keyed by account, expiry year and supplement, the same values each inserted address row
        /// gets.
        /// </summary>
        private const string SQL_DELETE_OWNER_ADDR =
            "DELETE FROM dbo.MCS_PMT_OWNER_ADDR WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND FL_EXP_CCYY = @FL_EXP_CCYY AND SUP_NBR = @SUP_NBR";
        private const string SQL_INSERT_OWNER_ADDR =
            "INSERT INTO dbo.MCS_PMT_OWNER_ADDR (ACCOUNT_NBR, FL_EXP_CCYY, SUP_NBR, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, ZIP, ZIP_DPBC, JUR, COUNTY, COUNTY_CD,"
            + " COUNTRY, ATTN_TO, VALID_ADDRESS_IND, LAST_UPD_TS, LAST_UPD_USERID, OFFICE_ID, WORKSTATION_ID)"
            + " VALUES (@ACCOUNT_NBR, @FL_EXP_CCYY, @SUP_NBR, @ADDR_TYPE, @ADDR_LINE1, @ADDR_LINE2, @CITY, @ZIP, @ZIP_DPBC, @JUR, @COUNTY, @COUNTY_CD,"
            + " @COUNTRY, @ATTN_TO, @VALID_ADDRESS_IND, @LAST_UPD_TS, @LAST_UPD_USERID, @OFFICE_ID, @WORKSTATION_ID)";
        /// <summary>
        /// The TRANS_STATUS = 'A' condition makes a second back-out of the same id update no rows.
        /// </summary>
        private const string SQL_BACK_OUT =
            "UPDATE dbo.MV_SRVC_TRANS SET TRANS_STATUS = 'B', BACK_OUT_REASON = @BACK_OUT_REASON, LAST_UPD_USERID = @LAST_UPD_USERID, LAST_UPD_TS = CURRENT_TIMESTAMP"
            + " WHERE SRVC_TRANS_ID = @SRVC_TRANS_ID AND TRANS_STATUS = 'A'";
        private const string SQL_DELETE_FEES = "DELETE FROM dbo.MV_SRVC_TRANS_FEE WHERE SRVC_TRANS_ID = @SRVC_TRANS_ID";

        public int insertPermitSrvcTrans(SessionContext sessionContext, int can, short fleetExpCcyy, short supNbr, string permitNbr,
            List<MvSrvcTransFeeDto> fees, List<McsPmtOwnerAddrDto> ownerAddresses)
        {
            using (NpgsqlConnection connection = SqlHelper.Open())
            using (NpgsqlTransaction transaction = connection.BeginTransaction())
            {
                // The context is updated in place before the commit, so it keeps the new session
                // number even if a later step throws. sessionContext must not be null.
                if (sessionContext.SessionNbr == 0)
                    sessionContext.SessionNbr = Convert.ToInt32(SqlHelper.Command(connection, transaction, SQL_NEXT_SESSION_NBR, null).ExecuteScalar());
                int srvcTransId = Convert.ToInt32(SqlHelper.Command(connection, transaction, SQL_INSERT_TRANS, new Dictionary<string, object>
                {
                    ["SESSION_NBR"] = sessionContext.SessionNbr, ["ACCOUNT_NBR"] = can, ["FLEET_EXP_CCYY"] = fleetExpCcyy, ["SUP_NBR"] = supNbr,
                    ["PERMIT_NBR"] = permitNbr, ["LAST_UPD_USERID"] = sessionContext.UserId, ["OFFICE_ID"] = sessionContext.OfficeId,
                }).ExecuteScalar());
                foreach (MvSrvcTransFeeDto fee in fees)
                {
                    SqlHelper.Command(connection, transaction, SQL_INSERT_FEE, new Dictionary<string, object>
                    {
                        ["SRVC_TRANS_ID"] = srvcTransId, ["SRVC_TRANS_FEE_NM"] = fee.SrvcTransFeeNm, ["SRVC_TRANS_GL_CD"] = fee.SrvcTransGlCd,
                        ["SRVC_FEE_AMT"] = fee.SrvcFeeAmt, ["SRVC_TRANS_DT"] = fee.SrvcTransDt, ["OR_AMT"] = fee.OrAmt, ["OR_AUTH"] = fee.OrAuth,
                        ["OVER_F"] = fee.OverF, ["OFFICE_ID"] = fee.OfficeId,
                    }).ExecuteNonQuery();
                }
                // An empty address list keeps the supplement's existing addresses; a non-empty
                // list replaces all of them. ownerAddresses and fees must not be null.
                if (ownerAddresses.Count > 0)
                {
                    SqlHelper.Command(connection, transaction, SQL_DELETE_OWNER_ADDR, new Dictionary<string, object>
                    {
                        ["ACCOUNT_NBR"] = can, ["FL_EXP_CCYY"] = fleetExpCcyy, ["SUP_NBR"] = supNbr,
                    }).ExecuteNonQuery();
                }
                foreach (McsPmtOwnerAddrDto address in ownerAddresses)
                {
                    SqlHelper.Command(connection, transaction, SQL_INSERT_OWNER_ADDR, new Dictionary<string, object>
                    {
                        ["ACCOUNT_NBR"] = can, ["FL_EXP_CCYY"] = fleetExpCcyy, ["SUP_NBR"] = supNbr, ["ADDR_TYPE"] = address.AddrType,
                        ["ADDR_LINE1"] = address.AddrLine1, ["ADDR_LINE2"] = address.AddrLine2, ["CITY"] = address.City, ["ZIP"] = address.Zip,
                        ["ZIP_DPBC"] = address.ZipDpbc, ["JUR"] = address.Jur, ["COUNTY"] = address.County, ["COUNTY_CD"] = address.CountyCd,
                        ["COUNTRY"] = address.Country, ["ATTN_TO"] = address.AttnTo, ["VALID_ADDRESS_IND"] = address.ValidAddressInd,
                        ["LAST_UPD_TS"] = address.LastUpdTs, ["LAST_UPD_USERID"] = address.LastUpdUserid, ["OFFICE_ID"] = address.OfficeId,
                        ["WORKSTATION_ID"] = address.WorkStationId,
                    }).ExecuteNonQuery();
                }
                // Everything above commits together. If any statement throws first, the disposed
                // transaction saves none of it.
                transaction.Commit();
                return srvcTransId;
            }
        }

        public AppErrors permitBackOut(int srvcTransId, string backOutReason, SessionContext sessionContext, string comments, string baseJuris, AppErrors previousErrors)
        {
            AppErrors result = new AppErrors();
            using (NpgsqlConnection connection = SqlHelper.Open())
            using (NpgsqlTransaction transaction = connection.BeginTransaction())
            {
                // ExecuteNonQuery returns the affected row count: 1 when an active transaction was
                // backed out, and 0 when no active row has that id.
                int backedOut = SqlHelper.Command(connection, transaction, SQL_BACK_OUT, new Dictionary<string, object>
                {
                    ["SRVC_TRANS_ID"] = srvcTransId, ["BACK_OUT_REASON"] = backOutReason, ["LAST_UPD_USERID"] = sessionContext.UserId,
                }).ExecuteNonQuery();
                if (backedOut == 0)
                {
                    // The id is passed as the message argument. Returning here leaves the
                    // transaction uncommitted, and nothing had changed anyway.
                    result.addAppError(Constants.UtilSettings.ApplicationMessages("IRPPMT02", new[] { srvcTransId.ToString() }));
                    return result;
                }
                // Runs in the same transaction as the status change, so the status and the fee
                // removal are saved together or not at all.
                SqlHelper.Command(connection, transaction, SQL_DELETE_FEES, new Dictionary<string, object> { ["SRVC_TRANS_ID"] = srvcTransId }).ExecuteNonQuery();
                transaction.Commit();
            }
            // The success message is also added through addAppError, so each path returns exactly
            // one message. An empty result does not mark success; the message code, IRPPMT01 or
            // IRPPMT02, does.
            result.addAppError(Constants.UtilSettings.ApplicationMessages("IRPPMT01", new[] { srvcTransId.ToString() }));
            return result;
        }

        public void updateTransLogDto(TransLogDto dto)
        {
            _transLogDao.updateTransLogDto(dto);
        }

        public void UpdateTranlogForError(long srvcTransId, long transLogUid, string userId, string rowImage)
        {
            _transLogDao.updateTransLogForError(srvcTransId, transLogUid, userId, rowImage);
        }
    }
}
