namespace PermitGenUtil.Util.SpecConditionConstants
{
    /// <summary>A rule set whose codes apply when its conditions hold.</summary>
    public class XMLGenericBussinessRuleVO : XmlValBase
    {
    }
}
