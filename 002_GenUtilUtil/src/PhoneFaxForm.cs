namespace GenUtil.Util
{
    /// <summary>
    /// A 10-digit phone or fax number (area code, exchange, line).
    /// </summary>
    public partial class PhoneFaxForm
    {
        private readonly string number;

        public PhoneFaxForm(string number)
        {
            this.number = number == null ? "" : number.Trim();
        }
    }
}
