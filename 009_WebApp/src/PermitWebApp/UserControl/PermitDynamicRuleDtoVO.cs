namespace PermitWebApp.UserControl
{
    /// <summary>
    /// The dynamic code of a permit edit: the body of a method returning true when the edit applies.
    /// </summary>
    public class PermitDynamicRuleDtoVO
    {
        public string DynamicCode { get; set; }
    }
}
