/*
 * Menu lookups passed to the permit types DAO: by date and role for what may be applied for, and
 * by jurisdiction for each type's latest version.
 */
using System;
using System.Collections.Generic;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class CdPermitTypesServiceImpl : CdPermitTypesService
    {
        public List<CdPermitTypesDto> getDynamicPermitMenuList(DateTime date, string role)
        {
            return odowDaoFactory.getCdPermitTypesDao().getDynamicPermitMenuList(date, role);
        }

        public List<CdPermitTypesDto> getPermitTypesMenuList(string baseJuris)
        {
            return odowDaoFactory.getCdPermitTypesDao().getPermitTypesMenuList(baseJuris);
        }
    }
}
