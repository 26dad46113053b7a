<%@ Page Title="Load and Dimensions" Language="C#" MasterPageFile="~/ODOWTransactTab.Master" AutoEventWireup="true" CodeBehind="LoadDimensionDetails.aspx.cs" Inherits="PermitWebApp.LoadDimension.LoadDimensionDetails" EnableEventValidation="false" %>
<%@ Register Src="~/UserControl/ODOWTransactTab.ascx" TagPrefix="uc" TagName="ODOWTransactTab" %>
<%@ Register Src="~/UserControl/OverrideAuthenticator.ascx" TagPrefix="uc" TagName="OverrideAuthenticator" %>
<%@ Register Src="~/UserControl/CommentView.ascx" TagPrefix="uc" TagName="CommentView" %>
<%@ Register Src="~/UserControl/UCSpecialFieldView.ascx" TagPrefix="uc" TagName="UCSpecialFieldView" %>
<%@ Register Src="~/UserControl/UCSingleLoadDetails.ascx" TagPrefix="uc" TagName="UCSingleLoadDetails" %>
<%@ Register Src="~/UserControl/UCSingleDimensionDetails.ascx" TagPrefix="uc" TagName="UCSingleDimensionDetails" %>
<%@ Register Src="~/UserControl/UCSingleRGVW.ascx" TagPrefix="uc" TagName="UCSingleRGVW" %>
<%@ Register Src="~/UserControl/UCMobileCraneVCEInfo.ascx" TagPrefix="uc" TagName="UCMobileCraneVCEInfo" %>
<%@ Register Src="~/UserControl/UCLoadDimensionDetailsView.ascx" TagPrefix="uc" TagName="UCLoadDimensionDetailsView" %>
<%@ Register Src="~/LoadDimension/VehicleImageUC.ascx" TagPrefix="uc" TagName="VehicleImageUC" %>
<%-- The load chart's lists (ddlLoadCategory ... ddlEquipmentTypePr, the R1-R3 radios, tempSubcat) are
     filled in the browser by callWeb from the page method LoadChartChoices; the choices travel back
     in the hidden fields hdf*Val, the lists in hdfListof*. --%>
