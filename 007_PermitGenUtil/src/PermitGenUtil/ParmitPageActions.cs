/*
 * Supplies fixed string keys for page actions through static get-only properties, grouped by
 * feature area such as escrow, tax returns, clients, fleets, permits, bonds and reports. Most
 * values repeat the property name exactly, but some do not. Six inquiry keys start with a tilde,
 * five escrow keys put underscores between words, and AmendPermit returns a short code. Code that
 * builds a key from a property name therefore gets the wrong text for these. Callers read a key
 * through the type name and compare it as a whole string; nothing here maps keys to ids or checks
 * them.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace PermitGenUtil
{
    /// <summary>
    /// Carries no fields or static state: each member is a get-only static property returning a
    /// string literal, so reads need no setup, cannot change and do not depend on the order they
    /// happen in.
    /// </summary>
    public class ParmitPageActions
    {
        /// <summary>
        /// Private and empty, so code outside the class cannot create an instance; keys are read
        /// through the type name, as in ParmitPageActions.LogOff.
        /// </summary>
        private ParmitPageActions() { }

        /// <summary>
        /// Value matches the property name character for character; C# string equality with == or
        /// Equals is ordinal and case-sensitive, so a key read elsewhere must match this casing
        /// exactly.
        /// </summary>
        public static String ForeignJurisTransmittalTrack
        {
            get { return "ForeignJurisTransmittalTrack"; }
        }
        /// <summary>
        /// The Update and Delete variants extend the ForeignJurisTransmittalTrack key with a
        /// suffix; each is a separate key, so a match on the base key is not a match on them.
        /// </summary>
        public static String ForeignJurisTransmittalTrackUpdate
        {
            get { return "ForeignJurisTransmittalTrackUpdate"; }
        }

        public static String ForeignJurisTransmittalTrackDelete
        {
            get { return "ForeignJurisTransmittalTrackDelete"; }
        }

        /// <summary>
        /// There is no backing field: the literal is returned directly, so there is nothing a
        /// caller could overwrite at run time.
        /// </summary>
        public static String GenerateBondReport
        {
            get { return "GenerateBondReport"; }
        }
        /// <summary>
        /// Distinct from the three ForeignJurisTransmittalTrack keys above by its Report suffix,
        /// and from TransmittalTrackHighWayReport and TransmittalTrackLeadgerReport further down,
        /// which lack the ForeignJuris start.
        /// </summary>
        public static String ForeignJurisTransmittalTrackReport
        {
            get { return "ForeignJurisTransmittalTrackReport"; }
        }

        /// <summary>
        /// String literals are interned by the runtime, so two reads of this property give the same
        /// string instance as well as equal text.
        /// </summary>
        public static String MilesTraveledByCounty
        {
            get { return "MilesTraveledByCounty"; }
        }

        public static String AuditDecalByCounty
        {
            get { return " AuditDecalByCounty"; }
        }


        public static String TaxReturnAudit
        {
            get { return " TaxReturnAudit"; }
        }

        /// <summary>
        /// ActiveCarrierReport and CarrierReport in the Report region are separate keys; an
        /// EndsWith test on CarrierReport would be true for both.
        /// </summary>
        public static String ActiveCarrierReport
        {
            get { return "ActiveCarrierReport"; }
        }
        public static String LedgerReport
        {
            get { return "LedgerReport"; }
        }

        /// <summary>
        /// Transmittal is contained in ViewTransmittalReports below, so a Contains test on the
        /// shorter key would also be true for the longer one; only whole-string equality separates
        /// them.
        /// </summary>
        public static String Transmittal
        {
            get { return "Transmittal"; }
        }

        public static String ViewTransmittalReports
        {
            get { return "ViewTransmittalReports"; }
        }

        /// <summary>
        /// NonPayerFirstNotice and NonPayerLetter stand beside NonFilerFirstNotice in the Report
        /// region and ReprintNonPayer further down; each returns its own literal.
        /// </summary>
        public static String NonPayerFirstNotice
        {
            get { return "NonPayerFirstNotice"; }
        }

        public static String NonPayerLetter
        {
            get { return "NonPayerLetter"; }
        }

        /// <summary>
        /// SearchFleetForMaintenance is a separate key from FleetMaintenance in the Fleet region;
        /// one does not stand in for the other.
        /// </summary>
        public static String SearchFleetForMaintenance
        {
            get { return "SearchFleetForMaintenance"; }
        }
        #region Escrow
        /// <summary>
        /// Unlike most keys, the escrow values put underscores between words, so
        /// nameof(EscrowPrepayment) gives EscrowPrepayment, which is not equal to the value
        /// Escrow_Prepayment.
        /// </summary>
        public static String EscrowPrepayment
        {
            get { return "Escrow_Prepayment"; }
        }

        /// <summary>
        /// The same underscore form holds for the cancel, transfer and inquiry keys here and for
        /// EscrowReports later, five escrow keys in all.
        /// </summary>
        public static String CancelEscrowPrepayment
        {
            get { return "Cancel_Escrow_Prepayment"; }
        }

        public static String EscrowFundTransfer
        {
            get { return "Escrow_Fund_Transfer"; }
        }

        public static String EscrowInquiry
        {
            get { return "Escrow_Inquiry"; }
        }
        #endregion
        #region TaxReturn
        /// <summary>
        /// WorkInProgressSearch and WorkInProgressTaxSearch are unequal even though the names
        /// overlap; the extra Tax segment makes the values differ.
        /// </summary>
        public static String WorkInProgressSearch
        {
            get { return "WorkInProgressSearch"; }
        }
        public static String TaxReturnPaymentSearch
        {
            get { return "TaxReturnPaymentSearch"; }
        }
        public static String WorkInProgressTaxSearch
        {
            get { return "WorkInProgressTaxSearch"; }
        }

        /// <summary>
        /// Four keys in this region start with WorkInProgress, so a StartsWith test on that prefix
        /// alone would match all four.
        /// </summary>
        public static String WorkInProgressTaxReturnAuditInvoice
        {
            get { return "WorkInProgressTaxReturnAuditInvoice"; }
        }

        public static String WorkInProgressOfflineTaxReturn
        {
            get { return "WorkInProgressOfflineTaxReturn"; }
        }

        /// <summary>
        /// TaxReturnSearch, TaxReturnPaymentSearch and the other TaxReturn keys here share a start,
        /// but each value is compared as a whole, separate key.
        /// </summary>
        public static String TaxReturnSearch
        {
            get { return "TaxReturnSearch"; }
        }

        /// <summary>
        /// ErrorCorrectionSearch and ErrorCorrection are two keys; nothing in this class links a
        /// Search key to its action key.
        /// </summary>
        public static String ErrorCorrectionSearch
        {
            get { return "ErrorCorrectionSearch"; }
        }

        public static String ErrorCorrection
        {
            get { return "ErrorCorrection"; }
        }

        public static String SearchIfPayment
        {
            get { return "SearchIfPayment"; }
        }

        public static String TaxReturnInsert
        {
            get { return "TaxReturnInsert"; }
        }

        public static String TaxReturnPayment
        {
            get { return "TaxReturnPayment"; }
        }

        public static String TaxReturnCollection
        {
            get { return "TaxReturnCollection"; }
        }
        public static String PaymentFromTrans
        {
            get { return "PaymentFromTrans"; }
        }

        /// <summary>
        /// The value begins with a tilde that the property name lacks. The same holds for
        /// ClientInquiry, AccountInquiry, FleetInquirySearch, FleetInquiry and
        /// AccountInquirySearch, six keys in all, so adding or stripping the tilde changes which
        /// key is named.
        /// </summary>
        public static String PaymentInquiry
        {
            get { return "~PaymentInquiry"; }
        }
        #endregion
        #region Report
        /// <summary>
        /// FHWAReport keeps the upper-case FHWA run; with case-sensitive equality, FhwaReport would
        /// not match.
        /// </summary>
        public static String FHWAReport
        {
            get { return "FHWAReport"; }
        }

        public static String CarrierReport
        {
            get { return "CarrierReport"; }
        }

        public static String NonFilerFirstNotice
        {
            get { return "NonFilerFirstNotice"; }
        }
        #endregion

        #region Temp Documents

        public static String TempDoc
        {
            get { return "TempDoc"; }
        }

        /// <summary>
        /// The bare Permit value is also the leading text of PermitRoute, PermitBilling,
        /// PermitAmendment and other keys, so a StartsWith test on it would match all of them; only
        /// exact equality selects this key alone.
        /// </summary>
        public static String Permit
        {
            get { return "Permit"; }
        }

        public static String TempSupp
        {
            get { return "TempSupp"; }
        }

        public static String TempInquiry
        {
            get { return "TempInquiry"; }
        }

        public static String TempWip
        {
            get { return "TempWip"; }
        }
        #endregion

        #region Log Off
        /// <summary>
        /// LogOff has a region of its own; regions only group source text and do not change the
        /// compiled members.
        /// </summary>
        public static String LogOff
        {
            get { return "LogOff"; }
        }
        #endregion

        #region Client
        /// <summary>
        /// ClientInsertSearch and ReportingServiceClientInsertSearch, like ClientInsert and
        /// ReportingServiceClientInsert, form pairs whose second member adds a ReportingService
        /// start; an EndsWith test on the shorter key would match both.
        /// </summary>
        public static String ClientInsertSearch
        {
            get { return "ClientInsertSearch"; }
        }

        public static String ReportingServiceClientInsertSearch
        {
            get { return "ReportingServiceClientInsertSearch"; }
        }

        public static String ClientUpdateSearch
        {
            get { return "ClientUpdateSearch"; }
        }

        public static String ClientInsert
        {
            get { return "ClientInsert"; }
        }

        public static String ReportingServiceClientInsert
        {
            get { return "ReportingServiceClientInsert"; }
        }

        public static String ClientUpdate
        {
            get { return "ClientUpdate"; }
        }

        /// <summary>
        /// Tilde-prefixed like PaymentInquiry, so nameof(ClientInquiry) gives 13 characters against
        /// the 14 of this value.
        /// </summary>
        public static String ClientInquiry
        {
            get { return "~ClientInquiry"; }
        }

        public static String ClientSearch
        {
            get { return "ClientSearch"; }
        }

        /// <summary>
        /// Compound keys such as FleetSearchClientSearch are one flat string with no separator, so
        /// parts like FleetSearch and ClientSearch cannot be split back out on a delimiter.
        /// </summary>
        public static String FleetSearchClientSearch
        {
            get { return "FleetSearchClientSearch"; }
        }

        public static String AccountSearchClientInsert
        {
            get { return "AccountSearchClientInsert"; }
        }

        public static String FleetSearchClientInsert
        {
            get { return "FleetSearchClientInsert"; }
        }

        /// <summary>
        /// ClientInsertFleetSearch reverses the word order of FleetSearchClientInsert; the two
        /// values are different keys.
        /// </summary>
        public static String ClientInsertFleetSearch
        {
            get { return "ClientInsertFleetSearch"; }
        }

        public static String AccountInsertSearch
        {
            get { return "AccountInsertSearch"; }
        }

        public static String FleetInsertSearch
        {
            get { return "FleetInsertSearch"; }
        }

        public static String AccountInsert
        {
            get { return "AccountInsert"; }
        }

        public static String AccountUpdate
        {
            get { return "AccountUpdate"; }
        }

        /// <summary>
        /// Tilde-prefixed; AccountInquirySearch in the Account Search region carries the tilde too,
        /// but AccInquirySearch near the end does not.
        /// </summary>
        public static String AccountInquiry
        {
            get { return "~AccountInquiry"; }
        }
        #endregion

        #region Fleet
        /// <summary>
        /// This key and FleetInquiry at the end of this region are the two tilde keys of the Fleet
        /// group.
        /// </summary>
        public static String FleetInquirySearch
        {
            get { return "~FleetInquirySearch"; }
        }

        /// <summary>
        /// NewFleetAccSearch and UpdateFleetAccSearch differ from NewAccSearch and UpdateAccSearch,
        /// declared later, by the Fleet segment; they are separate keys.
        /// </summary>
        public static String NewFleetAccSearch
        {
            get { return "NewFleetAccSearch"; }
        }

        public static String UpdateFleetAccSearch
        {
            get { return "UpdateFleetAccSearch"; }
        }

        /// <summary>
        /// NewFleetInsertFromAcc extends NewFleetInsert, so only exact comparison tells the two
        /// apart.
        /// </summary>
        public static String NewFleetInsert
        {
            get { return "NewFleetInsert"; }
        }

        public static String NewFleetInsertFromAcc
        {
            get { return "NewFleetInsertFromAcc"; }
        }

        /// <summary>
        /// UpdateFleet and ChangeFleet are different keys; nothing here treats them as the same
        /// action.
        /// </summary>
        public static String UpdateFleet
        {
            get { return "UpdateFleet"; }
        }

        public static String ChangeFleet
        {
            get { return "ChangeFleet"; }
        }

        /// <summary>
        /// Reinstatement differs in text from ReinstatePermit in the ReinstatePermit region, so
        /// neither value matches the other.
        /// </summary>
        public static String Reinstatement
        {
            get { return "Reinstatement"; }
        }

        public static String FleetMaintenance
        {
            get { return "FleetMaintenance"; }
        }

        /// <summary>
        /// FleetRenewal and RenewalPermit, declared later, are separate keys with the words in
        /// opposite order.
        /// </summary>
        public static String FleetRenewal
        {
            get { return "FleetRenewal"; }
        }

        public static String FleetInquiry
        {
            get { return "~FleetInquiry"; }
        }
        #endregion

        #region Billing
        /// <summary>
        /// JurisdictionInsert puts the verb last, while InquiryJurisdiction and UpdateJurisdiction
        /// in the Jurisdiction region put it first; each order must be matched as written.
        /// </summary>
        public static String JurisdictionInsert
        {
            get { return "JurisdictionInsert"; }
        }

        public static String BillingInsert
        {
            get { return "BillingInsert"; }
        }

        /// <summary>
        /// BillingReprint puts Reprint after the area, while the reprint-region keys put it first,
        /// as in ReprintPermit.
        /// </summary>
        public static String BillingReprint
        {
            get { return "BillingReprint"; }
        }
        #endregion

        #region Doctrack
        /// <summary>
        /// DocTrackUpdateSearch is DocTrackUpdate plus a Search suffix, as with several other
        /// search/action pairs in this class.
        /// </summary>
        public static String DocTrackUpdateSearch
        {
            get { return "DocTrackUpdateSearch"; }
        }

        public static String DocTrackUpdate
        {
            get { return "DocTrackUpdate"; }
        }
        #endregion

        #region TaxRates

        /// <summary>
        /// LoadTaxRates, InquireTaxRates and UpdateTaxRates share the TaxRates ending;
        /// InquireTaxRates uses Inquire where keys such as InventoryInquiry use Inquiry.
        /// </summary>
        public static String LoadTaxRates
        {
            get { return "LoadTaxRates"; }
        }

        public static String InquireTaxRates
        {
            get { return "InquireTaxRates"; }
        }

        public static String UpdateTaxRates
        {
            get { return "UpdateTaxRates"; }
        }
        #endregion

        #region Additional Decals
        public static String AdditionalDecals
        {
            get { return "AdditionalDecals"; }
        }
        #endregion

        #region Account Search
        /// <summary>
        /// This is one of three regions labelled Account Search; the repeated label is only text,
        /// and the members stay ordinary static properties.
        /// </summary>
        public static String AccountUpdateSearch
        {
            get { return "AccountUpdateSearch"; }
        }

        /// <summary>
        /// Tilde-prefixed, unlike its neighbour AccountUpdateSearch and unlike AccInquirySearch
        /// declared later.
        /// </summary>
        public static String AccountInquirySearch
        {
            get { return "~AccountInquirySearch"; }
        }

        /// <summary>
        /// The value repeats the AccountSearch segment twice, exactly as the name does.
        /// </summary>
        public static String AccountSearchAccountSearch
        {
            get { return "AccountSearchAccountSearch"; }
        }

        public static String AccountSearchClientSearch
        {
            get { return "AccountSearchClientSearch"; }
        }
        #endregion

        #region Reprint License
        /// <summary>
        /// DuplicateLicense and ReprintLicense are separate keys in the same region.
        /// </summary>
        public static String DuplicateLicense
        {
            get { return "DuplicateLicense"; }
        }

        public static String ReprintLicense
        {
            get { return "ReprintLicense"; }
        }
        #endregion

        #region Permit Jobs Queue

        /// <summary>
        /// The Permit Jobs Queue region holds only this key.
        /// </summary>
        public static String ReprintShippingDocument
        {
            get { return "ReprintShippingDocument"; }
        }


        #endregion
        #region ReceiptReprint

        /// <summary>
        /// ReprintPermit is a prefix of ReprintPermitSearch in the reprint region further down;
        /// only exact equality separates them.
        /// </summary>
        public static String ReprintPermit
        {
            get { return "ReprintPermit"; }
        }

        /// <summary>
        /// ReprintExternalTaxReturn and ReprintTaxReturn both end in TaxReturn, so an EndsWith test
        /// on that ending would match both.
        /// </summary>
        public static String ReprintExternalTaxReturn
        {
            get { return "ReprintExternalTaxReturn"; }
        }

        public static String ReprintTaxReturn
        {
            get { return "ReprintTaxReturn"; }
        }

        #endregion

        #region inventory

        /// <summary>
        /// InventoryInsert, InventoryUpdate and InventoryInquiry share the Inventory start with
        /// InventoryReport further down, four keys in all.
        /// </summary>
        public static String InventoryInsert
        {
            get { return "InventoryInsert"; }
        }

        public static String InventoryUpdate
        {
            get { return "InventoryUpdate"; }
        }

        public static String InventoryInquiry
        {
            get { return "InventoryInquiry"; }
        }


        #endregion

        #region Bond
        /// <summary>
        /// InsertNewBond and UpdateBond here differ from NewBondSearch and UpdateBondSearch in the
        /// later bond region; UpdateBond is a prefix of UpdateBondSearch, so only exact equality
        /// separates them.
        /// </summary>
        public static String InsertNewBond
        {
            get { return "InsertNewBond"; }
        }

        public static String UpdateBond
        {
            get { return "UpdateBond"; }
        }

        /// <summary>
        /// SearchClientForNewBond and SearchClientToUpdateBond differ only in the middle segment,
        /// ForNew against ToUpdate.
        /// </summary>
        public static String SearchClientForNewBond
        {
            get { return "SearchClientForNewBond"; }
        }

        public static String SearchClientToUpdateBond
        {
            get { return "SearchClientToUpdateBond"; }
        }
        #endregion

        #region AdminFeeType
        /// <summary>
        /// The three AdminFeeType keys put the verb first, Insert, Update or Inquiry, followed by
        /// AdminFeeType.
        /// </summary>
        public static String InsertAdminFeeType
        {
            get { return "InsertAdminFeeType"; }

        }

        public static String UpdateAdminFeeType
        {
            get { return "UpdateAdminFeeType"; }

        }

        public static String InquiryAdminFeeType
        {
            get { return "InquiryAdminFeeType"; }

        }
        #endregion


        #region Jurisdiction
        /// <summary>
        /// InquiryJurisdiction and UpdateJurisdiction follow the same verb-first order as the
        /// AdminFeeType keys.
        /// </summary>
        public static String InquiryJurisdiction
        {
            get { return "InquiryJurisdiction"; }

        }
        public static String UpdateJurisdiction
        {
            get { return "UpdateJurisdiction"; }

        }

        #endregion

        #region Miscellaneous

        /// <summary>
        /// AddressLabelGeneration and RenewalNoticeGeneration end in Generation;
        /// RenewalNoticeReprint in the next region shares the RenewalNotice start.
        /// </summary>
        public static String AddressLabelGeneration
        {
            get { return "AddressLabelGeneration"; }
        }

        public static String RenewalNoticeGeneration
        {
            get { return "RenewalNoticeGeneration"; }
        }
        #endregion

        #region RenewalReprints
        public static String RenewalNoticeReprint
        {
            get { return "RenewalNoticeReprint"; }
        }
        #endregion

        #region UserActivityLog
        /// <summary>
        /// The value equals its name, and the surrounding region holds this single key.
        /// </summary>
        public static String UserActivityLog
        {
            get { return "UserActivityLog"; }
        }
        #endregion

        #region TaxReports
        public static String QuarterlyTaxReturnReport
        {
            get { return "QuarterlyTaxReturnReport"; }
        }
        #endregion

        #region SuspensionNotice
        /// <summary>
        /// SuspensionNotice differs from SuspensionSearch in the suspension region further down.
        /// </summary>
        public static String SuspensionNotice
        {
            get { return "SuspensionNotice"; }
        }
        #endregion

        #region ReprintNonFilerNotice
        /// <summary>
        /// ReprintNonFiler and ReprintNonPayer below each sit in a region of their own.
        /// </summary>
        public static String ReprintNonFiler
        {
            get { return "ReprintNonFiler"; }
        }
        #endregion

        #region ReprintNonPayerNotice
        public static String ReprintNonPayer
        {
            get { return "ReprintNonPayer"; }
        }
        #endregion

        /// <summary>
        /// NewAcc, UpdateAcc and NewFleet sit outside any region; NewAcc is the start of
        /// NewAccSearch, so a StartsWith test on it would match that key too.
        /// </summary>
        public static String NewAcc
        {
            get { return "NewAcc"; }
        }

        public static String UpdateAcc
        {
            get { return "UpdateAcc"; }
        }

        /// <summary>
        /// NewFleet is the start of NewFleetAccSearch, NewFleetInsert and NewFleetInsertFromAcc, so
        /// only exact equality selects it.
        /// </summary>
        public static String NewFleet
        {
            get { return "NewFleet"; }
        }

        #region Audit
        public static String AuditUploadFromFile
        {
            get { return "AuditUploadFromFile"; }
        }
        #endregion

        /// <summary>
        /// The value keeps the upper-case W in HighWay; with case-sensitive equality, Highway would
        /// not match.
        /// </summary>
        public static String TransmittalTrackHighWayReport
        {
            get { return "TransmittalTrackHighWayReport"; }
        }

        #region TransmittalReports
        /// <summary>
        /// The name and value share the spelling Leadger, so the key must be written that way
        /// wherever it is compared.
        /// </summary>
        public static String TransmittalTrackLeadgerReport
        {
            get { return "TransmittalTrackLeadgerReport"; }
        }
        #endregion

        #region Inventory Report
        public static String InventoryReport
        {
            get { return "InventoryReport"; }
        }
        #endregion

        #region TaxableMilesReport
        public static String TaxableMilesReport
        {
            get { return "TaxableMilesReport"; }
        }
        #endregion

        #region AuditReports
        public static String AuditReports
        {
            get { return "AuditReports"; }
        }
        #endregion

        #region EscrowReports
        /// <summary>
        /// The fifth escrow key with underscores, Escrow_Reports, though it sits in its own region
        /// away from the Escrow region.
        /// </summary>
        public static String EscrowReports
        {
            get { return "Escrow_Reports"; }
        }
        #endregion
        #region AssignClient
        public static String AssignClient
        {
            get { return "AssignClient"; }
        }
        #endregion

        public static String DeleteExternalUsers
        {
            get { return "DeleteExternalUsers"; }
        }

        /// <summary>
        /// The name and value are spelled identically, so the value can be written from the
        /// property name.
        /// </summary>
        public static String GnerateZeroMileageCarriers
        {
            get { return "GnerateZeroMileageCarriers"; }
        }

        public static String JurisGallonsTheSame
        {
            get { return "JurisGallonsTheSame"; }
        }

        #region OfflineProcessing
        public static String OfflineProcessing
        {
            get { return "OfflineProcessing"; }
        }
        #endregion

        #region CredentialAssignment
        public static String CredentialAssignment
        {
            get { return "CredentialAssignment"; }
        }
        #endregion

        #region environment
        /// <summary>
        /// MainMenu sits in a region labelled environment; the label does not change how the key is
        /// read.
        /// </summary>
        public static String MainMenu
        {
            get { return "MainMenu"; }
        }
        #endregion

        #region legacy
        public static String Notes
        {
            get { return "Notes"; }
        }
        #endregion

        #region Account Search
        /// <summary>
        /// NewAccSearch here and UpdateAccSearch in the third Account Search region match
        /// NewFleetAccSearch and UpdateFleetAccSearch minus the Fleet segment.
        /// </summary>
        public static String NewAccSearch
        {
            get { return "NewAccSearch"; }
        }
        #endregion

        #region PermitSearchClient
        /// <summary>
        /// PermitSearchClientSearch and PermitSearchClientInsert follow the FleetSearchClient and
        /// AccountSearchClient keys, with a PermitSearch start.
        /// </summary>
        public static String PermitSearchClientSearch
        {
            get { return "PermitSearchClientSearch"; }
        }

        public static String PermitSearchClientInsert
        {
            get { return "PermitSearchClientInsert"; }
        }
        #endregion

        #region ClientInsertAccount
        public static String ClientInsertAccountSearch
        {
            get { return "ClientInsertAccountSearch"; }
        }
        #endregion

        /// <summary>
        /// NewODOWAcc and UpdateODOWAcc keep the upper-case ODOW run, which NewODOWVehicle in the
        /// Vehicle region shares.
        /// </summary>
        public static String NewODOWAcc
        {
            get { return "NewODOWAcc"; }
        }

        #region Account Search
        public static String UpdateAccSearch
        {
            get { return "UpdateAccSearch"; }
        }
        #endregion

        public static String UpdateODOWAcc
        {
            get { return "UpdateODOWAcc"; }
        }

        #region AccInquirySearch
        /// <summary>
        /// No tilde here, unlike AccountInquirySearch; the two are different keys.
        /// </summary>
        public static String AccInquirySearch
        {
            get { return "AccInquirySearch"; }
        }
        #endregion

        #region Vehicle
        /// <summary>
        /// Vehicle keys shorten the word to Veh, except VehicleSelection and NewODOWVehicle, which
        /// spell it out; callers must use the form each value has.
        /// </summary>
        public static String NewVehSearch
        {
            get { return "NewVehSearch"; }
        }

        public static String VehicleSelection
        {
            get { return "VehicleSelection"; }
        }

        public static String NewODOWVehicle
        {
            get { return "NewODOWVehicle"; }
        }

        public static String UpdateVehSearch
        {
            get { return "UpdateVehSearch"; }
        }

        /// <summary>
        /// AddUpdateVeh is a single value, not a combination of an Add key and an Update key.
        /// </summary>
        public static String AddUpdateVeh
        {
            get { return "AddUpdateVeh"; }
        }

        public static String VehInquirySearch
        {
            get { return "VehInquirySearch"; }
        }
        #endregion

        #region Bridge

        /// <summary>
        /// The name and value both abbreviate Bridge to Brdg, while BridgeExemptSearch in Quick
        /// Permit spells the word out.
        /// </summary>
        public static String UpdateBrdgSearch
        {
            get { return "UpdateBrdgSearch"; }
        }
        #endregion

        #region new permit
        /// <summary>
        /// This new permit region contains the nested Quick Permit region; both regions close after
        /// BridgeExemptSearch.
        /// </summary>
        public static String NewPermit
        {
            get { return "NewPermit"; }
        }

        /// <summary>
        /// This is the one key whose value is not built from its property name: it returns a
        /// three-letter code, so nameof(AmendPermit) never matches the value. PermitAmendment,
        /// declared later, is a separate key.
        /// </summary>
        public static String AmendPermit
        {
            get { return "CPR"; }
        }

        /// <summary>
        /// NewInsurance and UpdateInsurance differ from InsuranceSearch and UpdateInsuranceSearch
        /// in the Insurance region; UpdateInsurance is a prefix of UpdateInsuranceSearch.
        /// </summary>
        public static String NewInsurance
        {
            get { return "NewInsurance"; }
        }

        public static String UpdateInsurance
        {
            get { return "UpdateInsurance"; }
        }

        /// <summary>
        /// NewPermitFromMenu extends NewPermit, so only exact equality tells them apart.
        /// </summary>
        public static String NewPermitFromMenu
        {
            get { return "NewPermitFromMenu"; }
        }

        public static String UpdatePermit
        {
            get { return "UpdatePermit"; }
        }

        /// <summary>
        /// UpdatePermitRoute ends with PermitRoute, so an EndsWith test on PermitRoute would match
        /// both keys.
        /// </summary>
        public static String PermitRoute
        {
            get { return "PermitRoute"; }
        }

        public static String UpdatePermitRoute
        {
            get { return "UpdatePermitRoute"; }
        }

        public static String LoadAndDimension
        {
            get { return "LoadAndDimension"; }
        }

        /// <summary>
        /// PermitPayment below is the start of PermitPaymentInquiry in the Payment region.
        /// </summary>
        public static String PermitBilling
        {
            get { return "PermitBilling"; }
        }
       
        public static String PermitPayment
        {
            get { return "PermitPayment"; }
        }

        #region Quick Permit
        /// <summary>
        /// All seven Quick Permit keys end in Search. AnnualODSearch is not a prefix of
        /// AnnualODOWSearch, since OD is followed by S in one and by O in the other.
        /// </summary>
        public static String AnnualODSearch
        {
            get { return "AnnualODSearch"; }
        }

        public static String AnnualOWSearch
        {
            get { return "AnnualOWSearch"; }
        }

        public static String AnnualODOWSearch
        {
            get { return "AnnualODOWSearch"; }
        }

        public static String MultiTripSearch
        {
            get { return "MultiTripSearch"; }
        }

        public static String SingleTripSearch
        {
            get { return "SingleTripSearch"; }
        }

        public static String RawMilkTransSearch
        {
            get { return "RawMilkTransSearch"; }
        }

        public static String BridgeExemptSearch
        {
            get { return "BridgeExemptSearch"; }
        }
        #endregion
        #endregion

        #region Payment
        /// <summary>
        /// TaxReturnPaymentSearch and MonthlyPaymentSearch end with PaymentSearch, so an EndsWith
        /// test on it would match all three keys.
        /// </summary>
        public static String PaymentSearch
        {
            get { return "PaymentSearch"; }
        }
        public static String PermitPaymentInquiry
        {
            get { return "PermitPaymentInquiry"; }
        }
        #endregion

        #region inquiry

        public static String PermitInquirySearch
        {
            get { return "PermitInquirySearch"; }
        }
        #endregion

        #region bond
        /// <summary>
        /// The lower-case bond region is separate from the Bond region above; NewBondSearch,
        /// UpdateBondSearch and BondInquirySearch are distinct from the keys there.
        /// </summary>
        public static String NewBondSearch
        {
            get { return "NewBondSearch"; }
        }

        public static String UpdateBondSearch
        {
            get { return "UpdateBondSearch"; }
        }

        public static String BondInquirySearch
        {
            get { return "BondInquirySearch"; }
        }
        #endregion

        #region reprint
        public static String ReprintPermitSearch
        {
            get { return "ReprintPermitSearch"; }
        }
        #endregion

        #region wip
        /// <summary>
        /// WIPPermitSearch writes WIP in capitals, while the TaxReturn region spells out
        /// WorkInProgress and the Temp region uses TempWip; the three forms are different text.
        /// </summary>
        public static String WIPPermitSearch
        {
            get { return "WIPPermitSearch"; }
        }
        #endregion

        #region Insurance
        public static String InsuranceSearch
        {
            get { return "InsuranceSearch"; }
        }
        public static String UpdateInsuranceSearch
        {
            get { return "UpdateInsuranceSearch"; }
        }
        #endregion

        #region suspension
        public static String SuspensionSearch
        {
            get { return "SuspensionSearch"; }
        }
        #endregion

        #region PermitAmendment
        /// <summary>
        /// PermitAmendment returns its own name, while AmendPermit returns a code; the two values
        /// are unrelated.
        /// </summary>
        public static String PermitAmendment
        {
            get { return "PermitAmendment"; }
        }
        #endregion

        #region ReinstatePermit
        public static String ReinstatePermit
        {
            get { return "ReinstatePermit"; }
        }
        #endregion

        #region renewal
        public static String RenewalPermit
        {
            get { return "RenewalPermit"; }
        }
        #endregion

        #region construction
        /// <summary>
        /// NewConstruction and UpdateConstrction spell their second word differently, and each
        /// value copies its own property name, so both spellings must be kept as they are.
        /// </summary>
        public static String NewConstruction
        {
            get { return "NewConstruction"; }
        }

        public static String UpdateConstrction
        {
            get { return "UpdateConstrction"; }
        }

        public static String RestrictionNotification
        {
            get { return "RestrictionNotification"; }
        }
        #endregion

        #region OldPaymentSystem
        public static String MonthlyPaymentSearch
        {
            get { return "MonthlyPaymentSearch"; }
        }
        #endregion

        #region "TripPlus ModifyEnvelope"
        /// <summary>
        /// SaveEnvelope and DeleteEnvelope share the Envelope ending; the quoted region label is
        /// only text.
        /// </summary>
        public static String SaveEnvelope
        {
            get { return "SaveEnvelope"; }
        }

        public static String DeleteEnvelope
        {
            get { return "DeleteEnvelope"; }
        }
        #endregion
        /// <summary>
        /// AdHocReport sits after the last region; its getter body spans several lines but works
        /// like the others, returning the same literal each time.
        /// </summary>
        public static String AdHocReport
        {
            get
            {
                return "AdHocReport";
            }
        }
    }
}
