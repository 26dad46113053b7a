<%-- Host of UserControl/UCLoadDimensionDetailsView.ascx (the confirmation of the load and dimension page)
     for the HTTP tests: the supplement "key" = account|permitCd|year|month|seq|sup is confirmed with its
     saved load and dimensions, as the page's Proceed does with those entered. --%>
<%@ Page Language="C#" AutoEventWireup="true" %>
<%@ Import Namespace="System.Collections.Generic" %>
<%@ Import Namespace="GenUtil.Dto.OO" %>
<%@ Import Namespace="GenUtil.Dto.OO.Vo" %>
<%@ Import Namespace="PermitServiceLayer.Service" %>
<%@ Register Src="~/UserControl/UCLoadDimensionDetailsView.ascx" TagPrefix="uc" TagName="UCLoadDimensionDetailsView" %>
<script runat="server">
    protected void Page_Load(object sender, EventArgs e)
    {
        string[] key = Request.QueryString["key"].Split('|');
        GenUtil.Util.SessionContext context = GenUtil.Util.UtilSettings.SessionContext;
        ODSupplementDto sup = odowServiceLocator.getODSupplementService().getSupplement(int.Parse(key[0]), key[1], short.Parse(key[2]), int.Parse(key[4]), short.Parse(key[5]), short.Parse(key[3]));
        context.PermitCd = sup.PermitCode;
        context.PermitSeqNbr = sup.PermitDefSeqNbr;
        context.PermitCategory = PermitServiceLayer.Util.PermitServiceUtil.getPermitCategory(sup.PermitCode);
        context.SupplementDesc = sup.SuppTypeInd + " - " + sup.SuppTypeInd;
        context.UserLanguagePref = "E";
        McsPermitOdowLoadDimDto loadDim = odowServiceLocator.getODLoadDimensionService().fetchLoadDimensionRecord(sup.LdUid);
        List<PermitLoadChartValDtoVo> loads = odowServiceLocator.getMcsPermitLoadChartService().GetPermitLoadChartValDtoVos(
            GenUtil.Util.OO.ODOWSettings.BaseJuris, sup.PermitCode, sup.PermitDefSeqNbr, loadDim.LoadChartUid, "E");
        UCLoadDimensionDetailsView1.FillConfirmPanel(PermitUICOutbound.Service.PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(sup.AccountNbr),
            new ODPermitDto(), sup, new List<GenUtil.Dto.vo.CommentDtoVO>(), loadDim,
            odowServiceLocator.getMcsPermitAxleWgtService().getMcsPermitAxleWgtDtos(loadDim.AxleUid), loadDim.NbrOfAxlePwrUnit,
            new List<PermitAxleWgtDtoVo>(), 0, new List<McsPermitSpecialFieldValueDto>(), new List<McsPermitSpecialFieldValueDto>(),
            new List<McsPermitSpecialFieldValueDto>(), loads);
    }
</script>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>Load and Dimension Confirmation</title>
</head>
<body>
    <form id="form1" runat="server">
        <uc:UCLoadDimensionDetailsView ID="UCLoadDimensionDetailsView1" runat="server" />
    </form>
</body>
</html>
