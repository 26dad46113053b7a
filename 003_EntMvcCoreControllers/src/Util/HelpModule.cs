namespace EntMvc.Core.Util
{
    /// <summary>The onclick of each screen's Help button: opens the screen's help page (wwwroot/help) in a new window.</summary>
    public static class HelpModule
    {
        public const string Bond = "window.open('/help/Bond.html'); return false";
    }
}
