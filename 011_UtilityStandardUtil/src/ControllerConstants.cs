namespace Utility.Standard.Util
{
    /// <summary>
    /// Names shared by the Enterprise controllers and their views.
    /// </summary>
    public static class ControllerConstants
    {
        /// <summary>The action every page posts to; the page goes in the displayPage route value.</summary>
        public const string ProcessRequest = "ProcessRequest";

        /// <summary>The RouteData key of the override authenticator's view model.</summary>
        public const string OverrideAuthenticatorVM = "overrideAuthenticatorVM";

        /// <summary>
        /// The pages: a page's name is its view's name. Default (a request without a page) is the
        /// home page's "Default" view mode.
        /// </summary>
        public enum DisplayPage
        {
            Default,
            Login,
            Message,
            GeneralMessage,
            ConfirmationPage,
            BondDetail,
            BondMgmt,
            BondMgmtComments,
            CarrierNumber,
            CashDrawerHold,
            CashDrawerMaint,
            CashDrawerTransReport,
            CashDrawerViewVehicleDetail,
            ReconcileCashDrawerSearch,
            ConfirmCashDrawerHold,
            ConfirmCashDrawerMaint,
            ReconcileCashDrawer,
            ConsentForm,
            CustomerAccount,
            CustomerDetails,
            CustomerDetailsPage,
            CustomerDetailsSummary,
            CustomerInquiry,
            CustomerInquirySearch,
            CustomerSearch,
            CustomerSearchGratis,
            CustomerSearchWithoutTIN_USDOT,
            CustomerUpdate,
            IRPPermit_CheckRequirementsPermit,
            IRPPermit_PermitDetails,
            LookupContinue,
            SelfRegDetailsPage,
            SelfRegDetailsViewPage,
            SelfRegistrationQueue,
            SelfRegistrationSearch,
            TransactionInquiry,
            CashDrawerInquiry,
            CashDrawerInquiryView,
            ReconcileCashDrawerView,
            ReconcileInquiryView,
            DepositCashDrawer,
            DepositCashDrawerView,
        }
    }
}
