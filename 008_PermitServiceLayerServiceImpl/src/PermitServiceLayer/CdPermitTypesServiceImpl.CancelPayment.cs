/*
 * Forwards to the permit types DAO for the types in force on the given date; the date is used
 * exactly as passed.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class CdPermitTypesServiceImpl
    {
        public List<CdPermitTypesDto> getPermitTypesDtoList(string baseJuris, DateTime date)
        {
            return odowDaoFactory.getCdPermitTypesDao().getPermitTypesDtoList(baseJuris, date);
        }
    }
}
