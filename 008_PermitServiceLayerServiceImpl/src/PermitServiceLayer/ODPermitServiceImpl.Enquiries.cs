/*
 * Reads a permit's history and turns a history row back into a permit. DAO rows pass through
 * convertToPermitHistDto, and convertToPermitDto copies a row back by a JSON round trip.
 */
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto.OO;
using Newtonsoft.Json;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl
    {
        public List<ODPermitHistDto> getPermitHistDtos(int accountNbr, string permitCd, short permitCcyy, int seqNbr, short permitMm, short supNbr)
        {
            // Each row goes through convertToPermitHistDto, which sets its PermitTs to the time of
            // the call.
            return odowDaoFactory.getPermitDao().getPermitHistDtos(accountNbr, permitCd, permitCcyy, seqNbr, permitMm, supNbr)
                .Select(convertToPermitHistDto).ToList();
        }

        public ODPermitDto convertToPermitDto(ODPermitHistDto permitHistDto)
        {
            // The round trip copies the values whose property names match between the two types.
            ODPermitDto permit = JsonConvert.DeserializeObject<ODPermitDto>(JsonConvert.SerializeObject(permitHistDto));
            // The account is looked up only when the copy has no AccUID but has an account number;
            // if no account is found, AccUID stays 0.
            if (permit.AccUID == 0 && permit.AccountNbr != 0)
            {
                // The account the permit was issued to (the Billing page's previous permit).
                ODAccountDto account = odowDaoFactory.getODAccountDao().getODAccountDtoByAccountNbr(permit.AccountNbr);
                permit.AccUID = account == null ? 0 : account.AccountUID;
            }
            return permit;
        }
    }
}
