/*
 * Rebuilds a VCE's axle weights. It finds the supplement by VCE number, follows its LdUid to the
 * load-dimension record and that record's AxleUid to the axles. It then overwrites each axle's
 * requested weight from the load column the weight type picks.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsPermitAxleWgtServiceImpl
    {
        public List<PermitAxleWgtDtoVo> getExistingWeightDetails(string vceNbr, string weightType, ODSupplementDto supplementDto, bool isGrossWeight)
        {
            ODSupplementDto vce = odowDaoFactory.getODSupplementDao().getSupplementDtoByVCENbr(vceNbr);
            // An LdUid of 0 means no record, so the lookup is skipped and the result ends up null.
            McsPermitOdowLoadDimDto load = vce == null || vce.LdUid == 0 ? null : odowDaoFactory.getODLoadDimensionDao().fetchLoadDimensionRecord(vce.LdUid);
            List<PermitAxleWgtDtoVo> axles = load == null ? new List<PermitAxleWgtDtoVo>() : getMcsPermitAxleWgtDtos(load.AxleUid);
            // Having no axles gives null rather than an empty list, so callers must check for
            // null.
            if (axles.Count == 0)
            {
                return null;
            }
            foreach (PermitAxleWgtDtoVo axle in axles)
            {
                // Any weightType other than "R" or "E", including null, uses the normal load.
                decimal weight = weightType == "R" ? axle.ReducedLoad : weightType == "E" ? axle.ExceptionalLoad : axle.NormalLoad;
                // A zero or negative load leaves ReqWgtPerAxle as it was read. A positive load is
                // truncated by the cast; for example, 9100.7 becomes 9100.
                if (weight > 0)
                {
                    axle.ReqWgtPerAxle = (int)weight;
                }
            }
            return axles;
        }
    }
}
