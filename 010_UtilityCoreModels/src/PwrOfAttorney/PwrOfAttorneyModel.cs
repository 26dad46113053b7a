/*
 * Represents one power-of-attorney contact as edited on screen, and can be built straight from a
 * PwrOfAttorneyDto by copying its sequence number, name, email, phone and extension.
 */
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.IRP;

namespace Utility.Core.Models.PwrOfAttorney
{
    public class PwrOfAttorneyModel : BaseViewModel
    {
        /// <summary>
        /// Needed alongside the copying constructor, because model binding and SetPwrOfAttorney in
        /// PwrOfAttorneyVM both create instances with no arguments.
        /// </summary>
        public PwrOfAttorneyModel()
        {

        }
        /// <summary>
        /// Copies values unchanged, so a phone stored without hyphens, or as a single space,
        /// appears that way here; a null dto throws NullReferenceException.
        /// </summary>
        public PwrOfAttorneyModel(PwrOfAttorneyDto pwrOfAttorneyDto)
        {
            SeqNo = pwrOfAttorneyDto.SeqNo;
            AttorneyName = pwrOfAttorneyDto.AttroneyName;
            AttorneyEmail = pwrOfAttorneyDto.AttorneyEmail;
            AttorneyPhone = pwrOfAttorneyDto.AttroneyPhone;
            AttorneyPhoneExt = pwrOfAttorneyDto.AttroneyExt;
        }
        [Display(Name = "lblName", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(50)]
        public string AttorneyName { get; set; }
        public int SeqNo { get; set; }
        [Display(Name = "lblPwrAttorneyPhoneNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string AttorneyPhone { get; set; }
        /// <summary>
        /// Shares the phone number's label key, so both fields show the same label text.
        /// </summary>
        [Display(Name = "lblPwrAttorneyPhoneNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(5)]
        public string AttorneyPhoneExt { get; set; }
        [Display(Name = "lblEmail", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string AttorneyEmail { get; set; }

    }
}
