// Stands in for the document management service (DMS) behind the Enterprise service's
// getDmsRedirectionUrlForScanUsingWebService: the DMS queues the documents to scan and gives the
// address of its scan page. Here each document is queued under its own document number, and the
// scan page's address is the DMSUrl setting with the queue ids. Compiled into 008.
using System.Linq;
using GenUtil.Dto.vo;
using GenUtil.Util;

namespace PermitUICOutbound.Service
{
    public class DmsEnterpriseServiceStandIn : EnterpriseService
    {
        public DMSResponseVo getDmsRedirectionUrlForScanUsingWebService(DMSRequestVo request)
        {
            foreach (DocumentsVo document in request.DocumentsVos)
            {
                document.QueueId = document.DocNo;
            }
            return new DMSResponseVo
            {
                DocumentsVos = request.DocumentsVos,
                DMSRedirectionURL = request.ScanNowOrLater == "Y"
                    ? UtilSettings.DMSUrl + "?opr=scan&queueIds=" + string.Join(",", request.DocumentsVos.Select(document => document.QueueId))
                    : ""
            };
        }
    }
}
