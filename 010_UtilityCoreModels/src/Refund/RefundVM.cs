/*
 * Drives a refund search and review screen: the criteria fields (account, invoice, case number,
 * amounts, dates, application type and status), the dropdown sources for them and for reason
 * codes, flags that switch the grid on, a current page number, and the grid rows as
 * RefundGridRowVM. Criteria are nullable or kept as strings, so an empty field binds cleanly,
 * while grid rows use plain int and decimal values. It holds no logic: controllers fill the lists
 * and read back the posted values.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Core.Util;

namespace Utility.Core.Models.Refund
{
    public class RefundVM : BaseViewModel
    {

        /// <summary>
        /// Nullable int, so a blank account box binds to null instead of causing a binding error.
        /// </summary>
        [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.AccountNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? AccountNo { get; set; }

        /// <summary>
        /// The grid row keeps the invoice number as a string, while this criterion is a nullable
        /// int.
        /// </summary>
        [Display(Name = "lblInvoiceNo", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.InvoiceNo)]
        [cRange(cRangeAttribute.RangeType.AccountNo)]
        public int? InvoiceNbr { get; set; }

        /// <summary>
        /// Amounts are strings here, so any parsing into a number happens wherever they are used;
        /// the grid rows hold them as decimals instead.
        /// </summary>
        [Display(Name = "lblRefundAmountCad", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        public string RefundAmountCad { get; set; }
        [Display(Name = "lblRefundAmtUsd", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.DecimalNumbers)]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Amount)]
        public string RefundAmount { get; set; }
        /// <summary>
        /// Dates are text rather than DateTime, with the same mask, length, format and range
        /// attributes on each of the three date fields.
        /// </summary>
        [Display(Name = "lblStatusFromDate", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StatusFromDate { get; set; }
        [Display(Name = "lblStatusToDate", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        public string StatusToDate { get; set; }
        /// <summary>
        /// Differs from the two status dates only by cIsCurrentOrPastDateValidator.
        /// </summary>
        [Display(Name = "lblDate", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextBoxMaxlength(cTextBoxMaxlengthAttribute.MaxLengthType.Date)]
        [cTextBoxMask(cTextBoxMaskAttribute.PatternType.Date)]
        [cTextBoxMaskLengthValidator]
        [cIsDateInFormatValidator]
        [cRange(cRangeAttribute.RangeType.Date)]
        [cIsCurrentOrPastDateValidator]
        public string Date { get; set; }
        [Display(Name = "lblApplicationType", ResourceType = typeof(Standard.Resources.AppResources))]
        public string ApplicationType { get; set; }
        /// <summary>
        /// Dropdown items for ApplicationType, which holds the selected value as a string;
        /// RefundStatusList pairs with RefundStatus in the same way.
        /// </summary>
        public List<SelectListItem> ApplicationTypeList { get; set; }
        [Display(Name = "lblRefundStatus", ResourceType = typeof(Standard.Resources.AppResources))]
        public string RefundStatus { get; set; }
        public List<SelectListItem> RefundStatusList { get; set; }
        public bool DisplayGrid { get; set; }
        public bool DisplayGridRecord { get; set; }
        /// <summary>
        /// These lists have no matching selected-value field on this class; RefundGridRowVM carries
        /// ReasonCode, DeniedReasonCode and RefundStatus strings of its own.
        /// </summary>
        public List<SelectListItem> RefundReasonCodeList { get; set; }
        public List<SelectListItem> DeniedReasonCodeList { get; set; }
        public List<SelectListItem> GridRefundStatusList { get; set; }

        public List<RefundGridRowVM> RefundGridRows { get; set; }

        /// <summary>
        /// Defaults to 0 when not posted; no attribute limits its range.
        /// </summary>
        public int CurrentPage { get; set; }
        
        /// <summary>
        /// A 7-digit case number, at most 9999999, fits easily in int.
        /// </summary>
        [Display(Name = "lblCaseNbr", ResourceType = typeof(Standard.Resources.AppResources))]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(7)]
        public int? CaseNbr { get; set; }


        #region "RefundGridRowVM inner class"
        /// <summary>
        /// One grid line. Unlike the criteria above, its numbers are non-nullable and its amounts
        /// are decimal, while every date or timestamp is held as a string.
        /// </summary>
        public class RefundGridRowVM
        {
           
            [Display(Name = "lblCartId", ResourceType = typeof(Standard.Resources.AppResources))]
            public int CartID { get; set; }
            [Display(Name = "lblCaseNbr", ResourceType = typeof(Standard.Resources.AppResources))]
            public int CaseNbr { get; set; }
            [Display(Name = "lblAccountNo", ResourceType = typeof(Standard.Resources.AppResources))]
            public int AccountNo { get; set; }
            [Display(Name = "lblTransDesc", ResourceType = typeof(Standard.Resources.AppResources))]
            public string TransactionDescription { get; set; }
            [Display(Name = "lblRefundAmountCad", ResourceType = typeof(Standard.Resources.AppResources))]
            public decimal RefundAmountCad { get; set; }
            [Display(Name = "lblRefundAmountUsd", ResourceType = typeof(Standard.Resources.AppResources))]
            public decimal RefundAmountUsd { get; set; }
            [Display(Name = "lblRefundStatus", ResourceType = typeof(Standard.Resources.AppResources))]
            public string RefundStatus { get; set; }
            
            [Display(Name = "lblInvoiceNo", ResourceType = typeof(Standard.Resources.AppResources))]
            public string InvoiceNbr { get; set; }
            [Display(Name = "lblTransactionType", ResourceType = typeof(Standard.Resources.AppResources))]
            public string TransactionType { get; set; }
            [Display(Name = "lblCurrentStatus", ResourceType = typeof(Standard.Resources.AppResources))]
            public string CurrentStatus { get; set; }
            [Display(Name = "lblRemittedDate", ResourceType = typeof(Standard.Resources.AppResources))]
            public string RemittedDate { get; set; }
            [Display(Name = "lblReasonCode", ResourceType = typeof(Standard.Resources.AppResources))]
            public string ReasonCode { get; set; }
            [Display(Name = "lblDenReasonCode", ResourceType = typeof(Standard.Resources.AppResources))]
            public string DeniedReasonCode { get; set; }
           
            [Display(Name = "lblStatusDt", ResourceType = typeof(Standard.Resources.AppResources))]
            public string StatusDate { get; set; }
            [Display(Name = "lblApprovedUserId", ResourceType = typeof(Standard.Resources.AppResources))]
            public string ApprovedUserID { get; set; }
            [Display(Name = "lblCreatedTimeStamp", ResourceType = typeof(Standard.Resources.AppResources))]
            public string CreatedTimeStamp { get; set; }
            /// <summary>
            /// The fields from here on have no Display attribute, so a label built from metadata
            /// falls back to the property name.
            /// </summary>
            public int FinancialTrans { get; set; }
            public string RefundType { get; set; }
            /// <summary>
            /// Nullable bool, so it can be true, false or unset.
            /// </summary>
            public bool? ApplyAdminFeeFlag { get; set; }
            public bool Duplicate { get; set; }
            public int RefundTransNo { get; set; }
            public int Index { get; set; }
        }

        #endregion



    }
}
