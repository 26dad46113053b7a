using GenUtil.Dto.OO;

namespace PermitDataLayer.Dao
{
    public partial interface ODSupplementDao
    {
        ODSupplementDto getSupplement(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short supNbr, short permitMm);

        ODSupplementDto getPermitDtoByPermitNbr(string permitNbr);

        /// <summary>The next permit sequence number of the account's permits of the code in the month.</summary>
        int getNextSeqNbr(int accountNbr, string permitCd, short permitCcyy, short permitMm);

        int getNextApplicationNbr();

        void insertSupplement(ODSupplementDto supplementDto);

        void updateSupplement(ODSupplementDto supplementDto);
    }
}
