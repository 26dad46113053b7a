// Stands in for AjaxControlToolkit.ToolkitScriptManager (AjaxControlToolkit 7.x): the toolkit's
// script manager, which combined the toolkit's scripts. Here it is the framework's ScriptManager.
using System.Web.UI;

namespace AjaxControlToolkit
{
    public class ToolkitScriptManager : ScriptManager
    {
    }
}
