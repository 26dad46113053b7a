/*
 * Decides whether an application must go to the issuer. It reads the supplement's load-dimension
 * record and loads that chart's rows in the user's language through GetPermitLoadChartValDtoVos.
 * If any row is special-permit weight only, it sets the workflow flag and adds a bilingual reason.
 */
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using GenUtil.dto;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class McsPermitLoadChartServiceImpl
    {
        public void CheckLoadFordwordToIssuer(SessionContext context, ODSupplementDto supplement, WorkflowParamVo workflowParamVo, List<McsWorkQueueReasonsDto> reasons)
        {
            // An LdUid of 0, or a missing record, returns at once and leaves the flag and reasons
            // untouched.
            McsPermitOdowLoadDimDto load = supplement.LdUid == 0 ? null : odowDaoFactory.getODLoadDimensionDao().fetchLoadDimensionRecord(supplement.LdUid);
            if (load == null)
            {
                return;
            }
            List<PermitLoadChartValDtoVo> rows = GetPermitLoadChartValDtoVos(ODOWSettings.BaseJuris, supplement.PermitCode, supplement.PermitDefSeqNbr,
                load.LoadChartUid, context.UserLanguagePref);
            // A single matching row is enough. The flag is only ever set to Yes here and never
            // cleared, so a Yes set earlier stays.
            if (rows.Exists(row => row.WeightSpcOnly == Constants.YES))
            {
                workflowParamVo.ForwardToIssuerFlag = Constants.YES;
                // The reason is appended to the caller's list in place, so calling this twice adds
                // two identical reasons.
                reasons.Add(new McsWorkQueueReasonsDto { ReasonEnText = "Special-permit weights", ReasonFrText = "Poids de permis spécial", ReasonValue = Constants.YES });
            }
        }
    }
}
