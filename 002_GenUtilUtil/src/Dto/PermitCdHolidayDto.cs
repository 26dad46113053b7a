using System;

namespace GenUtil.Dto
{
    /// <summary>
    /// A holiday of a jurisdiction (coo.CD_HOLIDAY).
    /// </summary>
    public class PermitCdHolidayDto
    {
        public string Jur { get; set; }
        public DateTime HolidayDt { get; set; }
        public string HolidayDesc { get; set; }
    }
}
