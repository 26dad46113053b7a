using System;
using System.Collections.Generic;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Service.IQuery
{
    /// <summary>The business days of the locations.</summary>
    public interface IBusinessDayQueryService
    {
        /// <summary>The location's business day of busDt in one of the statuses (O, P, C); without a date (MinValue), its days in them, latest first.</summary>
        List<MvBusinessDayDto> fetchBusinessDay(string locId, DateTime busDt, params string[] statuses);
    }
}
