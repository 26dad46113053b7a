/*
 * Holds the signed-in user and the work in hand as settable properties with no logic of their own;
 * SessionContext.EntService.cs adds payment and report state and Java-style accessors to the same
 * class.
 */
namespace Utility.Standard.Util
{
    /// <summary>
    /// The signed-in user and the state of the work in hand, handed to the services. The Enterprise
    /// web app keeps it in the session (Utility.Core.Util.WebSessionContext).
    /// </summary>
    public partial class SessionContext
    {
        public string UserId { get; set; }
        public string UserPass { get; set; }
        public string UserType { get; set; }
        public bool IsInternal { get; set; }
        public string Role { get; set; }
        public string OfficeId { get; set; }
        public string LocId { get; set; }
        public string WorkstationId { get; set; }
        public string IPAddress { get; set; }
        public string UserLanguagePref { get; set; }
        public string IrpFunction { get; set; }
        public string CurrentAction { get; set; }
        /// <summary>
        /// Also written by setSessionNbr in the other half of the class.
        /// </summary>
        public int SessionNbr { get; set; }
        public int AccountNumber { get; set; }
        public string AccountName { get; set; }
        /// <summary>
        /// Tin, ParentRin and SrvcProviderCan are ints, so they read 0 until set rather than null.
        /// </summary>
        public int Tin { get; set; }
        public int ParentRin { get; set; }
        public int SrvcProviderCan { get; set; }
        public string DbaName { get; set; }
        public string RegistrantName { get; set; }
        public string NscNumber { get; set; }
        public string NscExempCode { get; set; }
        /// <summary>
        /// SupplementNbr and FleetExpCcYy are read through getSupplementNbr and getFleetExpCcYy in
        /// the other half.
        /// </summary>
        public short SupplementNbr { get; set; }
        public string SupplementDesc { get; set; }
        public string SupplementDescHeader { get; set; }
        public short FleetExpCcYy { get; set; }
        public short OldFleetExpCcYy { get; set; }
        public string CurrentData { get; set; }
        public string CurrentData2 { get; set; }
        public string IrpMessage { get; set; }
        public string ActiveSideMenu { get; set; }
        public string ReportTitle { get; set; }
        public string ReportPath { get; set; }
        public string DisplayPageInCredential { get; set; }
    }
}
