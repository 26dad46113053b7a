namespace PermitServiceLayer.Service
{
    public partial interface ODSupplementService
    {
        /// <summary>Whether an annual permit (category Annual) has the permit number.</summary>
        bool checkExistingAnnualPermitNbr(string permitNbr);
    }
}
