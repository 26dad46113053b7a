using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface WebProcessingDao
    {
        /// <summary>The supplement's web-processing row; a new one (not yet written) when there is none.</summary>
        PermitWebProcessDto getMcsPermitWebProcessDto(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        /// <summary>Writes the row (adds it when WebProcessId is 0) for the supplement.</summary>
        void saveMcsPermitWebProcessDto(PermitWebProcessDto dto, int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);
    }
}
