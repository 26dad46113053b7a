/*
 * Saves a supplement's load and dimensions in dependent order. It reads the session's supplement,
 * writes each axle group under a fresh axle uid, and writes the load rows under one chart uid
 * linked to those groups. It then inserts the record and puts the record's uid on the supplement,
 * followed by the special-field values and the new comments. It also checks a VCE's total weight
 * against the HTA weight setting.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GenDataLayer.Dao;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODLoadDimensionServiceImpl
    {
        public void insertLoadDimensionNew(SessionContext context, McsPermitOdowLoadDimDto loadDimDto, ODPermitDto permitDto, string ipAddress,
            List<CommentDtoVO> comments, List<PermitLoadChartValDtoVo> loadRows, List<List<PermitAxleWgtDtoVo>> axleGroups,
            List<McsPermitSpecialFieldValueDto> specialFieldValues, bool bridgeFormula, bool hasReducedLoads, bool hasExceptionalLoads,
            bool isBatch, string transLogProgram)
        {
            ODLoadDimensionDao dao = odowDaoFactory.getODLoadDimensionDao();
            // The context's key goes in the DAO's order, with the supplement sequence and number
            // before the month.
            ODSupplementDto supplement = odowDaoFactory.getODSupplementDao().getSupplement(context.PermitAccountNo, context.PermitCd,
                context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);
            List<int> axleUids = new List<int>();
            foreach (List<PermitAxleWgtDtoVo> axles in axleGroups)
            {
                // Each group gets its own new uid, and its axles are numbered from 1 in list
                // order.
                int axleUid = dao.nextAxleUid();
                for (int i = 0; i < axles.Count; i++)
                {
                    dao.insertAxleWgt(axleUid, i + 1, axles[i]);
                }
                axleUids.Add(axleUid);
            }
            // A chart uid is allocated only when there are rows; otherwise 0 is stored on the
            // record.
            int loadChartUid = loadRows.Count > 0 ? dao.nextLoadChartUid() : 0;
            List<PermitLoadChartValDtoVo> specialWeightRows = loadRows.Where(row => row.WeightSpcOnly == Constants.YES).ToList();
            foreach (PermitLoadChartValDtoVo row in loadRows)
            {
                // A chart's special-weight rows carry the axle groups in order; the single load the first group.
                int index = specialWeightRows.Count > 0 ? specialWeightRows.IndexOf(row) : 0;
                // Suppose the rows are [A standard, B special, C special] and the axle uids are
                // [10, 20]. Row A is not a special row, so IndexOf gives -1 and A gets axle uid 0;
                // B gets 10 and C gets 20. With no special rows, every row gets index 0 and so the
                // first group. An index past the last group gives 0.
                int axleUid = index >= 0 && index < axleUids.Count ? axleUids[index] : 0;
                dao.insertLoadChartVal(ODOWSettings.BaseJuris, context.PermitCd, context.PermitSeqNbr, loadChartUid, axleUid, row);
            }
            loadDimDto.LoadChartUid = loadChartUid;
            // The record points at the chart and at the first axle group only; the other groups
            // are reached through the chart rows.
            loadDimDto.AxleUid = axleUids.Count > 0 ? axleUids[0] : 0;
            loadDimDto.BridgeFormulaF = bridgeFormula ? Constants.YES : Constants.NO;
            loadDimDto.ReducedLoadF = hasReducedLoads ? Constants.YES : Constants.NO;
            loadDimDto.ExceptionalLoadF = hasExceptionalLoads ? Constants.YES : Constants.NO;
            // The insert returns the new record uid, which is put on the supplement. The
            // supplement update must follow the insert, or the supplement would keep its old
            // LdUid.
            supplement.LdUid = dao.insertLoadDimension(loadDimDto);
            odowDaoFactory.getODSupplementDao().updateSupplement(supplement);
            // The special-field values are keyed by the supplement read above, not by permitDto.
            odowDaoFactory.getPermitSpecialFieldDao().savePermitSpecialFieldValues(supplement.AccountNbr, supplement.PermitCode, supplement.PermitYear,
                supplement.PermitMm, supplement.SupplimentSeqNbr, supplement.SuppNbr, specialFieldValues);
            // Only comments with CommentNbr 0 are inserted; comments that already have a number
            // are skipped.
            foreach (CommentDtoVO comment in comments.FindAll(c => c.CommentNbr == 0))
            {
                GenDaoFactory.getCommentDao().insertComment(supplement.AccountNbr, supplement.PermitCode, supplement.PermitYear, supplement.PermitMm,
                    supplement.SupplimentSeqNbr, supplement.SuppNbr, supplement.PermitNbr, comment);
            }
        }

        public void validateWeightVCE(int totalWeight, AppErrors appErrors, string label, string grossWeightHtaF)
        {
            int htaWeight;
            // The check runs only when the flag is Yes and the HTA_WEIGHT setting parses as an
            // integer; otherwise no error is added. A weight equal to the HTA weight passes. For
            // example, with an HTA weight of 50000, a total of 50001 adds GEN4341 with "50001" and
            // "50000".
            if (grossWeightHtaF == Constants.YES && int.TryParse(ODOWSettings.HTA_WEIGHT, out htaWeight) && totalWeight > htaWeight)
            {
                appErrors.addAppError(IrpSettings.ApplicationMessages("GEN4341", totalWeight.ToString(), htaWeight.ToString()));
            }
        }
    }
}