<asp:Content ID="Content1" ContentPlaceHolderID="HeadContentPH" runat="server">
<script type="text/javascript" src="/javascript/jquery/jquery.min.js"></script>
<script type="text/javascript">
    var ddlLoadCategory = 'ddlLoadCategory', ddlSubCategory = 'ddlSubCategory', ddlLoadType = 'ddlLoadType',
        ddlEquipmentType = 'ddlEquipmentType', permitType = 'AN';
    function hidden(name) { return $('[id$="_' + name + '"]').not('[id*="gvLoadDetails"]'); }
    function selectedCategory() {
        if (permitType == 'PR') { return $('input[name="rdoProjCat"]:checked').val() || ''; }
        return $('#' + ddlLoadCategory).val() || '';
    }
    function fillList(id, items, selected) {
        var list = $('#' + id).empty();
        $.each(items, function (i, item) { list.append($('<option/>').val(item).text(item)); });
        if (selected) { list.val(selected); }
    }
    // level 1 categories, 2 sub-categories, 3 load types, 4 equipment types, 5 the chosen row;
    // reset (true) clears the lists below the level.
    function callWeb(level, reset) {
        var args = { level: level == 2 ? 2 : level, category: selectedCategory(), subCategory: $('#' + ddlSubCategory).val() || '',
            loadType: $('#' + ddlLoadType).val() || '', equipType: $('#' + ddlEquipmentType).val() || '' };
        if (level == 2) { args.level = 2; }
        hidden('hdfLoadCategoryVal').val(args.category);
        hidden('hdfSubCategoryVal').val(args.subCategory);
        hidden('hdfLoadTypeVal').val(args.loadType);
        hidden('hdfEquipTypeVal').val(args.equipType);
        $.ajax({ type: 'POST', url: 'LoadDimensionDetails.aspx/LoadChartChoices', data: JSON.stringify(args),
            contentType: 'application/json; charset=utf-8', dataType: 'json',
            success: function (result) {
                var items = result.d || [];
                if (level == 1) {
                    hidden('hdfListofCategory').val(items.join(';'));
                    if (permitType != 'PR') { fillList(ddlLoadCategory, items, hidden('hdfLoadCategoryVal').val()); } else { fillProjCat(items); }
                } else if (level == 2) {
                    hidden('hdfListofSubCategory').val(items.join(';'));
                    fillList(ddlSubCategory, items, reset ? null : hidden('hdfSubCategoryVal').val());
                    if (reset) { callWeb(3, true); }
                } else if (level == 3) {
                    hidden('hdfListofLoadTypes').val(items.join(';'));
                    fillList(ddlLoadType, items, reset ? null : hidden('hdfLoadTypeVal').val());
                    if (reset) { callWeb(4, true); }
                } else if (level == 4) {
                    hidden('hdfListOfEquipTypes').val(items.join(';'));
                    fillList(ddlEquipmentType, items, reset ? null : hidden('hdfEquipTypeVal').val());
                    if (reset) { callWeb(5, true); }
                } else if (items.length > 0) {
                    hidden('hdfFillableWidth').val(items[0]);
                    hidden('hdfFillableHeight').val(items[1]);
                    hidden('hdfFillableLength').val(items[2]);
                    hidden('txtOther').val(items[3]);
                    hidden('hdfLoadId').val(items[4]);
                    hidden('hfAuthMvtOfE').val(items[5]);
                    hidden('hfAuthMvtOfF').val(items[6]);
                }
            } });
    }
    // Restores a list the browser built from its hidden copy (items joined with ";").
    function loadDdl(listField, id, valueField) {
        var items = ($('#' + listField).val() || '').split(';').filter(function (item) { return item != ''; });
        fillList(id, items, $('#' + valueField).val());
    }
    // The project categories (OPT-3): the radios R1-R3 take the chart's categories as values and labels.
    function fillProjCat(items) {
        $('input[name="rdoProjCat"]').each(function (i) { $(this).val(items[i] || ''); $('label[for="' + this.id + '"]').text(items[i] || ''); });
    }
    function loadProjCat(listField, id, valueField) {
        fillProjCat(($('#' + listField).val() || '').split(';'));
        var value = $('#' + valueField).val();
        $('input[name="rdoProjCat"]').each(function () { this.checked = this.value == value; });
    }
    function ClearWeightCheckBoxes() {
        $.each(['chkHtaWeight', 'chkStdAnnual', 'chkSpecialWts', 'chkEnhancedWgt'], function (i, name) { hidden(name).prop('checked', false); });
    }
