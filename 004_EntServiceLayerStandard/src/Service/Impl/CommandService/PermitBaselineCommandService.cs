/*
 * Exports every permit row with status A as a single XML baseline file and reports how many were
 * written. One SQL query run through DaoBase.Query fills the private Permit shape, and an XElement
 * tree built from those rows is saved under the configured output path. A summary line then goes
 * to both string builders and to the batch's detail log.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml.Linq;
using EntDataLayer.Standard.Dao;
using EntServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>The Permit CVIEW baseline: the active permits, as one XML file for CVIEW (SAFER).</summary>
    public class PermitBaselineCommandService : DaoBase, IPermitBaselineCommandService
    {
        private readonly IUtilSettings _iUtilSettings;
        private readonly OnlineBatchProcessDao _onlineBatchProcessDao;

        /// <summary>
        /// Holds one selected row; ExpiryDate is taken from the coalesced expiry column, not from
        /// any single one.
        /// </summary>
        private class Permit
        {
            public int AccountNbr { get; set; }
            public string PermitNbr { get; set; }
            public string PermitCd { get; set; }
            public DateTime PermitEffDt { get; set; }
            public DateTime PermitExpDt { get; set; }
        }

        public PermitBaselineCommandService(IUtilSettings iUtilSettings, OnlineBatchProcessDao onlineBatchProcessDao)
        {
            _iUtilSettings = iUtilSettings;
            _onlineBatchProcessDao = onlineBatchProcessDao;
        }

        /// <summary>Writes OutPutPath/PermitCviewBaseline/ENT/(XmlFileFolderName)/(operation code)_(time).xml.</summary>
        public int executePermitCVIEWBaseLine(string operationCode, StringBuilder cview, StringBuilder completed, OnlineBatchProcessDto batch, SessionContext context, string fleetType)
        {
            // Expiry uses PERMIT_EXP_DT3 when it is not null, else PERMIT_EXP_DT2, else
            // PERMIT_EXP_DT; rows come back ordered by account and then by permit number.
            var permits = Query<Permit>("SELECT ACCOUNT_NBR, PERMIT_NBR, PERMIT_CD, PERMIT_EFF_DT, COALESCE(PERMIT_EXP_DT3, PERMIT_EXP_DT2, PERMIT_EXP_DT) AS PERMIT_EXP_DT " +
                "FROM coo.MCS_PERMIT_ODOW WHERE PERMIT_STATUS = 'A' ORDER BY ACCOUNT_NBR, PERMIT_NBR");
            XElement baseline = new XElement("PermitBaseline", new XAttribute("operation", operationCode), new XAttribute("fleetType", fleetType));
            // Dates are written as yyyy-MM-dd with the invariant culture, so the output does not
            // depend on the server's regional settings; with no rows the file still holds the root
            // element and its two attributes.
            foreach (Permit permit in permits)
                baseline.Add(new XElement("Permit", new XElement("AccountNumber", permit.AccountNbr), new XElement("PermitNumber", permit.PermitNbr),
                    new XElement("PermitType", permit.PermitCd), new XElement("EffectiveDate", permit.PermitEffDt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                    new XElement("ExpiryDate", permit.PermitExpDt.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture))));
            string folder = Path.Combine(_iUtilSettings.OutPutPath, "PermitCviewBaseline", "ENT", Constants.UtilSettings.XmlFileFolderName);
            Directory.CreateDirectory(folder);
            // The operation code plus a millisecond timestamp names the file, so two runs with the
            // same code produce two separate files.
            string file = Path.Combine(folder, operationCode + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml");
            baseline.Save(file);
            string message = permits.Count + " permits written to " + file;
            cview.AppendLine(message);
            completed.AppendLine(message);
            // The same text, e.g. "250 permits written to " and the path, goes to cview, completed
            // and the batch detail; the method returns NoError whenever nothing throws.
            _onlineBatchProcessDao.insertDetail(batch.BatchId, message);
            return Constants.ReturnCode.NoError;
        }
    }
}
