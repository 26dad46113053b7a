using System;

namespace GenUtil.Dto.OO
{
    /// <summary>
    /// A fee of a permit type's definition (coo.CD_PERMIT_DEF_FEE): FeeOperation F fixed (AdminFee)
    /// or D dynamic (FeeCalLogic, an expression), in force from DefFeeEffDt to DefFeeExpDt.
    /// As the OD fee engine (Billing) reads it: FunctionCd the function it is charged for (NewPermit,
    /// RWC, CPR, …), null for all; FeeBasis P per permit, L per load, K per km of route, W per kg of
    /// weight, X per fax; FeeAmt the amount per unit; WeightClass HTA, STD, SPC or ENH when the row is
    /// charged only for that weight class.
    /// </summary>
    public class PermitDefFeeDto
    {
        public string BaseJur { get; set; }
        public string PermitCd { get; set; }
        public int PermitSeqNbr { get; set; }
        public string FeeType { get; set; }
        public string FeeOperation { get; set; }
        public string FeeCategory { get; set; }
        public decimal AdminFee { get; set; }
        public string FeeCalLogic { get; set; }
        public DateTime DefFeeEffDt { get; set; }
        public DateTime DefFeeExpDt { get; set; }
        public string FunctionCd { get; set; }
        public string FeeBasis { get; set; }
        public decimal FeeAmt { get; set; }
        public string WeightClass { get; set; }

        public string getFeeType() { return FeeType; }
        public decimal getAdminFee() { return AdminFee; }
        public string getFeeCalLogic() { return FeeCalLogic ?? ""; }
        public DateTime getDefFeeEffDt() { return DefFeeEffDt; }
        public DateTime getDefFeeExpDt() { return DefFeeExpDt; }
    }
}
