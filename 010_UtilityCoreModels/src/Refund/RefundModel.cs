/*
 * Holds refund search criteria, dropdown sources for application type, refund status and reason
 * codes, grid display flags, and a list of UpdateRefundDto records; it has no logic of its own.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
namespace Utility.Core.Models.Refund
{
    public class RefundModel : BaseViewModel
    {
        /// <summary>
        /// Display names here are literal text with no resource lookup. A 9-digit value, at most
        /// 999999999, always fits in int, whose maximum is 2147483647.
        /// </summary>
        [Display(Name = "Account No.")]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? AccountNo { get; set; }
        [Display(Name = "Invoice No.")]
        [cTextboxFilter(cTextboxFilterAttribute.FilterType.Numbers)]
        [cTextBoxMaxlength(9)]
        public int? InvoiceNbr { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date is DateTime.MinValue rather than null; DataType.Date
        /// marks it as a date without a time for rendering.
        /// </summary>
        [Display(Name = "Date")]
        [DataType(DataType.Date)]
        public DateTime Date { get; set; }
        public string applicationType { get; set; }
        public List<SelectListItem> appTypeDDl { get; set; }
        public string refundStatus { get; set; }
        public List<SelectListItem> refundStatusDDl { get; set; }
        public bool shouldGridDisplay { get; set; }

        public bool shouldVehicleGridDisplay { get; set; }

        public List<SelectListItem> reasonCodeDDl { get; set; }
        public List<SelectListItem> denReasoncodeDDL { get; set; }


        public List<UpdateRefundDto> UpdateRefundDtos { get; set; }
    }
}
