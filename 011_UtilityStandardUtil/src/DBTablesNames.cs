/*
 * String constants whose values equal their own names, so code can refer to these tables without
 * inline literals.
 */
namespace Utility.Standard.Util
{
    /// <summary>Table names written in the trans log.</summary>
    public static class DBTablesNames
    {
        public const string MCS_INVOICE = "MCS_INVOICE";
        public const string MCS_IR_PAYMENT_PLAN = "MCS_IR_PAYMENT_PLAN";
        public const string CARDPAYMENTUPDATE = "CARDPAYMENTUPDATE";
        public const string DENIALINFOUPDATE = "DENIALINFOUPDATE";
    }
}
