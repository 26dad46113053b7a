namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A fee row of a permit type version's definition (coo.CD_PERMIT_DEF_FEE). FunctionCd: the
    /// function it is charged for (NewPermit, RWC, CPR, …), null for all. FeeBasis: P per permit,
    /// L per load, K per km of route, W per kg of weight, X per fax; FeeAmt is the amount per unit.
    /// WeightClass: HTA, STD, SPC or ENH when the row is charged only for that weight class.
    /// </summary>
    public class PermitDefFeeDto
    {
        public string FeeType { get; set; }
        public string FunctionCd { get; set; }
        public string FeeBasis { get; set; }
        public decimal FeeAmt { get; set; }
        public string WeightClass { get; set; }
    }
}
