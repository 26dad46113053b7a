namespace GenUtil.Dto.Enterprise
{
    /// <summary>
    /// The business of an Enterprise client (dbo.MCS_BUS_CLIENT), the Enterprise side's business client
    /// with the getters the permit pages call; its numbers and e-mail "" when none.
    /// </summary>
    public class EntBussClientDto : Utility.Standard.Dto.Enterprise.BusinessClientDto
    {
        public string getContactName()
        {
            return contactName;
        }

        public string getEmailId()
        {
            return emailId;
        }

        public string getBusPhone()
        {
            return busPhone;
        }

        public string getBusFax()
        {
            return busFax;
        }
    }
}
