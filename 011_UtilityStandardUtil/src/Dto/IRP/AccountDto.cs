namespace Utility.Standard.Dto.IRP
{
    /// <summary>A customer's IRP account (dbo.IRP_ACCOUNT).</summary>
    public class AccountDto
    {
        public int AccountNbr { get; set; }
        public string AcStatusInd { get; set; }
    }
}
