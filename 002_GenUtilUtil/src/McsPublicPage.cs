using System.Web.UI;

namespace GenUtil.Util
{
    /// <summary>
    /// Base of the pages that are shown without a signed-in user, such as the error page.
    /// </summary>
    public class McsPublicPage : Page
    {
    }
}
