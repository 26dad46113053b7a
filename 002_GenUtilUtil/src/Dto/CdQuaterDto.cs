using System;
using System.Globalization;

namespace GenUtil.Dto
{
    /// <summary>
    /// A quarter of a return year (coo.CD_QUARTER): its first and last day as MMDD.
    /// </summary>
    public class CdQuaterDto
    {
        public int ReturnYear { get; set; }
        public string QuaterNo { get; set; }
        public string BeginMonthDay { get; set; }
        public string EndMonthDay { get; set; }

        public int getReturnYear() { return ReturnYear; }
        public string getQuaterNo() { return QuaterNo; }
        public string getBeginMonthDay() { return BeginMonthDay; }
        public string getEndMonthDay() { return EndMonthDay; }

        /// <summary>
        /// The date of an MMDD in the year.
        /// </summary>
        public static DateTime getCompleteDate(string monthDay, int year)
        {
            return DateTime.ParseExact(monthDay + year.ToString("0000"), "MMddyyyy", CultureInfo.InvariantCulture);
        }
    }
}
