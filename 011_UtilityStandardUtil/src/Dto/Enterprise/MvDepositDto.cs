namespace Utility.Standard.Dto.Enterprise
{
    /// <summary>A bank deposit of a location (MV_DEPOSIT).</summary>
    public class MvDepositDto
    {
        public int DepId { get; set; }
        public string LocId { get; set; }
        public int DepStatSeqNbr { get; set; }
    }
}
