/*
 * Backs the power-of-attorney section of a form: a list of attorney contacts, one contact being
 * edited, entry fields for a new contact, and mode flags. Its methods convert between that list
 * and PwrOfAttorneyDto objects in both directions. getPwrOfAttorneyDtoList prepares the list for
 * the DTO side, while SetPwrOfAttorneyList turns DTOs back into models, which the caller must
 * assign to PwrOfAttorneyList itself.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;

namespace Utility.Core.Models.PwrOfAttorney
{
    public class PwrOfAttorneyVM : BaseViewModel
    {
        public int index { get; set; }
        public string ParentPropertyName { get; set; }
        public bool ReadOnlyMode { get; set; }
        public bool ViewMode { get; set; }
        public bool IsViewMode { get; set; }
        public List<PwrOfAttorneyModel> PwrOfAttorneyList { get; set; }
        public PwrOfAttorneyModel editPwrOfAttorney { get; set; }
        [Display(Name = "lblName", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(50)]
        public string Name { get; set; }
        [Display(Name = "lblEmail", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Email)]
        public string EmailID { get; set; }
        [Display(Name = "lblPwrAttorneyPhoneNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Phone)]
        [cTextBoxMaxlength(12)]
        [cTextBoxMaskLengthValidator]
        public string Phone { get; set; }
        [Display(Name = "lblPwrAttorneyPhoneNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(5)]
        public string PhoneExt { get; set; }

        /// <summary>
        /// Reads only PwrOfAttorneyList, not the Name, EmailID, Phone or PhoneExt fields of this
        /// object, and the list must be non-null or the foreach throws NullReferenceException. A
        /// fresh DTO is made on each pass, so list entries never share an instance.
        /// </summary>
        public List<PwrOfAttorneyDto> getPwrOfAttorneyDtoList()
        {
            var pwrOfAttorneyDtoListList = new List<PwrOfAttorneyDto>();
            PwrOfAttorneyDto pwrOfAttorneyDto = null;
            foreach (var pwrOfAttorneyModel in PwrOfAttorneyList)
            {
                pwrOfAttorneyDto = new PwrOfAttorneyDto();
                pwrOfAttorneyDto.AttroneyName = pwrOfAttorneyModel.AttorneyName;
                // When isEmptyTrim() reports the phone as empty, a single space is stored;
                // otherwise hyphens are stripped, e.g. "123-456-7890" becomes "1234567890". The
                // extension on the next line follows the same rule.
                pwrOfAttorneyDto.AttroneyPhone = pwrOfAttorneyModel.AttorneyPhone.isEmptyTrim() ? " " : pwrOfAttorneyModel.AttorneyPhone.Replace("-", "");
                pwrOfAttorneyDto.AttroneyExt = pwrOfAttorneyModel.AttorneyPhoneExt.isEmptyTrim() ? " " : pwrOfAttorneyModel.AttorneyPhoneExt.Replace("-", "");
                // Narrows the int to Int16, so a sequence number outside short's range, such as
                // 40000, throws OverflowException.
                pwrOfAttorneyDto.SeqNo = Convert.ToInt16(pwrOfAttorneyModel.SeqNo);
                pwrOfAttorneyDto.AttorneyEmail = pwrOfAttorneyModel.AttorneyEmail;
                pwrOfAttorneyDtoListList.Add(pwrOfAttorneyDto);
            }
            return pwrOfAttorneyDtoListList;
        }
        /// <summary>
        /// Returns a new list and leaves PwrOfAttorneyList untouched; each DTO goes through
        /// SetPwrOfAttorney, so a null entry throws NullReferenceException.
        /// </summary>
        public List<PwrOfAttorneyModel> SetPwrOfAttorneyList(List<PwrOfAttorneyDto> PwrOfAttorneyDtoList)
        {
            List<PwrOfAttorneyModel> pwrOfAttorneyList = new List<PwrOfAttorneyModel>();
            foreach (PwrOfAttorneyDto pwrOfAttorneyDto in PwrOfAttorneyDtoList)
            {
                pwrOfAttorneyList.Add(SetPwrOfAttorney(pwrOfAttorneyDto));
            }
            return pwrOfAttorneyList;
        }
        /// <summary>
        /// Performs the same copy as the PwrOfAttorneyModel constructor that takes a DTO, without
        /// reformatting, so phones saved through getPwrOfAttorneyDtoList come back without hyphens
        /// and blank ones as a single space.
        /// </summary>
        public PwrOfAttorneyModel SetPwrOfAttorney(PwrOfAttorneyDto pwrOfAttorneyDto)
        {
            PwrOfAttorneyModel pwrOfAttorneyModel = new PwrOfAttorneyModel();
            pwrOfAttorneyModel.SeqNo = pwrOfAttorneyDto.SeqNo;
            pwrOfAttorneyModel.AttorneyName = pwrOfAttorneyDto.AttroneyName;
            pwrOfAttorneyModel.AttorneyPhone = pwrOfAttorneyDto.AttroneyPhone;
            pwrOfAttorneyModel.AttorneyPhoneExt = pwrOfAttorneyDto.AttroneyExt;
            pwrOfAttorneyModel.AttorneyEmail = pwrOfAttorneyDto.AttorneyEmail;
            return pwrOfAttorneyModel;
        }
    }
}
