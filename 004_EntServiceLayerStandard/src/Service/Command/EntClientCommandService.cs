/*
 * Creates and updates a client account by building a list of parameterized statements and handing
 * the whole list to EntDb.Execute in one call. Each statement is an object array: the SQL text
 * first, then parameter names alternating with their values. Creating an account draws a new CAN
 * from a sequence, fills in defaults, and queues the client, business, address, comment, document
 * and contact inserts. Updating overwrites the newest client and business rows, replaces the
 * addresses and, when given, the bad-cheque rows, and applies comment additions and deletions.
 * Shared builders supply the same parameter names to both the insert and the update SQL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace EntServiceLayer.Standard.Service.Command
{
    public class EntClientCommandService : IEntClientCommandService
    {
        /// <summary>
        /// Each call takes the next sequence value, which becomes the new account's CAN.
        /// </summary>
        private const string SQL_NEXT_CAN = "SELECT nextval('dbo.MCS_CAN_SEQ')";

        private const string SQL_INSERT_CLIENT =
            "INSERT INTO dbo.MCS_CLIENT (CAN, TIN, USDOT_NBR, PARENT_RIN, OWNER_RIN, CLIENT_TYPE, CLIENT_STATUS, CLIENT_APP_TYPE, REG_TYPE, TIN_TYPE, CRED_LANG_PREF,"
            + " NSC_NO, NSC_EXEMP_CODE, RIN_COVE_IND, USDOT_TYPE_F, CONTACT_SUPERVISOR_F, CONTACT_TITLE, BANK_RPTCY_F, BANK_RPTCY_START_DT, BANK_RPTCY_END_DT,"
            + " BAD_CHECK_LAST_DT, CASH_ONLY_F, PRE_PAID_F, ESCROW_ALLOWED_F, NSF_F, BOND_F, BOND_NBR, BOND_M, BOND_EXP_DT, MIN_ESCROW_BAL_M, IRP_LEGACY_NBR,"
            + " OFFICE_ID, LAST_UPD_USERID, LAST_UPD_TS) VALUES (@CAN, @TIN, @USDOT_NBR, @PARENT_RIN, @OWNER_RIN, @CLIENT_TYPE, @CLIENT_STATUS, @CLIENT_APP_TYPE,"
            + " @REG_TYPE, @TIN_TYPE, @CRED_LANG_PREF, @NSC_NO, @NSC_EXEMP_CODE, @RIN_COVE_IND, @USDOT_TYPE_F, @CONTACT_SUPERVISOR_F, @CONTACT_TITLE, @BANK_RPTCY_F,"
            + " @BANK_RPTCY_START_DT, @BANK_RPTCY_END_DT, @BAD_CHECK_LAST_DT, @CASH_ONLY_F, @PRE_PAID_F, @ESCROW_ALLOWED_F, @NSF_F, @BOND_F, @BOND_NBR, @BOND_M,"
            + " @BOND_EXP_DT, @MIN_ESCROW_BAL_M, @IRP_LEGACY_NBR, @OFFICE_ID, @LAST_UPD_USERID, CURRENT_TIMESTAMP)";

        /// <summary>
        /// Only the row with the highest UID1 for the CAN is updated, so when several rows share a
        /// CAN the older ones keep their values.
        /// </summary>
        private const string SQL_UPDATE_CLIENT =
            "UPDATE dbo.MCS_CLIENT SET TIN = @TIN, USDOT_NBR = @USDOT_NBR, PARENT_RIN = @PARENT_RIN, OWNER_RIN = @OWNER_RIN, CLIENT_TYPE = @CLIENT_TYPE,"
            + " CLIENT_STATUS = @CLIENT_STATUS, CLIENT_APP_TYPE = @CLIENT_APP_TYPE, REG_TYPE = @REG_TYPE, TIN_TYPE = @TIN_TYPE, CRED_LANG_PREF = @CRED_LANG_PREF,"
            + " NSC_NO = @NSC_NO, NSC_EXEMP_CODE = @NSC_EXEMP_CODE, RIN_COVE_IND = @RIN_COVE_IND, USDOT_TYPE_F = @USDOT_TYPE_F, CONTACT_SUPERVISOR_F = @CONTACT_SUPERVISOR_F,"
            + " CONTACT_TITLE = @CONTACT_TITLE, BANK_RPTCY_F = @BANK_RPTCY_F, BANK_RPTCY_START_DT = @BANK_RPTCY_START_DT, BANK_RPTCY_END_DT = @BANK_RPTCY_END_DT,"
            + " BAD_CHECK_LAST_DT = @BAD_CHECK_LAST_DT, CASH_ONLY_F = @CASH_ONLY_F, PRE_PAID_F = @PRE_PAID_F, ESCROW_ALLOWED_F = @ESCROW_ALLOWED_F, NSF_F = @NSF_F,"
            + " BOND_F = @BOND_F, BOND_NBR = @BOND_NBR, BOND_M = @BOND_M, BOND_EXP_DT = @BOND_EXP_DT, MIN_ESCROW_BAL_M = @MIN_ESCROW_BAL_M,"
            + " IRP_LEGACY_NBR = @IRP_LEGACY_NBR, OFFICE_ID = @OFFICE_ID, LAST_UPD_USERID = @LAST_UPD_USERID, LAST_UPD_TS = CURRENT_TIMESTAMP"
            + " WHERE UID1 = (SELECT MAX(UID1) FROM dbo.MCS_CLIENT WHERE CAN = @CAN)";

        private const string SQL_INSERT_BUS_CLIENT =
            "INSERT INTO dbo.MCS_BUS_CLIENT (CAN, BUS_NAME, DBA_NAME, BUS_SHORT_NAME, DBA_SHORT_NAME, FIRST_NAME, MIDDLE_NAME, LAST_NAME, NAME_SUFFIX, IRP_JUR,"
            + " IFTA_JUR, MOBILE_IND, AP_VENDOR_ID, AP_VENDOR_ADDR, BUS_PHONE, BUS_PHONE_EXT, CELL_NO, BUS_FAX, CONTACT_NAME, CELL_PHONE_CARRIER, EMAIL_ID, EFILER,"
            + " DOCS_COLLECTED) VALUES (@CAN, @BUS_NAME, @DBA_NAME, @BUS_SHORT_NAME, @DBA_SHORT_NAME, @FIRST_NAME, @MIDDLE_NAME, @LAST_NAME, @NAME_SUFFIX, @IRP_JUR,"
            + " @IFTA_JUR, @MOBILE_IND, @AP_VENDOR_ID, @AP_VENDOR_ADDR, @BUS_PHONE, @BUS_PHONE_EXT, @CELL_NO, @BUS_FAX, @CONTACT_NAME, @CELL_PHONE_CARRIER, @EMAIL_ID,"
            + " @EFILER, @DOCS_COLLECTED)";

        /// <summary>
        /// As with the client update, only the newest business row for the CAN, by UID1, is
        /// changed.
        /// </summary>
        private const string SQL_UPDATE_BUS_CLIENT =
            "UPDATE dbo.MCS_BUS_CLIENT SET BUS_NAME = @BUS_NAME, DBA_NAME = @DBA_NAME, BUS_SHORT_NAME = @BUS_SHORT_NAME, DBA_SHORT_NAME = @DBA_SHORT_NAME,"
            + " FIRST_NAME = @FIRST_NAME, MIDDLE_NAME = @MIDDLE_NAME, LAST_NAME = @LAST_NAME, NAME_SUFFIX = @NAME_SUFFIX, IRP_JUR = @IRP_JUR, IFTA_JUR = @IFTA_JUR,"
            + " MOBILE_IND = @MOBILE_IND, AP_VENDOR_ID = @AP_VENDOR_ID, AP_VENDOR_ADDR = @AP_VENDOR_ADDR, BUS_PHONE = @BUS_PHONE, BUS_PHONE_EXT = @BUS_PHONE_EXT,"
            + " CELL_NO = @CELL_NO, BUS_FAX = @BUS_FAX, CONTACT_NAME = @CONTACT_NAME, CELL_PHONE_CARRIER = @CELL_PHONE_CARRIER, EMAIL_ID = @EMAIL_ID, EFILER = @EFILER,"
            + " DOCS_COLLECTED = @DOCS_COLLECTED WHERE UID1 = (SELECT MAX(UID1) FROM dbo.MCS_BUS_CLIENT WHERE CAN = @CAN)";

        /// <summary>
        /// Addresses are not updated in place: this delete clears every address of the CAN, and the
        /// inserts that follow write the current set back.
        /// </summary>
        private const string SQL_DELETE_ADDRESSES = "DELETE FROM dbo.MCS_CLIENT_ADDR WHERE CAN = @CAN";
        /// <summary>
        /// A null effective date falls back to today's date through COALESCE; the expiry date stays
        /// null.
        /// </summary>
        private const string SQL_INSERT_ADDRESS =
            "INSERT INTO dbo.MCS_CLIENT_ADDR (CAN, ADDR_TYPE, ADDR_LINE1, ADDR_LINE2, CITY, JUR, ZIP, COUNTRY, COUNTY, COUNTY_CD, ATTN_TO, VALID_ADDRESS_IND, ADD_EFF_DT, ADD_EXP_DT)"
            + " VALUES (@CAN, @ADDR_TYPE, @ADDR_LINE1, @ADDR_LINE2, @CITY, @JUR, @ZIP, @COUNTRY, @COUNTY, @COUNTY_CD, @ATTN_TO, @VALID_ADDRESS_IND, COALESCE(@ADD_EFF_DT, CURRENT_DATE), @ADD_EXP_DT)";
        /// <summary>
        /// Bad-cheque rows are likewise cleared for the CAN and then reinserted.
        /// </summary>
        private const string SQL_DELETE_NSF_CHECKS = "DELETE FROM dbo.MCS_NSF_CHECK WHERE CAN = @CAN";
        private const string SQL_INSERT_NSF_CHECK = "INSERT INTO dbo.MCS_NSF_CHECK (CAN, CHECK_NO, CHECK_AMT, CHECK_DATE) VALUES (@CAN, @CHECK_NO, @CHECK_AMT, @CHECK_DATE)";
        /// <summary>
        /// Comments are saved under module ENT and key type ACCOUNTNO, with the CAN as text in
        /// KEY_VALUE, so getCommentDtosForCommon can read them back with those values.
        /// </summary>
        private const string SQL_INSERT_COMMENT =
            "INSERT INTO dbo.MCS_COMMENTS (MODULE_CD, KEY_VALUE, KEY_TYPE, COMMENT_TYPE, COMMENT_TXT, ACCESS_LEVEL, APP_TYPE, LAST_UPD_USERID)"
            + " VALUES ('ENT', @KEY_VALUE, 'ACCOUNTNO', @COMMENT_TYPE, @COMMENT_TXT, @ACCESS_LEVEL, @APP_TYPE, @LAST_UPD_USERID)";
        /// <summary>
        /// Because KEY_VALUE must match as well as the number, a comment number that belongs to
        /// another account deletes nothing.
        /// </summary>
        private const string SQL_DELETE_COMMENT = "DELETE FROM dbo.MCS_COMMENTS WHERE COMMENT_NBR = @COMMENT_NBR AND KEY_VALUE = @KEY_VALUE";
        /// <summary>
        /// Documents are filed under application type CST.
        /// </summary>
        private const string SQL_INSERT_DOCUMENT =
            "INSERT INTO dbo.MCS_DOCUMENT (ACCOUNT_NBR, APPLICATION_TYPE, DOC_TYPE, DOC_REF_NBR, DOC_STAT_IND, LAST_UPD_USERID) VALUES (@ACCOUNT_NBR, 'CST', @DOC_TYPE, @DOC_REF_NBR, @DOC_STAT_IND, @LAST_UPD_USERID)";
        /// <summary>
        /// Contacts are written with contact type C.
        /// </summary>
        private const string SQL_INSERT_CONTACT =
            "INSERT INTO dbo.MCS_PERMIT_CONTACTS (ACCOUNT_NBR, CONTACT_TYPE_IND, CONTACT_NAME, BUS_PHONE, BUS_PHONE_EXT, EMAIL_ID, CELL_PHONE, FAX, LAST_UPD_USERID)"
            + " VALUES (@ACCOUNT_NBR, 'C', @CONTACT_NAME, @BUS_PHONE, @BUS_PHONE_EXT, @EMAIL_ID, @CELL_PHONE, @FAX, @LAST_UPD_USERID)";

        /// <summary>
        /// Behaves like the full overload with an empty contact list.
        /// </summary>
        public int setAccount(EntClientDto client, List<CommentDtoVO> comments, List<DocumentsVo> documents, AppErrors errors, string scanDocumentNowOrLater, SessionContext context, object transLog, bool isSelfRegistration)
        {
            return setAccount(client, comments, documents, errors, scanDocumentNowOrLater, context, new List<McsPermitContactsDto>(), transLog, isSelfRegistration);
        }

        /// <summary>A new client is active and a carrier unless the form says otherwise.</summary>
        public int setAccount(EntClientDto client, List<CommentDtoVO> comments, List<DocumentsVo> documents, AppErrors errors, string scanDocumentNowOrLater, SessionContext context, List<McsPermitContactsDto> contacts, object transLog, bool isSelfRegistration)
        {
            // The CAN is drawn before any statement is built because every statement carries it;
            // the sequence value is used up even if the later execute fails.
            client.can = Convert.ToInt32(EntDb.Scalar(SQL_NEXT_CAN));
            // Blank status and type default to A and C. The office always comes from the session
            // and replaces any value on the form.
            if (StringUtil.isBlank(client.clientStatus))
                client.clientStatus = "A";
            if (StringUtil.isBlank(client.clientType))
                client.clientType = "C";
            client.OfficeId = context.OfficeId;
            // The client insert comes first, and the dependent rows follow in the order they are
            // added here.
            List<object[]> statements = new List<object[]> { ClientStatement(SQL_INSERT_CLIENT, client), BusinessStatement(SQL_INSERT_BUS_CLIENT, client) };
            statements.AddRange(AddressStatements(client));
            statements.AddRange(CommentStatements(client.can, comments, context));
            // Only documents that have a status are saved; the reference number text is converted
            // with StringUtil.ConvertToInt.
            statements.AddRange(documents.Where(d => StringUtil.isNotBlank(d.Status)).Select(d => new object[]
                { SQL_INSERT_DOCUMENT, "ACCOUNT_NBR", client.can, "DOC_TYPE", d.DocumentCode, "DOC_REF_NBR", StringUtil.ConvertToInt(d.DocumentRefNo), "DOC_STAT_IND", d.Status, "LAST_UPD_USERID", context.UserId }));
            // A null contact list counts as empty. Contacts marked IsSelect or with a blank name
            // are skipped; e.g. of three contacts, where one is selected and one has no name, one
            // row is inserted.
            statements.AddRange((contacts ?? new List<McsPermitContactsDto>()).Where(c => !c.IsSelect && StringUtil.isNotBlank(c.ContactName)).Select(c => new object[]
                { SQL_INSERT_CONTACT, "ACCOUNT_NBR", client.can, "CONTACT_NAME", c.ContactName, "BUS_PHONE", c.BusPhone, "BUS_PHONE_EXT", c.BusPhoneExt, "EMAIL_ID", c.EmailId, "CELL_PHONE", c.CellPhone, "FAX", c.Fax, "LAST_UPD_USERID", context.UserId }));
            EntDb.Execute(statements.ToArray());
            // Returns the CAN drawn from the sequence.
            return client.can;
        }

        /// <summary>Replaces the client's data, addresses and bad cheques; adds the new comments and drops the deleted ones.</summary>
        public int UpdateAccount(EntClientDto client, SessionContext context, List<CommentDtoVO> comments, List<DocumentsVo> documents, AppErrors errors, string scanDocumentNowOrLater, object transLog, bool isSelfRegistration)
        {
            // The office recorded on the client is the session's, as on creation.
            client.OfficeId = context.OfficeId;
            // The address delete is queued after the client and business updates and before the
            // address inserts, so the reinserted rows are not removed.
            List<object[]> statements = new List<object[]> { ClientStatement(SQL_UPDATE_CLIENT, client), BusinessStatement(SQL_UPDATE_BUS_CLIENT, client), new object[] { SQL_DELETE_ADDRESSES, "CAN", client.can } };
            statements.AddRange(AddressStatements(client));
            // An empty NsfCheck list leaves the stored bad cheques as they are; only a non-empty
            // list replaces them all.
            if (client.NsfCheck.Count > 0)
            {
                statements.Add(new object[] { SQL_DELETE_NSF_CHECKS, "CAN", client.can });
                // Cheques with a blank number are dropped, so a list holding only blank cheques
                // deletes the stored ones and inserts none.
                statements.AddRange(client.NsfCheck.Where(c => StringUtil.isNotBlank(c.CheckNo)).Select(c => new object[]
                    { SQL_INSERT_NSF_CHECK, "CAN", client.can, "CHECK_NO", c.CheckNo, "CHECK_AMT", c.CheckAmt, "CHECK_DATE", EntDb.DateOrNull(c.CheckDate) }));
            }
            statements.AddRange(CommentStatements(client.can, comments, context));
            EntDb.Execute(statements.ToArray());
            // Returns the fixed value 4, not the account number.
            return 4;
        }

        /// <summary>
        /// Queues one insert for each entry in client.address, all under the client's CAN; both
        /// dates pass through EntDb.DateOrNull.
        /// </summary>
        private static IEnumerable<object[]> AddressStatements(EntClientDto client)
        {
            return client.address.Select(a => new object[]
            {
                SQL_INSERT_ADDRESS, "CAN", client.can, "ADDR_TYPE", a.addrType, "ADDR_LINE1", a.addrlineOne, "ADDR_LINE2", a.addrlineTwo, "CITY", a.city, "JUR", a.juris,
                "ZIP", a.zip, "COUNTRY", a.country, "COUNTY", a.county, "COUNTY_CD", a.countyCd, "ATTN_TO", a.AttnTo, "VALID_ADDRESS_IND", a.ValidAddressInd,
                "ADD_EFF_DT", EntDb.DateOrNull(a.addEffDate), "ADD_EXP_DT", EntDb.DateOrNull(a.addExpDate),
            });
        }

        /// <summary>New comments (number 0 or less) are added, deleted ones dropped.</summary>
        private static IEnumerable<object[]> CommentStatements(int can, List<CommentDtoVO> comments, SessionContext context)
        {
            // A null list yields no statements. The iterator is lazy, so it runs when AddRange
            // consumes it. A deleted comment with a positive number becomes a delete. A kept
            // comment with number 0 or less and non-blank text becomes an insert, defaulting to
            // type CLIENT, access level P and app type E when unset. Anything else, such as an
            // unchanged saved comment or a new comment deleted before saving, adds nothing.
            foreach (CommentDtoVO comment in comments ?? new List<CommentDtoVO>())
            {
                if (comment.CmntDeleted && comment.CommentNbr > 0)
                    yield return new object[] { SQL_DELETE_COMMENT, "COMMENT_NBR", comment.CommentNbr, "KEY_VALUE", can.ToString() };
                else if (!comment.CmntDeleted && comment.CommentNbr <= 0 && StringUtil.isNotBlank(comment.CommentTxt))
                    yield return new object[] { SQL_INSERT_COMMENT, "KEY_VALUE", can.ToString(), "COMMENT_TYPE", comment.CommentType ?? "CLIENT", "COMMENT_TXT", comment.CommentTxt,
                        "ACCESS_LEVEL", comment.AccessLevel ?? "P", "APP_TYPE", comment.ApplicationType == '\0' ? "E" : comment.ApplicationType.ToString(), "LAST_UPD_USERID", context.UserId };
            }
        }

        /// <summary>
        /// Both client SQL texts use the same parameter names, so one array serves both insert and
        /// update; the date fields pass through EntDb.DateOrNull.
        /// </summary>
        private static object[] ClientStatement(string sql, EntClientDto c)
        {
            return new object[]
            {
                sql, "CAN", c.can, "TIN", c.tin, "USDOT_NBR", c.usdotNo, "PARENT_RIN", c.ParentRin, "OWNER_RIN", c.OwnerRin, "CLIENT_TYPE", c.clientType,
                "CLIENT_STATUS", c.clientStatus, "CLIENT_APP_TYPE", c.clientAppType, "REG_TYPE", c.regType, "TIN_TYPE", c.tinType, "CRED_LANG_PREF", c.CredLangPref,
                "NSC_NO", c.NscNo, "NSC_EXEMP_CODE", c.NscExempCode, "RIN_COVE_IND", c.RinCoveInd, "USDOT_TYPE_F", c.UsdotTypeF, "CONTACT_SUPERVISOR_F", c.ContactSupervisorF,
                "CONTACT_TITLE", c.ContactTitle, "BANK_RPTCY_F", c.BankRPTCY_F, "BANK_RPTCY_START_DT", EntDb.DateOrNull(c.BankRPCT_StartDate),
                "BANK_RPTCY_END_DT", EntDb.DateOrNull(c.BankEndDate), "BAD_CHECK_LAST_DT", EntDb.DateOrNull(c.BadCheckLastDate), "CASH_ONLY_F", c.CashOnly_F,
                "PRE_PAID_F", c.PrePaidF, "ESCROW_ALLOWED_F", c.ESCROW_ALLOWED_F, "NSF_F", c.NSFFlag, "BOND_F", c.BondF, "BOND_NBR", c.Bond_Nbr, "BOND_M", c.Bond_M,
                "BOND_EXP_DT", EntDb.DateOrNull(c.BondExp_Dt), "MIN_ESCROW_BAL_M", c.MinEscrowBalM, "IRP_LEGACY_NBR", c.irpLegacyNbr, "OFFICE_ID", c.OfficeId,
                "LAST_UPD_USERID", c.lastUpdUserId,
            };
        }

        /// <summary>
        /// Business columns are read from client.bussClient and paired with the client's CAN, so
        /// one array serves both the business insert and update.
        /// </summary>
        private static object[] BusinessStatement(string sql, EntClientDto c)
        {
            BusinessClientDto b = c.bussClient;
            return new object[]
            {
                sql, "CAN", c.can, "BUS_NAME", b.BussName, "DBA_NAME", b.dbaName, "BUS_SHORT_NAME", b.busShortName, "DBA_SHORT_NAME", b.DbaShortName,
                "FIRST_NAME", b.FirstName, "MIDDLE_NAME", b.MiddleName, "LAST_NAME", b.LastName, "NAME_SUFFIX", b.NameSuffix, "IRP_JUR", b.IrpJur, "IFTA_JUR", b.IftaJur,
                "MOBILE_IND", b.MobileIND, "AP_VENDOR_ID", b.ApVendorId, "AP_VENDOR_ADDR", b.ApVendorAddr, "BUS_PHONE", b.busPhone, "BUS_PHONE_EXT", b.busPhoneExt,
                "CELL_NO", b.cellNo, "BUS_FAX", b.busFax, "CONTACT_NAME", b.contactName, "CELL_PHONE_CARRIER", b.CellPhoneCarrier, "EMAIL_ID", b.emailId,
                "EFILER", b.Efiler, "DOCS_COLLECTED", b.DocsCollected,
            };
        }
    }
}
