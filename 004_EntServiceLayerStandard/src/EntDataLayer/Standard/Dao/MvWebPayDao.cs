/*
 * Stores card payments and their per-pay-type child rows, tracks their status through updates,
 * lists banked payments not yet posted, and builds the card-payment search report. A payment is
 * inserted first to get its WEB_PAY_UID, which then keys its child rows. FIN_TRANS_ID 0 marks a
 * payment with no posted payment; it stays in the unposted list until an update sets a real
 * payment id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;

namespace EntDataLayer.Standard.Dao
{
    /// <summary>Card payments (MV_WEB_PAY) and their pay methods (MV_WEB_PAY_CHILD).</summary>
    public class MvWebPayDao : DaoBase
    {
        public List<MvWebPayDto> getWebPaymentByPayRefNbr(string payRefId)
        {
            // Several rows can share one pay reference; they come back in WEB_PAY_UID order.
            return Query<MvWebPayDto>("SELECT * FROM dbo.MV_WEB_PAY WHERE PAY_REF_ID = @payRefId ORDER BY WEB_PAY_UID", "payRefId", payRefId);
        }

        /// <summary>Returns the new WebPayUid.</summary>
        public int insertMvWebPayDto(MvWebPayDto dto)
        {
            // RECEIVE_TS and SETTLE_DT are not written here; updateMvWebPayDto sets them later.
            // The returned id keys the child rows of this payment.
            return (int)Scalar("INSERT INTO dbo.MV_WEB_PAY (PAY_REF_ID, FIN_TRANS_ID, PAY_TYPE, PAY_STAT_IND, PAY_AMT, TOT_PAY_AMT, AUTH, CC_MASK_NBR, INTERFACE_TYPE, PRODUCT_NAME, " +
                "POST_BACK_CODE, BUSINESS_CODE, CARRIER_NAME, OFFICE_ID, WORKSTATION_ID, SEND_TS, CREATE_USERID, LAST_UPD_TS, LAST_UPD_USERID) VALUES (@PayRefId, @FinTransId, @PayType, " +
                "@PayStatInd, @PayAmt, @TotPayAmt, @Auth, @CcMaskNbr, @InterfaceType, @ProductName, @PostBackCode, @BusinessCode, @CarrierName, @OfficeId, @WorkstationId, @SendTs, " +
                "@CreateUserid, @LastUpdTs, @LastUpdUserid) RETURNING WEB_PAY_UID", dto);
        }

        public void updateMvWebPayDto(MvWebPayDto dto)
        {
            // Rewrites the status, authorisation, total, timing and payment link by WEB_PAY_UID.
            // PAY_AMT, PAY_TYPE and the card details written at insert stay as they were.
            Execute("UPDATE dbo.MV_WEB_PAY SET PAY_REF_ID = @PayRefId, FIN_TRANS_ID = @FinTransId, PAY_STAT_IND = @PayStatInd, AUTH = @Auth, TOT_PAY_AMT = @TotPayAmt, " +
                "RECEIVE_TS = @ReceiveTs, SETTLE_DT = @SettleDt, LAST_UPD_TS = @LastUpdTs, LAST_UPD_USERID = @LastUpdUserid WHERE WEB_PAY_UID = @WebPayUid", dto);
        }

        /// <summary>The payments banked at the gateway (B) that no payment posted.</summary>
        public List<MvWebPayDto> getUnpostedBankedWebPayments()
        {
            // Takes no parameters and returns rows in WEB_PAY_UID order. Once an update sets
            // FIN_TRANS_ID to a payment id, the row no longer appears here.
            return Query<MvWebPayDto>("SELECT * FROM dbo.MV_WEB_PAY WHERE PAY_STAT_IND = 'B' AND FIN_TRANS_ID = 0 ORDER BY WEB_PAY_UID");
        }

        public List<MvWebPayChildDto> getMvWebPayChildDtos(int webPayUid)
        {
            return Query<MvWebPayChildDto>("SELECT * FROM dbo.MV_WEB_PAY_CHILD WHERE WEB_PAY_UID = @webPayUid", "webPayUid", webPayUid);
        }

        public void insertMvWebPayChildDto(MvWebPayChildDto dto)
        {
            // WebPayUid is the value insertMvWebPayDto returned for the parent payment.
            Execute("INSERT INTO dbo.MV_WEB_PAY_CHILD (WEB_PAY_UID, PAY_TYPE, PAY_AMT, PAY_STAT_IND) VALUES (@WebPayUid, @PayType, @PayAmt, @PayStatInd)", dto);
        }

        public void updateMvWebPayChildDto(MvWebPayChildDto dto)
        {
            // The row is picked by parent id and pay type together, and only its status changes.
            Execute("UPDATE dbo.MV_WEB_PAY_CHILD SET PAY_STAT_IND = @PayStatInd WHERE WEB_PAY_UID = @WebPayUid AND PAY_TYPE = @PayType", dto);
        }
    
        /// <summary>
        /// The card payments of the search, one row per invoice paid, with TOTAL_COUNT the number of rows
        /// found; blank or zero criteria match everything; maxRank, when above 0, caps the rows.
        /// </summary>
        public DataSet getCreditCardPaymentReportData(int accountNo, DateTime frmDt, DateTime toDt, string payerUserID, string creditCardMaskNBR, string[] paymentStatus,
            string authorizationNo, string[] appType, decimal ccAmount, int invoiceNo, int cartId, string sortColumn, SortDirection sortDirection, int maxRank)
        {
            // sortColumn is pasted into ORDER BY instead of being bound, so only names made of
            // word characters pass. For example, INV_ID passes, while "INV_ID; x" throws
            // ArgumentException. A null sortColumn makes Regex.IsMatch throw
            // ArgumentNullException.
            if (!Regex.IsMatch(sortColumn, @"^\w+$"))
                throw new ArgumentException("sortColumn");
            // Each optional criterion reads as "neutral value OR match", where the neutral value
            // is 0 for numbers, '' for strings and an empty array for the status and app-type
            // lists. Null strings are sent as ''. Dates cover whole days: frmDt at 15:00 on day D
            // and toDt at 09:00 on day E cover day D from midnight up to, but not including,
            // midnight after day E. COUNT(*) OVER () counts every match before LIMIT applies. When
            // maxRank is 0 or below, the CASE gives NULL, so LIMIT returns all rows. WP_CREATE_TS
            // and INV_ID after the chosen column fix the order of ties.
            return Fill("SELECT c.CART_ID, w.CREATE_TS AS WP_CREATE_TS, i.INVOICE_NO AS INV_ID, i.PROGRAM_AREA AS APPLICATION_TYPE, w.TRANSACTION_ID AS TRANSACTION_KEY, " +
                "i.INVOICE_STATUS AS SUPPLEMENT_STATUS, i.ACCOUNT_NO AS ACCOUNT_NBR, w.CREATE_USERID, w.AUTH AS WB_AUTH_CD, w.CC_MASK_NBR AS CREDIT_CARD_MASK_NBR, " +
                "w.PAY_AMT AS CC_TRANSACTION_AMOUNT, w.PAY_TYPE AS PAYMENT_METHOD, w.PAY_STAT_IND, COUNT(*) OVER () AS TOTAL_COUNT " +
                "FROM dbo.MV_WEB_PAY w JOIN dbo.MV_INV_PAY ip ON ip.PAY_REF_ID = w.PAY_REF_ID JOIN dbo.MCS_INVOICE i ON i.INVOICE_NO = ip.INV_ID " +
                "JOIN dbo.MV_CART_INV_PAY c ON c.INVOICE_NBR = i.INVOICE_NO " +
                "WHERE w.CREATE_TS >= @frmDt AND w.CREATE_TS < @toDt AND (@accountNo = 0 OR i.ACCOUNT_NO = @accountNo) AND (@payerUserID = '' OR w.CREATE_USERID = @payerUserID) " +
                "AND (@mask = '' OR w.CC_MASK_NBR = @mask) AND (cardinality(@paymentStatus) = 0 OR w.PAY_STAT_IND = ANY(@paymentStatus)) AND (@auth = '' OR w.AUTH = @auth) " +
                "AND (cardinality(@appType) = 0 OR i.PROGRAM_AREA = ANY(@appType)) AND (@ccAmount = 0 OR w.PAY_AMT = @ccAmount) AND (@invoiceNo = 0 OR i.INVOICE_NO = @invoiceNo) " +
                "AND (@cartId = 0 OR c.CART_ID = @cartId) ORDER BY " + sortColumn + (sortDirection == SortDirection.Descending ? " DESC" : " ASC") + ", WP_CREATE_TS, INV_ID LIMIT CASE WHEN @maxRank > 0 THEN @maxRank END",
                "frmDt", frmDt.Date, "toDt", toDt.Date.AddDays(1), "accountNo", accountNo, "payerUserID", payerUserID ?? "", "mask", creditCardMaskNBR ?? "",
                "paymentStatus", paymentStatus, "auth", authorizationNo ?? "", "appType", appType, "ccAmount", ccAmount, "invoiceNo", invoiceNo, "cartId", cartId, "maxRank", maxRank);
        }
    }
}
