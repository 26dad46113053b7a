namespace GenUtil.Util
{
    /// <summary>
    /// A 10-digit phone or fax number (its parts from Utility.Standard's PhoneFaxForm).
    /// </summary>
    public partial class PhoneFaxForm : Utility.Standard.Util.PhoneFaxForm
    {
        private readonly string number;

        public PhoneFaxForm(string number) : base(number)
        {
            this.number = number == null ? "" : number.Trim();
        }
    }
}
