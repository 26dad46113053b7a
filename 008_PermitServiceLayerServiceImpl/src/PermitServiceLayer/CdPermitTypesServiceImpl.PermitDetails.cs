/*
 * Asks the DAO for the version in force on DateTime.Today, the local machine date with no time
 * part.
 */
using System;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class CdPermitTypesServiceImpl
    {
        public CdPermitTypesDto getCdPermitTypesDtoCompleteStatusInCurrentDate(string baseJuris, string permitCd)
        {
            return odowDaoFactory.getCdPermitTypesDao().getCdPermitTypesDtoInForce(baseJuris, permitCd, DateTime.Today);
        }
    }
}
