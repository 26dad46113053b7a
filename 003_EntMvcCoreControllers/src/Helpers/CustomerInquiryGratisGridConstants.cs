namespace EntMvc.Core.Helpers
{
    /// <summary>The grid of the GRATIS/CVIEW pre-filled customer search.</summary>
    public static class CustomerInquiryGratisGridConstants
    {
        public const string GRID_CUSTINQGRID = "CustInqGrid";
    }
}
