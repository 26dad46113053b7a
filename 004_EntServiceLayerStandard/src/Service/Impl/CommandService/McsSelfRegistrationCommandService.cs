/*
 * Stores self-registration requests and turns approved ones into customers, all through plain SQL
 * on Npgsql. InsertSelfRegistrationDetails inserts or updates a request in one transaction, then
 * writes its addresses, documents, service providers, answers and new comments; on an update it
 * first deletes the old child rows. CreateNewCustomer locks a pending (P) request and either
 * rejects it or approves it. Approval reuses an active carrier with the same TIN, or creates
 * client, business-client and address rows, and then links the request's service providers and
 * sets the status. Scalar and Execute send each statement only the parameters its SQL names, so
 * one dictionary of a request's columns can feed several statements.
 */
using System;
using System.Collections.Generic;
using System.IO;
using EntDataLayer.Common;
using EntServiceLayer.Standard.Service.ICommand;
using Npgsql;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public class McsSelfRegistrationCommandService : IMcsSelfRegistrationCommandService
    {
        /// <summary>
        /// Insert and update share this column list, so their value lists must keep the same order.
        /// </summary>
        private const string REQUEST_COLUMNS =
            "TIN, USDOT_NBR, SRVC_PRVDR_ID, SRVC_PRVDR_F, BUSS_NAME, DBA_NAME, BUSS_TYPE, REG_TYPE, REQUEST_TYPE, CRED_LANG_PREF, CONTACT_NAME, EMAIL_ADDR,"
            + " BUS_PHONE, BUS_PHONE_EXT, CELL_PHONE, BUS_FAX, CELL_PHONE_CARRIER, INS_COMPANY_NAME, INS_POLICY_NBR, INS_EXP_DT, COMB_LIABILITY, STATUS_IND,"
            + " LAST_UPD_TS, LAST_UPD_USERID, WORKSTATION_ID, OFFICE_ID";

        /// <summary>
        /// Only the insert fills the creation columns, and RETURNING gives the new request's key.
        /// </summary>
        private const string SQL_INSERT_REQUEST =
            "INSERT INTO dbo.MCS_SELF_REGISTRATION (" + REQUEST_COLUMNS + ", CREATE_TS, CREATE_USERID) VALUES (@TIN, @USDOT_NBR, @SRVC_PRVDR_ID, @SRVC_PRVDR_F,"
            + " @BUSS_NAME, @DBA_NAME, @BUSS_TYPE, @REG_TYPE, @REQUEST_TYPE, @CRED_LANG_PREF, @CONTACT_NAME, @EMAIL_ADDR, @BUS_PHONE, @BUS_PHONE_EXT, @CELL_PHONE,"
            + " @BUS_FAX, @CELL_PHONE_CARRIER, @INS_COMPANY_NAME, @INS_POLICY_NBR, @INS_EXP_DT, @COMB_LIABILITY, @STATUS_IND, @LAST_UPD_TS, @LAST_UPD_USERID,"
            + " @WORKSTATION_ID, @OFFICE_ID, @CREATE_TS, @CREATE_USERID) RETURNING SELF_REG_UID1";

        /// <summary>
        /// The row-form SET leaves CREATE_TS and CREATE_USERID as they were. RETURNING is empty
        /// when no request has the key.
        /// </summary>
        private const string SQL_UPDATE_REQUEST =
            "UPDATE dbo.MCS_SELF_REGISTRATION SET (" + REQUEST_COLUMNS + ") = (@TIN, @USDOT_NBR, @SRVC_PRVDR_ID, @SRVC_PRVDR_F, @BUSS_NAME, @DBA_NAME, @BUSS_TYPE,"
            + " @REG_TYPE, @REQUEST_TYPE, @CRED_LANG_PREF, @CONTACT_NAME, @EMAIL_ADDR, @BUS_PHONE, @BUS_PHONE_EXT, @CELL_PHONE, @BUS_FAX, @CELL_PHONE_CARRIER,"
            + " @INS_COMPANY_NAME, @INS_POLICY_NBR, @INS_EXP_DT, @COMB_LIABILITY, @STATUS_IND, @LAST_UPD_TS, @LAST_UPD_USERID, @WORKSTATION_ID, @OFFICE_ID)"
            + " WHERE SELF_REG_UID1 = @SELF_REG_UID1 RETURNING SELF_REG_UID1";

        private const string SQL_INSERT_ADDR =
            "INSERT INTO dbo.MCS_SELF_REG_ADDR (SELF_REG_UID1, ADDR_TYPE, APP_TYPE_IND, ADDR_LINE1, ADDR_LINE2, CITY, CITY_CD, JUR, ZIP, CNTY, CNTY_CD, COUNTRY,"
            + " VALID_ADDRESS_IND, ATTN_TO, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@SELF_REG_UID1, @ADDR_TYPE, @APP_TYPE_IND, @ADDR_LINE1, @ADDR_LINE2, @CITY,"
            + " @CITY_CD, @JUR, @ZIP, @CNTY, @CNTY_CD, @COUNTRY, @VALID_ADDRESS_IND, @ATTN_TO, @LAST_UPD_TS, @LAST_UPD_USERID)";

        private const string SQL_INSERT_DOC =
            "INSERT INTO dbo.MCS_SELF_REG_DOC (SELF_REG_UID1, DOC_TYPE, PATH, FILE_NAME, LAST_UPD_TS, LAST_UPD_USERID)"
            + " VALUES (@SELF_REG_UID1, @DOC_TYPE, @PATH, @FILE_NAME, @LAST_UPD_TS, @LAST_UPD_USERID)";

        /// <summary>
        /// A row that conflicts with a unique constraint is skipped instead of failing the whole
        /// save.
        /// </summary>
        private const string SQL_INSERT_SRVC_PROVIDER =
            "INSERT INTO dbo.MCS_SELF_REG_SRVC_PROVIDER (SELF_REG_UID1, SRVC_PRVDR_ID, LAST_UPD_TS, LAST_UPD_USERID)"
            + " VALUES (@SELF_REG_UID1, @SRVC_PRVDR_ID, @LAST_UPD_TS, @LAST_UPD_USERID) ON CONFLICT DO NOTHING";

        /// <summary>
        /// Each question keeps up to five answers, one per column.
        /// </summary>
        private const string SQL_INSERT_ANSWER =
            "INSERT INTO dbo.MV_SELF_REG_ANSWER (SELF_REG_UID1, QUES_ID, USER_ANSWER1, USER_ANSWER2, USER_ANSWER3, USER_ANSWER4, USER_ANSWER5)"
            + " VALUES (@SELF_REG_UID1, @QUES_ID, @USER_ANSWER1, @USER_ANSWER2, @USER_ANSWER3, @USER_ANSWER4, @USER_ANSWER5)";

        /// <summary>
        /// The module code and key type are built into the SQL text as constants. The request key
        /// is passed as text in KEY_VALUE.
        /// </summary>
        private const string SQL_INSERT_COMMENT =
            "INSERT INTO dbo.MCS_COMMENTS (MODULE_CD, KEY_VALUE, KEY_TYPE, COMMENT_TYPE, COMMENT_TXT, LAST_UPD_TS, LAST_UPD_USERID)"
            + " VALUES ('" + BusinessConstants.CModuleCode.ENT + "', @KEY_VALUE, '" + BusinessConstants.IConstants.SELFREG + "', @COMMENT_TYPE, @COMMENT_TXT, @LAST_UPD_TS, @LAST_UPD_USERID)";

        /// <summary>
        /// FOR UPDATE holds the row lock until the transaction ends, so a second approval of the
        /// same request waits and then sees the new status.
        /// </summary>
        private const string SQL_GET_REQUEST_FOR_UPDATE =
            "SELECT TIN, USDOT_NBR, BUSS_NAME, DBA_NAME, BUSS_TYPE, REG_TYPE, CRED_LANG_PREF, CONTACT_NAME, EMAIL_ADDR, BUS_PHONE, BUS_PHONE_EXT, CELL_PHONE,"
            + " BUS_FAX, STATUS_IND FROM dbo.MCS_SELF_REGISTRATION WHERE SELF_REG_UID1 = @SELF_REG_UID1 FOR UPDATE";

        // An active carrier of the TIN (current rows only).
        private const string SQL_GET_CUSTOMER_BY_TIN =
            "SELECT C.CAN FROM dbo.MCS_CLIENT C WHERE C.UID1 = (SELECT MAX(L.UID1) FROM dbo.MCS_CLIENT L WHERE L.CAN = C.CAN)"
            + " AND C.TIN = @TIN AND C.CLIENT_STATUS = 'A' AND C.CLIENT_TYPE <> 'S' ORDER BY C.CAN LIMIT 1";

        /// <summary>
        /// The CAN comes from the sequence. NULLIF stores a USDOT number of 0 as NULL, and
        /// BUSS_TYPE fills both the client type and the carrier type.
        /// </summary>
        private const string SQL_INSERT_CLIENT =
            "INSERT INTO dbo.MCS_CLIENT (CAN, TIN, USDOT_NBR, CLIENT_TYPE, CLIENT_STATUS, REG_TYPE, CARRIER_TYPE, CRED_LANG_PREF, LAST_UPD_TS, LAST_UPD_USERID)"
            + " VALUES (nextval('dbo.MCS_CAN_SEQ'), @TIN, NULLIF(@USDOT_NBR, 0), @BUSS_TYPE, 'A', @REG_TYPE, @BUSS_TYPE, @CRED_LANG_PREF, @LAST_UPD_TS, @LAST_UPD_USERID)"
            + " RETURNING CAN";

        /// <summary>
        /// A null e-mail address is stored as an empty string.
        /// </summary>
        private const string SQL_INSERT_BUS_CLIENT =
            "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME, DBA_NAME, CONTACT_NAME, EMAIL_ID, BUS_PHONE, BUS_PHONE_EXT, CELL_NO, BUS_FAX)"
            + " VALUES (@CAN, @BUSS_NAME, @DBA_NAME, @CONTACT_NAME, COALESCE(@EMAIL_ADDR, ''), @BUS_PHONE, @BUS_PHONE_EXT, @CELL_PHONE, @BUS_FAX)";

        /// <summary>
        /// The addresses are copied straight from the request's rows in the same transaction.
        /// ATTN_TO, CITY_CD and APP_TYPE_IND are not carried over.
        /// </summary>
        private const string SQL_INSERT_CLIENT_ADDR =
            "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTY, COUNTY_CD, COUNTRY, VALID_ADDRESS_IND)"
            + " SELECT @CAN, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, CNTY, CNTY_CD, COUNTRY, VALID_ADDRESS_IND FROM dbo.MCS_SELF_REG_ADDR WHERE SELF_REG_UID1 = @SELF_REG_UID1";

        // The request's service providers may then act for the customer's permit account.
        private const string SQL_LINK_SRVC_PROVIDERS =
            "INSERT INTO coo.MCS_PERMIT_SRVC_PROVIDER (ACCOUNT_NBR, SRVC_PRVDR_ID) SELECT A.ACCOUNT_NBR, P.SRVC_PRVDR_ID"
            + " FROM dbo.MCS_SELF_REG_SRVC_PROVIDER P JOIN coo.MCS_OD_ACCOUNT A ON A.ACCOUNT_NBR = @CAN WHERE P.SELF_REG_UID1 = @SELF_REG_UID1 ON CONFLICT DO NOTHING";

        /// <summary>
        /// CAN is written along with the status, so it stays null on a rejected request.
        /// </summary>
        private const string SQL_SET_STATUS =
            "UPDATE dbo.MCS_SELF_REGISTRATION SET STATUS_IND = @STATUS_IND, CAN = @CAN, LAST_UPD_TS = @LAST_UPD_TS, LAST_UPD_USERID = @LAST_UPD_USERID WHERE SELF_REG_UID1 = @SELF_REG_UID1";

        public bool InsertSelfRegistrationDetails(McsSelfRegistrationDto request, List<McsSelfRegAddrDto> addresses, List<McsSelfRegDocDto> documents,
            List<McsSelfRegSrvcProviderDto> serviceProviders, List<MvSelfRegQuestionDtoVO> answers, List<CommentDtoVO> comments, SessionContext context)
        {
            using (NpgsqlConnection connection = SqlHelper.Open())
            using (NpgsqlTransaction transaction = connection.BeginTransaction())
            {
                // A key of 0 marks a new request, and any other key updates the existing one.
                bool isNew = request.SelfRegUid1 == 0;
                // INS_EXP_DT is sent as NULL when it is DateTime.MinValue, and as the date without
                // its time otherwise.
                object uid = Scalar(connection, transaction, isNew ? SQL_INSERT_REQUEST : SQL_UPDATE_REQUEST, new Dictionary<string, object>
                {
                    { "SELF_REG_UID1", request.SelfRegUid1 }, { "TIN", request.Tin }, { "USDOT_NBR", request.UsdotNbr }, { "SRVC_PRVDR_ID", request.SrvcPrvdrId },
                    { "SRVC_PRVDR_F", request.SrvcPrvdrF }, { "BUSS_NAME", request.BussName }, { "DBA_NAME", request.DbaName }, { "BUSS_TYPE", request.BussType },
                    { "REG_TYPE", request.RegType }, { "REQUEST_TYPE", request.RequestType }, { "CRED_LANG_PREF", request.CredLangPref },
                    { "CONTACT_NAME", request.ContactName }, { "EMAIL_ADDR", request.EmailAddr }, { "BUS_PHONE", request.BusPhone },
                    { "BUS_PHONE_EXT", request.BusPhoneExt }, { "CELL_PHONE", request.CellPhone }, { "BUS_FAX", request.BusFax },
                    { "CELL_PHONE_CARRIER", request.CellPhoneCarrier }, { "INS_COMPANY_NAME", request.InsCompanyName }, { "INS_POLICY_NBR", request.InsPolicyNbr },
                    { "INS_EXP_DT", request.InsExpDt == DateTime.MinValue ? (object)null : request.InsExpDt.Date }, { "COMB_LIABILITY", request.CombLiability },
                    { "STATUS_IND", request.StatusInd }, { "LAST_UPD_TS", request.LastUpdTs }, { "LAST_UPD_USERID", request.LastUpdUserid },
                    { "WORKSTATION_ID", request.WorkstationId }, { "OFFICE_ID", request.OfficeId }, { "CREATE_TS", request.CreateTs }, { "CREATE_USERID", request.CreateUserid },
                });
                // When an update matched no request, false is returned without a commit. Disposing
                // the transaction then rolls back the work.
                if (uid == null)
                    return false;
                int selfRegUid1 = Convert.ToInt32(uid);
                if (!isNew)
                {
                    // The request is stored again as edited; its answers stay unless new ones come.
                    Execute(connection, transaction, "DELETE FROM dbo.MCS_SELF_REG_ADDR WHERE SELF_REG_UID1 = @SELF_REG_UID1; DELETE FROM dbo.MCS_SELF_REG_DOC WHERE SELF_REG_UID1 = @SELF_REG_UID1;"
                        + " DELETE FROM dbo.MCS_SELF_REG_SRVC_PROVIDER WHERE SELF_REG_UID1 = @SELF_REG_UID1", Key(selfRegUid1));
                    if (answers.Count > 0)
                        Execute(connection, transaction, "DELETE FROM dbo.MV_SELF_REG_ANSWER WHERE SELF_REG_UID1 = @SELF_REG_UID1", Key(selfRegUid1));
                }
                foreach (McsSelfRegAddrDto address in addresses)
                    Execute(connection, transaction, SQL_INSERT_ADDR, new Dictionary<string, object>
                    {
                        { "SELF_REG_UID1", selfRegUid1 }, { "ADDR_TYPE", address.AddrType }, { "APP_TYPE_IND", address.AppTypeInd }, { "ADDR_LINE1", address.AddrLine1 },
                        { "ADDR_LINE2", address.AddrLine2 }, { "CITY", address.City }, { "CITY_CD", address.CityCd }, { "JUR", address.Jur }, { "ZIP", address.Zip },
                        { "CNTY", address.Cnty }, { "CNTY_CD", address.CntyCd }, { "COUNTRY", address.Country }, { "VALID_ADDRESS_IND", address.ValidAddressInd },
                        { "ATTN_TO", address.AttnTo }, { "LAST_UPD_TS", address.LastUpdTs }, { "LAST_UPD_USERID", address.LastUpdUserid },
                    });
                foreach (McsSelfRegDocDto document in documents)
                {
                    // The file is moved before its row is inserted, so the stored PATH is the
                    // folder it ends up in.
                    KeepDocument(document, selfRegUid1);
                    Execute(connection, transaction, SQL_INSERT_DOC, new Dictionary<string, object>
                    {
                        { "SELF_REG_UID1", selfRegUid1 }, { "DOC_TYPE", document.DocType }, { "PATH", document.Path }, { "FILE_NAME", document.FileName },
                        { "LAST_UPD_TS", document.LastUpdTs }, { "LAST_UPD_USERID", document.LastUpdUserid },
                    });
                }
                foreach (McsSelfRegSrvcProviderDto provider in serviceProviders)
                    Execute(connection, transaction, SQL_INSERT_SRVC_PROVIDER, new Dictionary<string, object>
                    {
                        { "SELF_REG_UID1", selfRegUid1 }, { "SRVC_PRVDR_ID", provider.SrvcPrvdrId }, { "LAST_UPD_TS", provider.LastUpdTs }, { "LAST_UPD_USERID", provider.LastUpdUserid },
                    });
                foreach (MvSelfRegQuestionDtoVO answer in answers)
                    Execute(connection, transaction, SQL_INSERT_ANSWER, new Dictionary<string, object>
                    {
                        { "SELF_REG_UID1", selfRegUid1 }, { "QUES_ID", answer.QuesId }, { "USER_ANSWER1", answer.UserAnswer1 }, { "USER_ANSWER2", answer.UserAnswer2 },
                        { "USER_ANSWER3", answer.UserAnswer3 }, { "USER_ANSWER4", answer.UserAnswer4 }, { "USER_ANSWER5", answer.UserAnswer5 },
                    });
                foreach (CommentDtoVO comment in comments)
                {
                    // Only comments without a number (0) are new and get inserted. They take the
                    // request's timestamp and user, and a null type becomes CLIENT.
                    if (comment.CommentNbr == 0)
                        Execute(connection, transaction, SQL_INSERT_COMMENT, new Dictionary<string, object>
                        {
                            { "KEY_VALUE", selfRegUid1.ToString() }, { "COMMENT_TYPE", comment.CommentType ?? BusinessConstants.IConstants.CLIENT },
                            { "COMMENT_TXT", comment.CommentTxt }, { "LAST_UPD_TS", request.LastUpdTs }, { "LAST_UPD_USERID", request.LastUpdUserid },
                        });
                }
                // Nothing above is kept unless this commit runs. An exception before it leaves the
                // transaction to roll back when it is disposed.
                transaction.Commit();
                return true;
            }
        }

        public AppErrors CreateNewCustomer(SessionContext context, bool isApprove, int selfRegUid1, List<CommentDtoVO> comments)
        {
            AppErrors messages = new AppErrors();
            using (NpgsqlConnection connection = SqlHelper.Open())
            using (NpgsqlTransaction transaction = connection.BeginTransaction())
            {
                Dictionary<string, object> request = null;
                // The request row is read and locked within the transaction that will write its
                // outcome.
                using (NpgsqlCommand command = SqlHelper.Command(connection, transaction, SQL_GET_REQUEST_FOR_UPDATE, Key(selfRegUid1)))
                using (NpgsqlDataReader reader = command.ExecuteReader())
                {
                    if (reader.Read())
                    {
                        request = new Dictionary<string, object>();
                        for (int i = 0; i < reader.FieldCount; i++)
                            request[reader.GetName(i).ToUpperInvariant()] = reader.IsDBNull(i) ? null : reader.GetValue(i);
                    }
                }
                // A missing request, or one whose status is no longer P, gets GEN6026. It returns
                // before anything is written or committed.
                if (request == null || !StringUtil.equalsIgnoreCase((string)request["STATUS_IND"], BusinessConstants.IConstants.P))
                {
                    messages.addAppError(Constants.UtilSettings.ApplicationMessages("GEN6026", new[] { selfRegUid1.ToString() }));
                    return messages;
                }
                // From here the dictionary is the parameter set for every statement below, so it
                // must hold each name they use.
                request["SELF_REG_UID1"] = selfRegUid1;
                request["LAST_UPD_TS"] = DateTime.Now;
                request["LAST_UPD_USERID"] = context.UserId;
                // A null USDOT number becomes 0, which the client insert stores as NULL again
                // through NULLIF.
                request["USDOT_NBR"] = request["USDOT_NBR"] ?? 0;
                request["CAN"] = null;
                if (isApprove)
                {
                    // When an active carrier already has the TIN, that CAN is reused and no
                    // client, business-client or address rows are added.
                    object can = Scalar(connection, transaction, SQL_GET_CUSTOMER_BY_TIN, request);
                    if (can == null)
                    {
                        can = Scalar(connection, transaction, SQL_INSERT_CLIENT, request);
                        request["CAN"] = can;
                        Execute(connection, transaction, SQL_INSERT_BUS_CLIENT, request);
                        Execute(connection, transaction, SQL_INSERT_CLIENT_ADDR, request);
                    }
                    // CAN is set on both paths, for the provider links, the status update and the
                    // message.
                    request["CAN"] = can;
                    Execute(connection, transaction, SQL_LINK_SRVC_PROVIDERS, request);
                    messages.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT66", new[] { can.ToString() }));
                }
                else
                {
                    messages.addAppError(Constants.UtilSettings.ApplicationMessages("GEN6025", new[] { selfRegUid1.ToString() }));
                }
                // Approval stores A and rejection stores R. Either way the request leaves P, so it
                // cannot be processed twice.
                request["STATUS_IND"] = isApprove ? "A" : "R";
                Execute(connection, transaction, SQL_SET_STATUS, request);
                transaction.Commit();
            }
            return messages;
        }

        /// <summary>
        /// An upload still in the upload folder (Temp) moves to the request's own folder
        /// (SelfRegistrationFilePath/&lt;selfRegUid1&gt;/), where the document then is.
        /// </summary>
        private static void KeepDocument(McsSelfRegDocDto document, int selfRegUid1)
        {
            // The folder ends with a separator so it compares equal to a Path already set by an
            // earlier move. For example, uid 42 gives SelfRegistrationFilePath/42/.
            string folder = Path.Combine(Constants.ReportFolderPath.Enterprise.SelfRegistrationFilePath, selfRegUid1.ToString()) + Path.DirectorySeparatorChar;
            string upload = Path.Combine(document.Path ?? string.Empty, document.FileName ?? string.Empty);
            // A document already in its folder, or one whose upload file is gone, is left as it
            // is.
            if (document.Path == folder || !File.Exists(upload))
                return;
            Directory.CreateDirectory(folder);
            // The file keeps its name in the new folder, and a file of the same name already there
            // is overwritten.
            File.Move(upload, folder + document.FileName, true);
            document.Path = folder;
        }

        private static Dictionary<string, object> Key(int selfRegUid1)
        {
            return new Dictionary<string, object> { { "SELF_REG_UID1", selfRegUid1 } };
        }

        /// <summary>
        /// ExecuteScalar returns the first column of the first row, or null when the statement
        /// returns no row.
        /// </summary>
        private static object Scalar(NpgsqlConnection connection, NpgsqlTransaction transaction, string sql, Dictionary<string, object> parameters)
        {
            using (NpgsqlCommand command = SqlHelper.Command(connection, transaction, sql, Used(sql, parameters)))
                return command.ExecuteScalar();
        }

        private static void Execute(NpgsqlConnection connection, NpgsqlTransaction transaction, string sql, Dictionary<string, object> parameters)
        {
            using (NpgsqlCommand command = SqlHelper.Command(connection, transaction, sql, Used(sql, parameters)))
                command.ExecuteNonQuery();
        }

        // Only the parameters the SQL names (a request's row serves several statements).
        private static Dictionary<string, object> Used(string sql, Dictionary<string, object> parameters)
        {
            // A key matches only when its name is followed by a word boundary. For example,
            // "BUS_PHONE" does not match inside "@BUS_PHONE_EXT".
            Dictionary<string, object> used = new Dictionary<string, object>();
            foreach (KeyValuePair<string, object> parameter in parameters)
                if (System.Text.RegularExpressions.Regex.IsMatch(sql, "@" + parameter.Key + "\\b"))
                    used[parameter.Key] = parameter.Value;
            return used;
        }
    }
}
