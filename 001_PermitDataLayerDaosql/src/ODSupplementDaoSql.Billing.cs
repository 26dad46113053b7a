/*
 * Maps the supplement's billing fields both ways. BILLING_COLUMNS names them for the detail
 * select, readBillingColumns copies them from a reader row into the DTO, and updateBilling writes
 * them back together with the state, queue id and invoice number. Unset values are held in the DTO
 * as DateTime.MinValue for dates and 0 for queue id and invoice number, and updateBilling turns
 * these back into NULL, so a NULL survives a read followed by an update. The VCE lookup reuses the
 * detail select and rsToDetailDto.
 */
using System;
using System.Data.Common;
using GenDataLayer.Dao.sql;
using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao.sql
{
    /// <summary>
    /// What billing keeps on the supplement.
    /// </summary>
    public partial class ODSupplementDaoSql
    {
        /// <summary>
        /// Spliced into SUPPLEMENT_DETAIL_COLUMNS. Each name must match one that readBillingColumns
        /// reads, since it indexes the reader by column name. INDIVIDUAL_FEE and AUTH_MVMT_E/F are
        /// read but not written by SQL_UPDATE_BILLING.
        /// </summary>
        private const string BILLING_COLUMNS =
            "SUP.DELIVERY_METHOD, SUP.DELIVERY_TYPE, SUP.DELIVERY_TYPE_VALUE, SUP.PICKUP_LOCATION, SUP.COURIER_N, SUP.COURIER_ACCT_NBR,"
            + " SUP.COURIER_PHONE, SUP.COURIER_PHONE_EXT, SUP.ADMIN_FEE_AMOUNT, SUP.INDIVIDUAL_FEE, SUP.BILL_DATE, SUP.INVOICE_D, SUP.WAIVER_F,"
            + " SUP.AUTH_MVMT_E, SUP.AUTH_MVMT_F";
        /// <summary>
        /// Limits the permit number to codes whose definition has property 101 set to 'VCE', and
        /// keeps only the supplement with the highest SUP_NBR.
        /// </summary>
        private const string SQL_GET_SUPPLEMENT_BY_VCE_NBR = SUPPLEMENT_DETAIL_COLUMNS
            + " WHERE SUP.PERMIT_NBR = @PERMIT_NBR AND SUP.PERMIT_CD IN (SELECT PERMIT_CD FROM coo.CD_PERMIT_DEFINITION"
            + " WHERE PROPERTY_ID = 101 AND PROPERTY_VALUE = 'VCE') ORDER BY SUP.SUP_NBR DESC LIMIT 1";
        private const string SQL_UPDATE_BILLING =
            "UPDATE coo.MCS_PERMIT_ODOW_SUP SET SUP_STAT_IND = @SUP_STAT_IND, DELIVERY_METHOD = @DELIVERY_METHOD, DELIVERY_TYPE = @DELIVERY_TYPE,"
            + " DELIVERY_TYPE_VALUE = @DELIVERY_TYPE_VALUE, PICKUP_LOCATION = @PICKUP_LOCATION, COURIER_N = @COURIER_N,"
            + " COURIER_ACCT_NBR = @COURIER_ACCT_NBR, COURIER_PHONE = @COURIER_PHONE, COURIER_PHONE_EXT = @COURIER_PHONE_EXT,"
            + " ADMIN_FEE_AMOUNT = @ADMIN_FEE_AMOUNT, BILL_DATE = @BILL_DATE, INVOICE_D = @INVOICE_D, WAIVER_F = @WAIVER_F,"
            + " QUEUE_ID = @QUEUE_ID, INVOICE_NBR = @INVOICE_NBR, LAST_UPD_USERID = @LAST_UPD_USERID, LAST_UPD_TS = @LAST_UPD_TS"
            + " WHERE ACCOUNT_NBR = @ACCOUNT_NBR AND PERMIT_CD = @PERMIT_CD AND PERMIT_CCYY = @PERMIT_CCYY AND PERMIT_MM = @PERMIT_MM"
            + " AND SEQ_NBR = @SEQ_NBR AND SUP_NBR = @SUP_NBR";

        /// <summary>The latest supplement of a VCE permit number; null when there is none.</summary>
        public ODSupplementDto getSupplementDtoByVCENbr(string vceNbr)
        {
            // List.Find with an always-true predicate returns the first element, or null when the
            // query found no row.
            return DaoSupport.query(SQL_GET_SUPPLEMENT_BY_VCE_NBR, rsToDetailDto, "@PERMIT_NBR", vceNbr).Find(dto => true);
        }

        /// <summary>Writes the supplement's state and what billing keeps on it.</summary>
        public void updateBilling(ODSupplementDto dto)
        {
            // The row is chosen by the DTO's six key columns, and LAST_UPD_TS is stamped with
            // local DateTime.Now. Pickup and courier fields that were NULL were read back as "",
            // so this update writes "" rather than NULL.
            DaoSupport.execute(SQL_UPDATE_BILLING,
                "@SUP_STAT_IND", dto.SuppStateInd, "@DELIVERY_METHOD", dto.DeliveryMethod, "@DELIVERY_TYPE", dto.DeliveryType,
                "@DELIVERY_TYPE_VALUE", dto.DeliveryTypeValue, "@PICKUP_LOCATION", dto.PickupLocation, "@COURIER_N", dto.CourierN,
                "@COURIER_ACCT_NBR", dto.CourierAcctNbr, "@COURIER_PHONE", dto.CourierPhone, "@COURIER_PHONE_EXT", dto.CourierPhoneExt,
                "@ADMIN_FEE_AMOUNT", dto.AdminFeeAmount, "@BILL_DATE", dateOrNull(dto.BillDate), "@INVOICE_D", dateOrNull(dto.InvoiceD),
                "@WAIVER_F", dto.WaiverF, "@QUEUE_ID", dto.QueueId == 0 ? (object)null : dto.QueueId,
                "@INVOICE_NBR", dto.InvoiceNbr == 0 ? (object)null : dto.InvoiceNbr, "@LAST_UPD_USERID", dto.LastUpdUserId,
                "@LAST_UPD_TS", DateTime.Now, "@ACCOUNT_NBR", dto.AccountNbr, "@PERMIT_CD", dto.PermitCode, "@PERMIT_CCYY", dto.PermitYear,
                "@PERMIT_MM", dto.PermitMm, "@SEQ_NBR", dto.SupplimentSeqNbr, "@SUP_NBR", dto.SuppNbr);
        }

        /// <summary>
        /// DateTime.MinValue is the DTO's mark for no date, set by readBillingColumns when the
        /// column is NULL; here it is turned back into a database NULL.
        /// </summary>
        private static object dateOrNull(DateTime date)
        {
            return date == DateTime.MinValue ? (object)null : date;
        }

        private static void readBillingColumns(DbDataReader dbReader, ODSupplementDto dto)
        {
            dto.DeliveryMethod = DaoSupport.text(dbReader, "DELIVERY_METHOD");
            dto.DeliveryType = DaoSupport.text(dbReader, "DELIVERY_TYPE");
            dto.DeliveryTypeValue = DaoSupport.text(dbReader, "DELIVERY_TYPE_VALUE");
            // These five text fields default to "" where DaoSupport.text gives null, while the
            // delivery fields and flags keep null.
            dto.PickupLocation = DaoSupport.text(dbReader, "PICKUP_LOCATION") ?? "";
            dto.CourierN = DaoSupport.text(dbReader, "COURIER_N") ?? "";
            dto.CourierAcctNbr = DaoSupport.text(dbReader, "COURIER_ACCT_NBR") ?? "";
            dto.CourierPhone = DaoSupport.text(dbReader, "COURIER_PHONE") ?? "";
            dto.CourierPhoneExt = DaoSupport.text(dbReader, "COURIER_PHONE_EXT") ?? "";
            // The two fees land in different types: the admin fee as double and the individual fee
            // as decimal, each 0 for NULL.
            dto.AdminFeeAmount = dbReader["ADMIN_FEE_AMOUNT"] == DBNull.Value ? 0 : Convert.ToDouble(dbReader["ADMIN_FEE_AMOUNT"]);
            dto.IndividualFee = dbReader["INDIVIDUAL_FEE"] == DBNull.Value ? 0 : Convert.ToDecimal(dbReader["INDIVIDUAL_FEE"]);
            dto.BillDate = dbReader["BILL_DATE"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["BILL_DATE"]);
            dto.InvoiceD = dbReader["INVOICE_D"] == DBNull.Value ? DateTime.MinValue : Convert.ToDateTime(dbReader["INVOICE_D"]);
            dto.WaiverF = DaoSupport.text(dbReader, "WAIVER_F");
            dto.AuthMvmtE = DaoSupport.text(dbReader, "AUTH_MVMT_E");
            dto.AuthMvmtF = DaoSupport.text(dbReader, "AUTH_MVMT_F");
        }
    }
}
