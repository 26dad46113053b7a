namespace GenUtil.Util
{
    public partial class PhoneFaxForm
    {
        /// <summary>The area code of a 10-digit number.</summary>
        public string getFirstNum()
        {
            return number.Substring(0, 3);
        }

        /// <summary>The exchange of a 10-digit number.</summary>
        public string getSecNum()
        {
            return number.Substring(3, 3);
        }

        /// <summary>The line of a 10-digit number.</summary>
        public string getThrdNum()
        {
            return number.Substring(6, 4);
        }
    }
}
