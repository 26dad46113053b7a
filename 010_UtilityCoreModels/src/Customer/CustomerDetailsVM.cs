/*
 * Holds the customer details form's values and fills them from a stored client record.
 * setCustomerModel copies an EntClientDto into the identity, name, contact and surety bond
 * properties, reading names and contact data from the client's nested business record. It then
 * rebuilds Addressess through ToAddressVM, so the physical entry stays at index 0 and the mailing
 * entry at index 1. The tab, comment, document, escrow and override properties are separate values
 * that setCustomerModel leaves as they are.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace Utility.Core.Models.Customer
{
    /// <summary>
    /// The customer details form (new client, new service provider, update customer), its summary
    /// and the customer inquiry. Addressess holds the physical address first, the mailing one second.
    /// </summary>
    public class CustomerDetailsVM : BaseViewModel
    {
        public int? Can { get; set; }
        public string TIN { get; set; }
        public string USDOTNo { get; set; }
        public string BN { get; set; }
        public string ParentRin { get; set; }
        public string LegalName { get; set; }
        public string DBA { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        public string LastName { get; set; }
        public string SufixName { get; set; }
        public string GRATISCustomerID { get; set; }
        public string RegistrantTypeID { get; set; }
        public List<SelectListItem> RegistrantTypeList { get; set; } = new List<SelectListItem>();
        public string CvorRinTypeID { get; set; }
        public string NscNumber { get; set; }
        public bool ChkExempCode { get; set; }
        public string ClientType { get; set; }
        public List<SelectListItem> clientTypeList { get; set; } = new List<SelectListItem>();
        public string ClientAppType { get; set; }
        public string EntityType { get; set; }
        public string McsStatusID { get; set; }
        /// <summary>
        /// Starts as the configured base jurisdiction, so a fresh form shows it before the user
        /// picks another; setCustomerModel does not change it.
        /// </summary>
        public string BaseJuris { get; set; } = Constants.UtilSettings.BaseJuris;
        public string CredLangPref { get; set; }
        public string IRPJur { get; set; }
        public string IFTAJur { get; set; }
        public string IRPLegacyNo { get; set; }
        public bool MobileIND { get; set; }

        public string PrimaryContactName { get; set; }
        public string EmailID { get; set; }
        public string BusinessPhone { get; set; }
        public string BusinessPhoneExt { get; set; }
        public string CellNo { get; set; }
        public string CellPhoneCarrier { get; set; }
        public string FaxNo { get; set; }
        public string ContactTitle { get; set; }
        /// <summary>
        /// Starts as an empty ContactVM, and ContactList as an empty list, so the view can bind to
        /// them before any contact is loaded.
        /// </summary>
        public ContactVM ContactDetail { get; set; } = new ContactVM();
        public List<ContactVM> ContactList { get; set; } = new List<ContactVM>();

        /// <summary>
        /// Starts with a blank physical entry and a blank mailing entry, so the form has both slots
        /// in that order before any client is loaded; setCustomerModel replaces the whole list.
        /// </summary>
        public List<AddressVM> Addressess { get; set; } = new List<AddressVM>
        {
            new AddressVM { AddressType = Constants.EntAddressTypes.Physical },
            new AddressVM { AddressType = Constants.EntAddressTypes.Mailing },
        };
        public string HdnAddressString { get; set; }
        public string HdnPhyAddValidate { get; set; }
        public string HdnMailAddValidate { get; set; }
        public string HdnShpAddValidate { get; set; }
        public bool isOverridenFlagDisplay { get; set; }

        public string ApVendorId { get; set; }
        public int? ApAddressId { get; set; }
        public bool EscrowAllowed { get; set; }
        public string EntEscrow { get; set; }
        public string IrpEscrow { get; set; }
        public string IftaEscrow { get; set; }
        public decimal? MinEscrowBalanceAmount { get; set; }
        public bool currentNSF { get; set; }
        public bool bankruptcy { get; set; }
        public bool cashOnly { get; set; }
        public string BankruptcyFileDate { get; set; }
        public string certiFundLastDate { get; set; }
        public List<NsfClientVM> NsfClient { get; set; } = new List<NsfClientVM>();
        public bool SuretyBondFlag { get; set; }
        public string SuretyBondAmount { get; set; }
        public string SuretyBondNo { get; set; }
        public string SuretyBondExpiryDate { get; set; }

        public CustomerTab CustomerTab { get; set; }
        public CustomerIFTAtabVM CustomerIFTAtabVM { get; set; }
        public CustomerFTAXtabVM CustomerFTAXtabVM { get; set; }
        public CustomerPERMITtabVM CustomerPERMITStabVM { get; set; }
        public CustomerOPAHMLtabVM CustomerOPAHMLtabVM { get; set; }
        public bool isDisplayAppTabs { get; set; }

        public CommentsVM commentsVM1 { get; set; }
        public CustomerDocumentVM Document { get; set; } = new CustomerDocumentVM();
        public string scanDocumentNowOrLater { get; set; }
        public bool isRinVerified { get; set; }
        public OverrideAuthenticatorVM overrideAuthenticatorVM { get; set; }
        public bool ShowOverrideAuthenticator { get; set; }
        public string selectedOverrideReason { get; set; }
        public string LastUpdTimeStmp { get; set; }
        public string LastUpdUserIDSup { get; set; }
        public string SupplementOfficeID { get; set; }

        /// <summary>Shows a stored client: identity, names, contact, bond and its physical and mailing addresses.</summary>
        public void setCustomerModel(EntClientDto client)
        {
            Can = client.can;
            // Pads the number to nine digits, so 12345 gives "000012345"; zero or a negative value
            // leaves TIN null, so the field shows blank.
            TIN = client.tin > 0 ? client.tin.ToString("000000000") : null;
            // Zero or less leaves USDOTNo null instead of showing 0.
            USDOTNo = client.usdotNo > 0 ? client.usdotNo.ToString() : null;
            ParentRin = client.ParentRin.ToString();
            ClientType = client.clientType;
            ClientAppType = client.clientAppType;
            McsStatusID = client.clientStatus;
            RegistrantTypeID = client.regType;
            EntityType = client.tinType;
            NscNumber = client.NscNo;
            // Only the exact flag "Y" checks the box; "N", lower-case "y" or null leave it
            // unchecked.
            ChkExempCode = client.NscExempCode == "Y";
            CvorRinTypeID = client.RinCoveInd;
            ContactTitle = client.ContactTitle;
            // This uses the same rule as ChkExempCode: only "Y" sets the flag.
            SuretyBondFlag = client.BondF == "Y";
            // The amount always has two decimals, so 1500 becomes "1500.00", using the current
            // culture's decimal separator; it is set even when SuretyBondFlag is false.
            SuretyBondAmount = client.Bond_M.ToString("0.00");
            SuretyBondNo = client.Bond_Nbr;
            SuretyBondExpiryDate = StringUtil.DateToString(client.BondExp_Dt);
            // A client without a business record is read through an empty BusinessClientDto, so
            // the name and contact fields get that object's defaults instead of failing.
            BusinessClientDto business = client.bussClient ?? new BusinessClientDto();
            LegalName = business.BussName;
            DBA = business.dbaName;
            FirstName = business.FirstName;
            MiddleName = business.MiddleName;
            LastName = business.LastName;
            SufixName = business.NameSuffix;
            PrimaryContactName = business.contactName;
            EmailID = business.emailId;
            BusinessPhone = business.busPhone;
            BusinessPhoneExt = business.busPhoneExt;
            CellNo = business.cellNo;
            CellPhoneCarrier = business.CellPhoneCarrier;
            FaxNo = business.busFax;
            // Takes the first address of each type and drops any extra address of the same type or
            // of another type; a missing type still yields a blank entry, so the order physical,
            // mailing holds.
            Addressess = new List<AddressVM>
            {
                ToAddressVM(client.address.FirstOrDefault(a => a.addrType == Constants.EntAddressTypes.Physical), Constants.EntAddressTypes.Physical),
                ToAddressVM(client.address.FirstOrDefault(a => a.addrType == Constants.EntAddressTypes.Mailing), Constants.EntAddressTypes.Mailing),
            };
        }

        /// <summary>
        /// Copies one stored address into a form address, stamping it with type rather than the
        /// stored addrType so the entry matches its slot.
        /// </summary>
        private static AddressVM ToAddressVM(EntClientAddressDto address, string type)
        {
            // With no stored address of this type, the entry has only AddressType set, so the view
            // still renders an empty block for it.
            if (address == null)
                return new AddressVM { AddressType = type };
            return new AddressVM
            {
                AddressType = type,
                AddrLine1 = address.addrlineOne,
                AddrLine2 = address.addrlineTwo,
                City = address.city,
                Zip = address.zip,
                Jur = address.juris,
                County = address.county,
                CountyCode = address.countyCd,
                Country = address.country,
                AttnTo = address.AttnTo,
            };
        }
    }
}
