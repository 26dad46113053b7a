/*
 * Fetches a stored permit address by uid from the address DAO. It also maps an Enterprise client
 * address onto a new permit address object without touching storage.
 */
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsPermitAddrServiceImpl
    {
        public McsPermitAddrDto getMcsPermitAddrDtoByUid(int addrUid)
        {
            return odowDaoFactory.getMcsPermitAddrDao().getMcsPermitAddrDtoByUid(addrUid);
        }

        /// <summary>Null for no address.</summary>
        public McsPermitAddrDto convertToMcsPermitAddrDto(EntClientAddressDto address)
        {
            // Eight fields are copied one to one, and every other McsPermitAddrDto field keeps its
            // default. The result is a new object, so AddrUid holds the Enterprise address uid,
            // not a stored permit address uid.
            return address == null ? null : new McsPermitAddrDto
            {
                AddrUid = address.uid, AddrTypeInd = address.addrType, AddrLine1 = address.addrlineOne, AddrLine2 = address.addrlineTwo,
                City = address.city, Jur = address.juris, Zip = address.zip, Country = address.country
            };
        }
    }
}
