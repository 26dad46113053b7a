using System;
using System.Collections.Generic;
using System.Linq;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;

namespace WebApp.UserControl
{
    /// <summary>
    /// The documents of the application: those its permit type requires for the transaction, each
    /// outstanding (O) or collected (C, with the collected document's reference number). The rows
    /// are kept in view state; the scan button is offered to internal users while the grid is enabled.
    /// </summary>
    public partial class UCDocumentCollection : System.Web.UI.UserControl
    {
        private const string MODULE = "Billing";

        private List<McsPermitDefDocDtoVo> Rows
        {
            get { return (List<McsPermitDefDocDtoVo>)ViewState["Rows"] ?? new List<McsPermitDefDocDtoVo>(); }
            set { ViewState["Rows"] = value; }
        }

        /// <summary>Lists the documents already collected for the session's supplement.</summary>
        public void fill()
        {
            SessionContext context = UtilSettings.SessionContext;
            fill(odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, MODULE).Select(link => new McsPermitDefDocDtoVo
            {
                DocName = link.DocType,
                Status = "C",
                DocumentRefNo = odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(link.DocNbr).DocRefNbr
            }).ToList());
        }

        public void fill(List<McsPermitDefDocDtoVo> rows)
        {
            Rows = rows;
            gvDocumentCollection.DataSource = rows;
            gvDocumentCollection.DataBind();
        }

        /// <summary>Lists the documents the supplement's permit type requires for its transaction, all outstanding.</summary>
        public void fillDefault(ODSupplementDto supplement)
        {
            fill(odowServiceLocator.getMcsPermitDefDocService().getMcsPermitDefDocDtoMax(ODOWSettings.BaseJuris, supplement.PermitCode,
                supplement.PermitDefSeqNbr, supplement.SuppTypeInd).Select(doc => new McsPermitDefDocDtoVo
            {
                PermitDefSeqNbr = doc.PermitDefSeqNbr,
                DocName = doc.DocName,
                DocDesc = doc.DocDesc,
                DocumentTypeCode = doc.DocumentClassCode,
                Status = "O"
            }).ToList());
        }

        public List<McsPermitDefDocDtoVo> GetRowsFromDocumentGrid()
        {
            return Rows;
        }

        /// <summary>The collected documents: "name - description" to their reference numbers.</summary>
        public Dictionary<string, string> getDocDic()
        {
            return Rows.Where(row => row.Status == "C").ToDictionary(row => row.DocName + " - " + row.DocDesc, row => row.DocumentRefNo.ToString());
        }

        public void EnableDisableScan(bool enable)
        {
            btnScan.Enabled = enable;
        }

        public void setEnable(bool enable)
        {
            gvDocumentCollection.Enabled = enable;
            EnableDisableScan(enable);
        }

        /// <summary>External users do not scan: the documents are only listed.</summary>
        public void doForExternalUser()
        {
            btnScan.Visible = false;
        }

        public void doForExternalUser(SessionContext context)
        {
            btnScan.Visible = context.IsInternal;
        }

        /// <summary>Scanning is offered while the control has outstanding documents.</summary>
        public void changeScanOptions(UCDocumentCollection documents)
        {
            documents.btnScan.Enabled = documents.Rows.Exists(row => row.Status == "O");
        }

        /// <summary>Marks the documents collected in the session (by name) collected, with their reference numbers.</summary>
        public void loadScanDocuments()
        {
            Dictionary<string, string> collected = UtilSettings.SessionContext.getDocumentNameArray();
            List<McsPermitDefDocDtoVo> rows = Rows;
            foreach (McsPermitDefDocDtoVo row in rows.Where(row => collected.ContainsKey(row.DocName)))
            {
                row.Status = "C";
                row.DocumentRefNo = Convert.ToInt32(collected[row.DocName]);
            }
            fill(rows);
        }
    }
}
