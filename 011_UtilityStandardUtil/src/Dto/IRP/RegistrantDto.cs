namespace Utility.Standard.Dto.IRP
{
    /// <summary>The registrant of a fleet vehicle.</summary>
    public class RegistrantDto
    {
        public string OwnerName { get; set; }
        public string UnitNo { get; set; }
        public string PlateNbr { get; set; }
    }
}
