using GenUtil.Util;

namespace PermitServiceLayer.Util.framework
{
    /// <summary>
    /// Base of the permit pages that open in a pop-up window for the signed-in user.
    /// </summary>
    public class PermitMcsPageForPopUps : McsPage
    {
    }
}