</script>
</asp:Content>
<asp:Content ID="Content2" ContentPlaceHolderID="ContentPlaceHolder1" runat="server">
    <uc:ODOWTransactTab ID="TransactTabMenu" runat="server" />
    <asp:ValidationSummary ID="ValidationSummary" runat="server" />
    <asp:CustomValidator ID="CustomValidator1" runat="server" OnServerValidate="CustomValidator1_ServerValidate" Display="None" />
    <asp:CustomValidator ID="CustomValidator2" runat="server" OnServerValidate="CustomValidator2_ServerValidate" Display="None" />
    <asp:Panel ID="PnlMain" runat="server">
        <uc:OverrideAuthenticator ID="OverrideAuthenticator1" runat="server" Visible="false" />
        <asp:HiddenField ID="hdfTotalReqWeight1" runat="server" />
        <asp:HiddenField ID="hdfTotalReqWeight2" runat="server" />
        <asp:HiddenField ID="hdfSWgtRequsted" runat="server" />
        <asp:HiddenField ID="hdfis" runat="server" />
        <asp:HiddenField ID="hdfLoadId" runat="server" />
        <asp:HiddenField ID="hdnPermLoadChartId" runat="server" />
        <asp:HiddenField ID="hdfLoadCatForDisable" runat="server" />
        <asp:HiddenField ID="hdfListofCategory" runat="server" />
        <asp:HiddenField ID="hdfListofSubCategory" runat="server" />
        <asp:HiddenField ID="hdfListofLoadTypes" runat="server" />
        <asp:HiddenField ID="hdfListOfEquipTypes" runat="server" />
        <asp:HiddenField ID="hdfLoadCategoryVal" runat="server" />
        <asp:HiddenField ID="hdfSubCategoryVal" runat="server" />
        <asp:HiddenField ID="hdfLoadTypeVal" runat="server" />
        <asp:HiddenField ID="hdfEquipTypeVal" runat="server" />
        <asp:HiddenField ID="hdfOtherEquipmentTypeTextVal" runat="server" />
        <asp:HiddenField ID="hdfFillableWidth" runat="server" />
        <asp:HiddenField ID="hdfFillableHeight" runat="server" />
        <asp:HiddenField ID="hdfFillableLength" runat="server" />
        <asp:HiddenField ID="hdfIsAllDimensionsAreHTAReadOnly" runat="server" />
        <asp:HiddenField ID="hdfIsMakeFromVCENbr" runat="server" />
        <asp:HiddenField ID="hdfIsModelNoFromVCENbr" runat="server" />
        <asp:HiddenField ID="hdfIsSerialFromVCENbr" runat="server" />
        <asp:HiddenField ID="hdfIsUnitNbrFromVCENbr" runat="server" />
        <asp:HiddenField ID="hdfIsNoOfAxleFromVCENbr" runat="server" />
        <asp:HiddenField ID="hdfIsNoOfAxleBoomDollyFromVCENbr" runat="server" />
        <asp:HiddenField ID="hdfVCENoFromFind" runat="server" />
        <asp:HiddenField ID="hfSVceNo" runat="server" />
        <asp:HiddenField ID="hfSVceNo2" runat="server" />
        <asp:HiddenField ID="hfAuthMvtOfE" runat="server" />
        <asp:HiddenField ID="hfAuthMvtOfF" runat="server" />
        <asp:HiddenField ID="hdfMake" runat="server" />
        <asp:HiddenField ID="hdfModel" runat="server" />
        <asp:HiddenField ID="hdfSerialNo" runat="server" />
        <asp:HiddenField ID="hdfUnitNo" runat="server" />
        <asp:HiddenField ID="hdfVin" runat="server" />
        <asp:HiddenField ID="hdfNoOfAxle" runat="server" />
        <asp:HiddenField ID="hdfNoOfAxleOfBoomDolly" runat="server" />
        <asp:HiddenField ID="hdfRearOverhang" runat="server" />
        <h3><asp:Label ID="lblRightHdrMain" runat="server" Text="" /></h3>
        <asp:Panel ID="pnlPermitDtlGroup" runat="server">
            <table>
                <tr><td>Account No.</td><td><asp:TextBox ID="txtAccNo" runat="server" ReadOnly="true" /></td><td>Legal Name</td><td><asp:TextBox ID="txtLegalName" runat="server" ReadOnly="true" /></td></tr>
                <tr><td>CVOR</td><td><asp:TextBox ID="txtCvor" runat="server" ReadOnly="true" /></td><td>NSC No.</td><td><asp:TextBox ID="txtNcsNo" runat="server" ReadOnly="true" /></td></tr>
                <tr><td>Application No.</td><td><asp:TextBox ID="txtApplicationNo" runat="server" ReadOnly="true" /></td><td>Exemption Code</td><td><asp:TextBox ID="txtExcemptionCd" runat="server" ReadOnly="true" /></td></tr>
                <tr><td>Transaction Type</td><td><asp:TextBox ID="txtTransationType" runat="server" ReadOnly="true" /></td><td>Permit No.</td><td><asp:TextBox ID="txtPermitNo" runat="server" ReadOnly="true" /></td></tr>
            </table>
        </asp:Panel>
        <asp:Panel ID="pnlVehicleDetailsVCE" runat="server">
            <table>
                <tr><td>Carrier Identification</td><td><asp:TextBox ID="txtCarrierIdentification" runat="server" /></td></tr>
                <tr id="tr2Main" runat="server" visible="false"><td>Make</td><td><asp:TextBox ID="txtMakeVCE" runat="server" /></td><td>Model</td><td><asp:TextBox ID="txtModel" runat="server" /></td><td>Serial No.</td><td><asp:TextBox ID="txtSerialNoVCE" runat="server" /></td></tr>
                <tr id="tr3Main" runat="server" visible="false"><td><asp:Label ID="lblWidth" runat="server" Text="Width (m)" /></td><td><asp:TextBox ID="txtWidth" runat="server" AutoPostBack="true" OnTextChanged="txtWidth_TextChanged" /><asp:CheckBox ID="chkHTA" runat="server" Text="HTA" AutoPostBack="true" OnCheckedChanged="chkHTA_CheckedChanged" /></td>
                    <td><asp:Label ID="lblLength" runat="server" Text="Length (m)" /></td><td><asp:TextBox ID="txtLength" runat="server" AutoPostBack="true" OnTextChanged="txtLength_TextChanged" /><asp:CheckBox ID="chkLengthHTA" runat="server" Text="HTA" AutoPostBack="true" OnCheckedChanged="chkLengthHTA_CheckedChanged" /></td>
                    <td>Existing Annual Permit No.</td><td><asp:TextBox ID="txtExstAPmtNo" runat="server" /><asp:Button ID="btnPopulateVCEDet" runat="server" Text="Populate" OnClick="btnPopulateVCEDet_Click" CausesValidation="false" /></td></tr>
            </table>
            <uc:UCMobileCraneVCEInfo ID="UCMobileCraneVCEInfoEdit" runat="server" />
        </asp:Panel>
        <asp:Panel ID="pnlLoadDtlGroup" runat="server">
            <asp:Panel ID="pnlSingleLoadDetails" runat="server">
                <uc:UCSingleLoadDetails ID="UCSingleLoadDetailsEdit" runat="server" />
                <uc:UCSpecialFieldView ID="UCSpecialFieldViewEditLDDET" runat="server" ScreenId="302" UserControlId="405" />
            </asp:Panel>
            <asp:Panel ID="pnlAnualLoadDetails" runat="server">
                <table>
                    <tr id="trAnLoad" runat="server"><td><asp:Label ID="lblLoadCategory" runat="server" Text="Load Category" /></td><td><asp:DropDownList ID="ddlLoadCategory" runat="server" ClientIDMode="Static" /></td>
                        <td><asp:Label ID="lblLoadSubCategory" runat="server" Text="Sub-Category" /></td><td><select id="ddlSubCategory"></select><asp:DropDownList ID="ddlLoadSubCategory" runat="server" Visible="false" /></td>
                        <td><asp:Label ID="lblLoadType" runat="server" Text="Load Type" /></td><td><asp:DropDownList ID="ddlLoadType" runat="server" ClientIDMode="Static" /><asp:TextBox ID="txtLoadType" runat="server" /></td>
                        <td><asp:Label ID="lblEquipmentType" runat="server" Text="Equipment Type" /></td><td><asp:DropDownList ID="ddlEquipmentType" runat="server" ClientIDMode="Static" /><asp:TextBox ID="txtOtherEquipmentType" runat="server" /></td></tr>
                    <tr id="trProjLoad" runat="server"><td>Project Category</td><td><input type="radio" id="R1" name="rdoProjCat" /><label for="R1"></label><input type="radio" id="R2" name="rdoProjCat" /><label for="R2"></label><input type="radio" id="R3" name="rdoProjCat" /><label for="R3"></label><select id="tempSubcat" style="display:none"></select></td></tr>
                    <tr id="trProjLoad2" runat="server"><td>Load Type</td><td><select id="ddlLoadTypePr"></select><asp:TextBox ID="txtLoadTypePr" runat="server" /></td>
                        <td>Equipment Type</td><td><select id="ddlEquipmentTypePr"></select><asp:TextBox ID="txtOtherEquipmentTypePr" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lblOther" runat="server" Text="Authorizing Description" /></td><td><asp:TextBox ID="txtOther" runat="server" ReadOnly="true" /></td></tr>
                    <tr><td><asp:Label ID="lblTwoLane" runat="server" Text="Two-Lane Width (m)" /></td><td><asp:TextBox ID="txtTwoLane" runat="server" /><asp:CheckBox ID="chkHtaWidth" runat="server" Text="HTA" /></td>
                        <td><asp:Label ID="lblMultiLane" runat="server" Text="Multi-Lane Width (m)" /></td><td><asp:Label ID="lblMultiLaneCol" runat="server" Text=":" /><asp:TextBox ID="txtMultiLane" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lblMaxHeight" runat="server" Text="Height (m)" /></td><td><asp:TextBox ID="txtMaxHeight" runat="server" /><asp:CheckBox ID="chkHtaHeight" runat="server" Text="HTA" /></td>
                        <td><asp:Label ID="lblMaxLength" runat="server" Text="Length (m)" /></td><td><asp:TextBox ID="txtMaxLoadLength" runat="server" /><asp:CheckBox ID="chkHtaLength" runat="server" Text="HTA" /></td></tr>
                    <tr><td>Weight</td><td><asp:CheckBox ID="chkHtaWeight" runat="server" Text="HTA" /><asp:Label ID="lblStdAnnual" runat="server" Text="Standard Annual" /><asp:CheckBox ID="chkStdAnnual" runat="server" /></td>
                        <td id="lblSpecialWtstd" runat="server" visible="false">Special Weights</td><td id="specialwgtsColon" runat="server" visible="false">:</td>
                        <td id="chkSpecialWtstd" runat="server" visible="false"><asp:CheckBox ID="chkSpecialWts" runat="server" /></td><td><asp:Label ID="lblSpclWeightOr" runat="server" Text="OR" Visible="false" /></td>
                        <td id="lblEnhancedPermitWeighttd" runat="server" visible="false">Enhanced Weights</td><td id="enhacedwgtsColon" runat="server" visible="false">:</td>
                        <td id="chkEnhancedWgttd" runat="server" visible="false"><asp:CheckBox ID="chkEnhancedWgt" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lblMake" runat="server" Text="Make" /><asp:Label ID="MakeMandatory" runat="server" Text="*" Visible="false" /></td><td><asp:TextBox ID="txtMake" runat="server" /></td>
                        <td><asp:Label ID="lblModelNo" runat="server" Text="Model No." /><asp:Label ID="ModelMandatory" runat="server" Text="*" Visible="false" /></td><td><asp:TextBox ID="txtModelNo" runat="server" /></td>
                        <td><asp:Label ID="lblSerialNo" runat="server" Text="Serial No." /><asp:Label ID="SerialNoMandatory" runat="server" Text="*" Visible="false" /></td><td><asp:TextBox ID="txtSerialNo" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lblUnitNo" runat="server" Text="Unit No." /></td><td><asp:TextBox ID="txtUnitNo" runat="server" /></td><td>VIN</td><td><asp:TextBox ID="txtVin" runat="server" /></td>
                        <td><asp:Label ID="lblNoOfAxles" runat="server" Text="No. of Axles" /><asp:Label ID="NoOfAxlesMandatory" runat="server" Text="*" Visible="false" /></td><td><asp:TextBox ID="txtNoOfAxle" runat="server" /></td></tr>
                    <tr><td>No. of Axles of Boom Dolly</td><td><asp:TextBox ID="txtNoOfAxleOfBoomDolly" runat="server" /></td><td>Rear Overhang (m)</td><td><asp:TextBox ID="txtRearOverhang" runat="server" /></td>
                        <td><asp:Label ID="lblVCENoAn" runat="server" Text="VCE No." /></td><td><asp:TextBox ID="txtVCENoAn" runat="server" /></td></tr>
                    <tr><td><asp:Label ID="lblCommercialVehicleIndicator" runat="server" Text="Commercial Vehicle" /></td><td><asp:RadioButton ID="rdoYes" runat="server" GroupName="CVI" Text="Yes" /><asp:RadioButton ID="rdoNo" runat="server" GroupName="CVI" Text="No" /></td></tr>
                    <tr><td><asp:Label ID="lblTow" runat="server" Text="Tow" /><asp:Label ID="lblCarry" runat="server" Text="Carry" /><asp:Label ID="lblOperate" runat="server" Text="Operate" /></td></tr>
                </table>
                <asp:Button ID="btnAddLoadDetails" runat="server" Text="Add" OnClick="btnAddLoadDetails_Click" CausesValidation="false" /><asp:Button ID="btnUpdateLoadDetails" runat="server" Text="Update" OnClick="btnUpdateLoadDetails_Click" CausesValidation="false" Enabled="false" /><asp:Button ID="btnClearLoadDetails" runat="server" Text="Clear" OnClick="btnClearLoadDetails_Click" CausesValidation="false" />
                <asp:Panel ID="pnLoadDetailsGridContainer" runat="server">
                    <asp:GridView ID="gvLoadDetails" runat="server" AutoGenerateColumns="false" OnRowDataBound="gvLoadDetails_RowDataBound"
                        OnSelectedIndexChanged="gvLoadDetails_SelectedIndexChanged" OnRowCreated="gvLoadDetails_RowCreated">
                        <Columns>
                            <asp:TemplateField HeaderText="Delete"><ItemTemplate><asp:CheckBox ID="chkDelLoadDetails" runat="server" />
                                <asp:HiddenField ID="hfLoadCategory" runat="server" Value='<%# Eval("LoadCategory") %>' />
                                <asp:HiddenField ID="hdfOtherLdCat" runat="server" Value='<%# Eval("OtherLdCat") %>' />
                                <asp:HiddenField ID="hfAuthMvtOfE" runat="server" Value='<%# Eval("AuthorizingLoadDescE") %>' />
                                <asp:HiddenField ID="hfAuthMvtOfF" runat="server" Value='<%# Eval("AuthorizingLoadDescF") %>' />
                                <asp:HiddenField ID="hfLoadSubType" runat="server" Value='<%# Eval("LoadSubCategory") %>' />
                                <asp:HiddenField ID="hfLoadType" runat="server" Value='<%# Eval("ALoadType") %>' />
                                <asp:HiddenField ID="hfEquipType" runat="server" Value='<%# Eval("EquipType") %>' />
                                <asp:HiddenField ID="hfOtherEquipValue" runat="server" Value='<%# Eval("VehicleType") %>' />
                                <asp:HiddenField ID="hfWidthHtaOnly" runat="server" Value='<%# Eval("WidthHtaOnly") %>' />
                                <asp:HiddenField ID="hfAllwdWidthMultiLane" runat="server" Value='<%# Eval("AllwdWidthMultiLane") %>' />
                                <asp:HiddenField ID="hfAllwdWidthTwoLane" runat="server" Value='<%# Eval("AllwdWidthTwoLane") %>' />
                                <asp:HiddenField ID="hfHeightHtaOnly" runat="server" Value='<%# Eval("HeightHtaOnly") %>' />
                                <asp:HiddenField ID="hfAllwdHeight" runat="server" Value='<%# Eval("AllwdHeight") %>' />
                                <asp:HiddenField ID="hfLengthHtaOnly" runat="server" Value='<%# Eval("LengthHtaOnly") %>' />
                                <asp:HiddenField ID="hfAllwdLength" runat="server" Value='<%# Eval("AllwdLength") %>' />
                                <asp:HiddenField ID="hfWeightHtaOnly" runat="server" Value='<%# Eval("WeightHtaOnly") %>' />
                                <asp:HiddenField ID="hfWeightStdOnly" runat="server" Value='<%# Eval("WeightStdOnly") %>' />
                                <asp:HiddenField ID="hfWeightSpcOnly" runat="server" Value='<%# Eval("WeightSpcOnly") %>' />
                                <asp:HiddenField ID="hdfWeightEnhOnly" runat="server" Value='<%# Eval("WeightEnhOnly") %>' />
                                <asp:HiddenField ID="hdfLoadId" runat="server" Value='<%# Eval("LoadId") %>' />
                                <asp:HiddenField ID="hdfMake" runat="server" Value='<%# Eval("Make") %>' />
                                <asp:HiddenField ID="hdfModelNbr" runat="server" Value='<%# Eval("ModelNbr") %>' />
                                <asp:HiddenField ID="hdfSerialNbr" runat="server" Value='<%# Eval("SerialNbr") %>' />
                                <asp:HiddenField ID="hdfUnitNbr" runat="server" Value='<%# Eval("UnitNbr") %>' />
                                <asp:HiddenField ID="hdfVin" runat="server" Value='<%# Eval("Vin") %>' />
                                <asp:HiddenField ID="hdfNbrOfAxle" runat="server" Value='<%# Eval("NbrOfAxle") %>' />
                                <asp:HiddenField ID="hdfVCENo" runat="server" Value='<%# Eval("VceFileNbr") %>' />
                                <asp:HiddenField ID="hfRearOverhang" runat="server" Value='<%# Eval("RearOverhang") %>' />
                                <asp:HiddenField ID="hdfNbrOfAxleBoomDly" runat="server" Value='<%# Eval("NbrOfAxleBoomDly") %>' />
                                <asp:HiddenField ID="hdfSpcWgtNbr" runat="server" Value='<%# Eval("SpcWgtNbr") %>' />
                                <asp:HiddenField ID="hdfCVI" runat="server" Value='<%# Eval("IsCommercialVehicle") %>' />
                            </ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Authorized Movement Of"><ItemTemplate><asp:LinkButton ID="lbtnAuthMvtOf" runat="server" CommandName="Select" CausesValidation="false" /></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="LoadCategory" HeaderText="Load Category" />
                            <asp:BoundField DataField="LoadSubCategory" HeaderText="Sub-Category" />
                            <asp:BoundField DataField="ALoadType" HeaderText="Load Type" />
                            <asp:BoundField DataField="EquipType" HeaderText="Equipment Type" />
                            <asp:TemplateField HeaderText="Two-Lane Width"><ItemTemplate><asp:Label ID="lblAllwdWidthTwoLane" runat="server" Text='<%# Eval("AllwdWidthTwoLane") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:TemplateField HeaderText="Multi-Lane Width"><ItemTemplate><asp:Label ID="lblAllwdWidthMultiLane" runat="server" Text='<%# Eval("AllwdWidthMultiLane") %>' /></ItemTemplate></asp:TemplateField>
                            <asp:BoundField DataField="AllwdHeight" HeaderText="Height" />
                            <asp:BoundField DataField="AllwdLength" HeaderText="Length" />
                            <asp:TemplateField HeaderText="Weight"><ItemTemplate><asp:Label ID="lblWeightStdOnly" runat="server" /><asp:Label ID="lblWeightSpcOnly" runat="server" /></ItemTemplate></asp:TemplateField>
                        </Columns>
                    </asp:GridView>
                    <asp:ImageButton ID="ibtnDeleteLoadDetails" runat="server" AlternateText="Delete" OnClick="ibtnDeleteLoadDetails_Click" CausesValidation="false" />
                </asp:Panel>
                <table>
                    <tr><td>Unit No.</td><td><asp:TextBox ID="txtUnitNbrGroup" runat="server" /></td><td>VIN</td><td><asp:TextBox ID="txtVinGroup" runat="server" /></td><td>Plate No.</td><td><asp:TextBox ID="txtPlateNbrGroup" runat="server" /></td></tr>
                </table>
            </asp:Panel>
        </asp:Panel>
        <asp:Panel ID="pnlDimensionDtlGroup" runat="server">
            <uc:UCSingleDimensionDetails ID="UCSingleDimensionDetailsEdit" runat="server" />
            <uc:UCSpecialFieldView ID="UCSpecialFieldViewEditDimDET" runat="server" ScreenId="302" UserControlId="406" />
        </asp:Panel>
        <asp:Panel ID="pnlAnnualAxleDtl" runat="server"><asp:Image ID="Img1Annual" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img3Annual" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img4Annual" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img5Annual" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img6Annual" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img15Project" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img16Project" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img17Project" runat="server" Visible="false" AlternateText="" /><asp:Image ID="Img18Project" runat="server" Visible="false" AlternateText="" /></asp:Panel>
        <asp:Panel ID="pnlSingleAxleDtl" runat="server">
            <uc:UCSingleRGVW ID="UCSingleRGVWEdit" runat="server" />
            <ajaxToolkit:TabContainer ID="tabAxleDescription" runat="server">
                <ajaxToolkit:TabPanel ID="tabpnlAxleDescription1" runat="server" HeaderText="Axle Group 1">
                    <ContentTemplate>
                        <asp:Panel ID="pnlAxleDtlGroup" runat="server" Enabled="false">
                            <table>
                                <tr id="Tr1stAxleVCENbrRow" runat="server"><td><asp:Label ID="Label31" runat="server" Text="VCE No." /></td><td><asp:TextBox ID="txtSVceNO" runat="server" /><asp:Button ID="btnFindVce" runat="server" Text="Find" OnClick="btnFindVce_Click" CausesValidation="false" /></td>
                                    <td><asp:RadioButtonList ID="rbtnListVceWeightType" runat="server" RepeatDirection="Horizontal" /></td></tr>
                            </table>
                            <asp:PlaceHolder ID="UCAxleDescriptionEditPH" runat="server" />
                        </asp:Panel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
                <ajaxToolkit:TabPanel ID="tabpnlAxleDescription2" runat="server" HeaderText="Axle Group 2" Visible="false">
                    <ContentTemplate>
                        <asp:Panel ID="pnlAxleDtlGroup2" runat="server" Enabled="false" Visible="false">
                            <table>
                                <tr id="Tr2ndAxleVCENbrRow" runat="server"><td>VCE No.</td><td><asp:TextBox ID="txtSVceNO2" runat="server" /><asp:Button ID="btnFindVce2" runat="server" Text="Find" OnClick="btnFindVce_Click" CausesValidation="false" /></td>
                                    <td><asp:RadioButtonList ID="rbtnListVceWeightType2" runat="server" RepeatDirection="Horizontal" /></td></tr>
                            </table>
                            <asp:PlaceHolder ID="UCAxleDescriptionEdit2PH" runat="server" />
                        </asp:Panel>
                    </ContentTemplate>
                </ajaxToolkit:TabPanel>
            </ajaxToolkit:TabContainer>
            <asp:PlaceHolder ID="UCSpecialFieldViewEditAXLDETPH" runat="server" />
            <asp:Button ID="btnUpdateAxle" runat="server" Text="Update Axles" OnClick="btnUpdateAxle_Click" CausesValidation="false" style="display:none" />
        </asp:Panel>
        <uc:CommentView ID="CommentView1" runat="server" />
        <div>
            <asp:Button ID="btnProceed" runat="server" Text="Proceed" OnClick="btnProceed_Click" />
            <asp:Button ID="btnQuitSave" runat="server" Text="Quit and Save" OnClick="btnQuitSave_Click" />
            <asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" CausesValidation="false" />
            <asp:Button ID="btnCancel" runat="server" Text="Cancel" OnClick="btnCancel_Click" CausesValidation="false" />
            <asp:Button ID="btnQuit" runat="server" Text="Quit" OnClick="btnQuit_Click" CausesValidation="false" />
            <asp:Button ID="btnHelp" runat="server" Text="Help" CausesValidation="false" />
            <asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" Visible="false" />
        </div>
    </asp:Panel>
    <asp:Panel ID="PnlConfirm" runat="server" Visible="false">
        <uc:UCLoadDimensionDetailsView ID="UCLoadDimensionDetailsView1" runat="server" />
        <uc:VehicleImageUC ID="VehicleImageUC1" runat="server" Visible="false" />
        <uc:VehicleImageUC ID="VehicleImageUC2" runat="server" Visible="false" />
        <asp:Button ID="btnConProceed" runat="server" Text="Confirm" OnClick="btnConProceed_Click" />
        <asp:Button ID="btnConBack" runat="server" Text="Back" OnClick="btnConBack_Click" CausesValidation="false" />
    </asp:Panel>
</asp:Content>
