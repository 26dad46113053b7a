namespace ExcelUtility.Excel
{
    /// <summary>How the workbook shows dates: with the time of day, or the date alone.</summary>
    public class DateFormatter
    {
        public DateFormatter(bool withTime)
        {
            Format = withTime ? "yyyy-mm-dd hh:mm:ss" : "yyyy-mm-dd";
        }

        /// <summary>The Excel number format of dates.</summary>
        public string Format { get; }
    }
}
