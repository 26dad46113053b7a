using GenUtil.Util.OO;

namespace PermitDataLayer.Dao
{
    public partial interface CdPermitTypesDao
    {
        /// <summary>The latest version of the permit type with its definition state; null when none.</summary>
        CdPermitTypesDto getCdPermitTypesDtoLeatest(string baseJuris, string permitCd);

        /// <summary>The highest permit code of the category (its first two letters); null when none.</summary>
        string getMaxPermitCode(string baseJuris, string permitCategory);

        /// <summary>Sets the definition state (ODOWConstants.Status) of the permit type version.</summary>
        void updateTransStatus(string baseJuris, string permitCd, int permitSeqNbr, string transStatusInd);

        /// <summary>Removes the permit type version and its definition properties while it is pending.</summary>
        void deletePendingPermitType(string baseJuris, string permitCd, int permitSeqNbr);
    }
}
