/*
 * Holds one fee line of a supplement, keyed like the supplement itself. Its get and set methods
 * only read or assign the matching properties, so either style reaches the same value. FeeType is
 * a second name for Adm_FeeType. The string WaiverF and the bool Waiveflag are stored separately.
 */
using System;

namespace GenUtil.Dto.OO
{
    /// <summary>A fee line of a supplement (coo.MCS_PERMIT_ODOW_SUP_FEE): the fee type with its billed (admin) and computed (original) amount; WaiverF Y when waived.</summary>
    public class ODSuppFeeDto
    {
        public int AccountNbr { get; set; }
        public string PermitCode { get; set; }
        public short PermitYear { get; set; }
        /// <summary>
        /// PermitMm and IdenticalPermits have no set method, so assign those properties directly.
        /// </summary>
        public short PermitMm { get; set; }
        public int PermitSeqNbr { get; set; }
        public short SuppNbr { get; set; }
        /// <summary>
        /// Adm_FeeType is also reached through FeeType, getAdm_FeeType and setAdm_FeeType, and all
        /// of them share this one value.
        /// </summary>
        public string Adm_FeeType { get; set; }
        /// <summary>
        /// Neither amount is set from the other, so the billed and computed amounts can hold
        /// different values.
        /// </summary>
        public decimal Adm_FeeAmount { get; set; }
        public decimal Ori_FeeAmount { get; set; }
        public string GlCode { get; set; }
        public string FeeDescription { get; set; }
        public int IdenticalPermits { get; set; }
        /// <summary>
        /// Setting WaiverF does not change Waiveflag, and setWaiveFlag does not change WaiverF. Set
        /// both where both are read.
        /// </summary>
        public string WaiverF { get; set; }
        public bool Waiveflag { get; set; }

        public decimal getAdm_FeeAmount()
        {
            return Adm_FeeAmount;
        }

        public string getAdm_FeeType()
        {
            return Adm_FeeType;
        }

        public string getWaiverF()
        {
            return WaiverF;
        }

        public void setAccountNbr(int accountNbrValue)
        {
            AccountNbr = accountNbrValue;
        }

        public void setPermitCode(string permitCodeValue)
        {
            PermitCode = permitCodeValue;
        }

        public void setPermitYear(short permitYearValue)
        {
            PermitYear = permitYearValue;
        }

        public void setPermitSeqNbr(int permitSeqNbrValue)
        {
            PermitSeqNbr = permitSeqNbrValue;
        }

        public void setSuppNbr(short suppNbrValue)
        {
            SuppNbr = suppNbrValue;
        }

        public void setAdm_FeeType(string adm_FeeTypeValue)
        {
            Adm_FeeType = adm_FeeTypeValue;
        }

        public void setAdm_FeeAmount(decimal adm_FeeAmountValue)
        {
            Adm_FeeAmount = adm_FeeAmountValue;
        }

        public void setOri_FeeAmount(decimal ori_FeeAmountValue)
        {
            Ori_FeeAmount = ori_FeeAmountValue;
        }

        public void setGlCode(string glCodeValue)
        {
            GlCode = glCodeValue;
        }

        public void setFeeDescription(string feeDescriptionValue)
        {
            FeeDescription = feeDescriptionValue;
        }

        public void setWaiverF(string waiverFValue)
        {
            WaiverF = waiverFValue;
        }

        /// <summary>The fee type (the same as Adm_FeeType).</summary>
        public string FeeType
        {
            // FeeType reads Adm_FeeType, so FeeType and getAdm_FeeType always return the same
            // value.
            get { return Adm_FeeType; }
            // Writing FeeType overwrites Adm_FeeType.
            set { Adm_FeeType = value; }
        }

        public void setWaiveFlag(bool waiveflag)
        {
            Waiveflag = waiveflag;
        }
    }
}
