using System.Collections.Generic;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Address;
using Utility.Core.Models.Comments;
using Utility.Core.Util;

namespace Utility.Core.Models.SelfRegistration
{
    /// <summary>
    /// The self-registration details and review pages, and the staff view of a request from the
    /// queue. TempData carries the encrypted search result (tin#usdot#email#Y/N#srvcPrvdrId#accountNo#requestType)
    /// from page to page, or, from the queue, the encrypted selfRegUid#statusInd.
    /// </summary>
    public class SelfRegistrationVM : BaseViewModel
    {
        public string TempData { get; set; }
        public bool IsfromQueue { get; set; }
        public string SelfRegUid { get; set; }
        public string StatusInd { get; set; }

        public string Tin { get; set; }
        public string UsdotNbr { get; set; }
        public string EmailAddr { get; set; }
        public bool IsServiceProvider { get; set; }
        public string SrvcPrvdrId { get; set; }
        public string AccountNbr { get; set; }
        /// <summary>1 new carrier, 2 existing customer, 3 existing customer with accounts (answers security questions).</summary>
        public string RegistrationRequestType { get; set; }
        public string RegistrationRequestTypeLabel { get; set; }

        public string BussName { get; set; }
        public string DbaName { get; set; }
        public string BussType { get; set; }
        public string RegType { get; set; }
        public string CredLangPref { get; set; }
        public string ContactName { get; set; }
        public string BusPhone { get; set; }
        public string BusPhoneExt { get; set; }
        public string CellPhone { get; set; }
        public string BusFax { get; set; }
        public string CellPhoneCarrier { get; set; }

        /// <summary>Masked contact data of an existing customer (shown instead of the encrypted values).</summary>
        public string DummyContactName { get; set; }
        public string DummyEmailAddr { get; set; }
        public string DummyBusPhone { get; set; }
        public string DummyBusPhoneExt { get; set; }
        public string DummyCellPhone { get; set; }
        public string DummyBusFax { get; set; }
        public bool isContactNameSetFromMdl { get; set; }
        public bool isEmailAddrSetFromMdl { get; set; }
        public bool isBusPhoneSetFromMdl { get; set; }
        public bool isBusPhoneExtSetFromMdl { get; set; }
        public bool isCellPhoneSetFromMdl { get; set; }
        public bool isBusFaxSetFromMdl { get; set; }

        public string InsCompanyName { get; set; }
        public string InsPolicyNbr { get; set; }
        /// <summary>MM/dd/yyyy.</summary>
        public string InsExpDt { get; set; }
        public string CombLiability { get; set; }

        /// <summary>"Y"/"N".</summary>
        public string wantIRPAccount { get; set; }
        public string wantIntrastateAccount { get; set; }
        public string wantPermitAccount { get; set; }

        /// <summary>[0] physical, [1] mailing.</summary>
        public List<AddressVM> Addressess { get; set; }

        public List<SelectListItem> RegTypeList { get; set; }
        public List<SelectListItem> BussTypeList { get; set; }
        public List<SelectListItem> DocumentsList { get; set; }
        public List<SelectListItem> CredLangPrefList { get; set; }
        public List<SelectListItem> CellproviderTypeList { get; set; }
        public List<SelectListItem> ServiceProviderList { get; set; }
        public bool IsDisplayDocuments { get; set; }

        public List<SelfRegDocVM> SelfRegDocList { get; set; }
        public List<ServiceProviderDetVM> ServiceProviderDetList { get; set; }
        public List<SelfRegQuestionVM> QuestionsList { get; set; }

        /// <summary>The request's comments (type CLIENT) and the staff's rejection comments (type SLFREJ).</summary>
        public CommentsVM commentsVM1 { get; set; }
        public CommentsVM commentsVM5 { get; set; }
        public bool commentVisible { get; set; }
        public bool rejectionCommentVisible { get; set; }
    }
}
