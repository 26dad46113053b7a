namespace PermitServiceLayer.Util
{
    /// <summary>
    /// A click on a tab of the transaction tab menu; commandName names the tab.
    /// </summary>
    public delegate void TabClickDelegate(object linkButton, string commandName);
}
