namespace GenUtil.Util
{
    public partial class PhoneFaxForm
    {
        /// <summary>The number as shown on confirmation pages, e.g. "(905) 555-0101".</summary>
        public string formatForConfirm()
        {
            return number.Length == 10 ? "(" + number.Substring(0, 3) + ") " + number.Substring(3, 3) + "-" + number.Substring(6) : number;
        }
    }
}
