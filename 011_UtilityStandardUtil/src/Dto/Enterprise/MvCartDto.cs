namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A payment cart (MV_CART).</summary>
    public class MvCartDto
    {
        public int CartId { get; set; }
        public int PayerCan { get; set; }
    }
}
