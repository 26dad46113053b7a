/*
 * Renders the bond detail page for a BondVM model as one posted form. The form shows read-only
 * customer identity fields, editable bond fields, an optional comments panel for internal sessions
 * and a bar of action buttons, and an inline jQuery script follows it. The session context is read
 * first because its IsInternal flag decides whether the comments component is invoked. The
 * BaseJuris setting is used twice: on the server it decides whether the location-number field is
 * written for "MO", and in the script it gates rewriting of the bond type and reason options when
 * the license type changes. The script finds its elements through ids produced by the Html id
 * helpers from the same model expressions the inputs use.
 */
#pragma warning disable 1591

namespace AspNetCoreGeneratedDocument
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Razor;
    using Microsoft.AspNetCore.Mvc.Razor.Internal;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.TagHelpers;
    using Microsoft.AspNetCore.Razor.Hosting;
    using EntMvc.Core;
    using EntMvc.Core.Controllers;
    using EntMvc.Core.Util;
    using Utility.Core;
    using Utility.Core.Util;
    using Utility.Core.Models;
    using Utility.Core.Models.Bond;
    using Utility.Core.Models.Comments;
    using Utility.Core.MVC.Components.PVComments;
    using Utility.Core.MVC.Components.PVPageHeader;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;
    using UtilSettings = Utility.Standard.Util.Constants.UtilSettings;

    /// <summary>
    /// Ties this page class to the view identifier /Views/BondMgmt/BondDetails.cshtml, which
    /// ViewBag.ViewPath below repeats with a lower-case "views" segment.
    /// </summary>
    [RazorCompiledItemMetadata("Identifier", "/Views/BondMgmt/BondDetails.cshtml")]
    internal sealed class Views_BondMgmt_BondDetails : RazorPage<BondVM>
    {
        /// <summary>
        /// Builds the response body strictly in call order: each Write and WriteLiteral appends to
        /// the output, and the awaited partial and component calls insert their markup at the point
        /// where they are awaited. Moving a call therefore moves its HTML.
        /// </summary>
        public override async Task ExecuteAsync()
        {
            // Session data is fetched up front; within this page only its IsInternal flag is read,
            // when the comments panel is chosen after the bond fields.
            WebSessionContext context = httpContextAccessor.HttpContext.Session.GetSessionContext();

            // Title and layout are assigned before any body text is written.
            ViewBag.Title = "Bond Detail - " + AppResources.lblDefaultTitleEnterprise; 
            // The body written by this method is placed inside the shared enterprise page layout.
            Layout = "~/Views/Shared/_EnterprisePageLayout.cshtml";
            ViewBag.ViewPath = "~/views/BondMgmt/BondDetails.cshtml";

            WriteLiteral("\r\n\r\n\r\n\r\n\r\n\r\n");
            // The form posts to ProcessRequest on BondMgmtController with displayPage = BondDetail
            // as a route value, and the true argument requests an antiforgery token. The form id
            // is "btn" followed by Buttons.Proceed. The using block closes the form tag when it
            // ends, so every field and button written inside it posts with the form, while the
            // script written after the block sits outside it.
            using (Html.BeginForm("ProcessRequest", BondMgmtController.ControllerName,
                                  new { displayPage = DisplayPage.BondDetail },
                                  FormMethod.Post,
                                  true,
                                  new { Id = "btn" + Buttons.Proceed }))
            {
                // The shared hidden-field partial is rendered first inside the form, so its inputs
                // travel with every post from this page.
                await Html.RenderPartialAsync("~/Views/Shared/PartialView/_ComHiddenFieldProps.cshtml");
                // The validation summary sits above the page header, so model errors from a failed
                // post show at the top of the form.
                Write(Html.cValidationSummary());
                // The header component is given DisplayPage.BondMgmt rather than BondDetail, the
                // hdrBond heading, an empty EntFun and the literal screen code "btnProceed".
                Write(await Component.InvokeAsync(PVPageHeaderViewComponent.ComponentName, new { displayPage = DisplayPage.BondMgmt, pageHeaderModel = new PageHeaderModel { PageDetail = AppResources.hdrBond, EntFun = "" }, screenAbrCode = "btnProceed" }));
                WriteLiteral("    <div class=\"mainDiv\">\r\n        <div class=\"wrapper wrapper-content animated fadeInUp\">\r\n            <div class=\"box-wrapper\">\r\n\r\n                <div class=\"box-title\">\r\n                    <h4>");
                Write(AppResources.hdrCustomerDetails);
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                // The five customer fields from AccountNo to USDOTNo are all rendered read-only.
                // Browsers still submit readonly inputs, unlike disabled ones, so these values
                // post back with the form even though the user cannot edit them.
                Write(Html.cLabelFor(m => m.AccountNo, AppResources.lblAccountNo));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.AccountNo, new { @readonly = "readonly" }));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.LegalName, AppResources.lblCustomerName));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.LegalName, new { @readonly = "readonly" }));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.DBA, AppResources.lblDbaName));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.DBA, new { @readonly = "readonly" }));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.TIN, AppResources.lblTin));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.TIN, new { @readonly = "readonly" }));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.USDOTNo, AppResources.lblUSDotNo));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.USDOTNo, new { @readonly = "readonly" }));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n            <div class=\"box-wrapper\">\r\n\r\n                <div class=\"box-title\">\r\n                    <h4>");
                Write(AppResources.lblBondDetails);
                WriteLiteral("</h4>\r\n                </div>\r\n                <div class=\"box-content\">\r\n                    <div class=\"row\">\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.LicenseType, AppResources.lblLiccenseType));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // License type drives the script: changing it resets the bond amount and the
                // location-number state, and under the MO jurisdiction it also rewrites the bond
                // type and reason options.
                Write(Html.cDropDownListFor(m => m.LicenseType, Model.LicenseTypeList));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondType, AppResources.lblBondType));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // A change of bond type first empties the expiry date and then enables or disables
                // the expiry date, bond number and bank name fields.
                Write(Html.cDropDownListFor(m => m.BondType, Model.BondTypeList));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n");
                // The location-number field is written only when StringUtil.equalsIgnoreCaseOr
                // does not match BaseJuris against "MO". When it matches, no LocNo input exists on
                // the page, and the script's LocNo selectors find no element.
                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, "MO"))
                {
                    WriteLiteral("                            <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                                <div class=\"input-label\">\r\n                                    ");
                    Write(Html.cLabelFor(m => m.LocNo, AppResources.lblLocationNo));
                    WriteLiteral("\r\n                                </div>\r\n                                <div class=\"input-box\">\r\n                                    ");
                    // LocNo has no readonly attribute here; whether the user can edit it is
                    // decided in the browser by setEnableDisableLocNo from the selected license
                    // type.
                    Write(Html.cTextBoxFor(m => m.LocNo));
                    WriteLiteral("\r\n                                </div>\r\n                            </div>\r\n");
                }
                WriteLiteral("                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondStatus, AppResources.lblBondStatus));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // The selected status and the hidden oldBondStatus value post together, so the
                // request carries both the status shown when the page was rendered and the one
                // chosen by the user.
                Write(Html.cDropDownListFor(m => m.BondStatus, Model.BondStatusList));
                Write(Html.cHiddenFor(m => m.oldBondStatus));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondStatusDate, AppResources.lblBondStatusDate));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.BondStatusDate));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.bondUniqueId, AppResources.lblBondUnqId));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // The bond's unique id is shown but read-only, so it is submitted unchanged.
                Write(Html.cTextBoxFor(m => m.bondUniqueId, new { @readonly = "readonly" }));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondAmount, AppResources.lblAmountUsd));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // The script may overwrite this value when the license type changes, replacing
                // what the model rendered.
                Write(Html.cTextBoxFor(m => m.BondAmount));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondReason, AppResources.lblBondReason));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // Under the MO jurisdiction the script adds and removes options in this list (BP,
                // IRP, IFTA) according to the license type.
                Write(Html.cDropDownListFor(m => m.BondReason, Model.BondReasonList));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondEffDate, AppResources.lblBondEffDate));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.BondEffDate));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondExpDate, AppResources.lblBondExpDate));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // The expiry date is the only field clearValue empties; it is also enabled or
                // disabled by bond type.
                Write(Html.cTextBoxFor(m => m.BondExpDate));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondNbr, AppResources.lblBondNbr));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // Bond number is emptied and disabled when the bond type is CSH.
                Write(Html.cTextBoxFor(m => m.BondNbr));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BankName, AppResources.lblBankName));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                // Bank name is a text area, treated in the script the same way as the bond number.
                Write(Html.cTextAreaFor(m => m.BankName, new { row = 2 }));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondPrdFrmDate, AppResources.lblBondPrdFromDate));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.BondPrdFrmDate));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                        <div class=\"col-xl-3 col-lg-4 col-md-6 col-sm-6 marginBottom_12p\">\r\n                            <div class=\"input-label\">\r\n                                ");
                Write(Html.cLabelFor(m => m.BondPrdToDate, AppResources.lblBondPrdToDate));
                WriteLiteral("\r\n                            </div>\r\n                            <div class=\"input-box\">\r\n                                ");
                Write(Html.cTextBoxFor(m => m.BondPrdToDate));
                WriteLiteral("\r\n                            </div>\r\n                        </div>\r\n                    </div>\r\n                </div>\r\n            </div>\r\n        </div>\r\n");
                // The comments panel appears only for internal sessions; external sessions get no
                // comments markup at all.
                if (context.IsInternal)
                {
                    // The component is invoked in one of three ways, all with commentCount 1 and
                    // screenName "Bond", and the arguments differ by case.
                    if (Model.commentsVM1 != null)
                    {
                        // Only a non-null, non-empty CommentList passes the comments model
                        // through. For example, a list holding 2 comments goes to the component,
                        // while an empty list falls to the call below, which has no commentsVM
                        // argument.
                        if (Model.commentsVM1.CommentList != null && Model.commentsVM1.CommentList.Count() > 0)
                        {
                            Write(await Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new { displayPage = DisplayPage.BondMgmtComments, commentCount = 1, commentsVM = Model.commentsVM1, screenName = "Bond" }));
                        }
                        else
                        {
                            Write(await Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new { displayPage = DisplayPage.BondMgmtComments, commentCount = 1, screenName = "Bond" }));
                        }
                    }
                    else
                    {
                        // When commentsVM1 is null, the model's commentVisible flag is passed
                        // instead of a comments model.
                        Write(await Component.InvokeAsync(PVCommentsViewComponent.ComponentName, new { displayPage = DisplayPage.BondMgmtComments, commentCount = 1, screenName = "Bond", commentVisible = Model.commentVisible }));
                    }
                }
                // The button bar is still inside the form, so Proceed and the other buttons belong
                // to it.
                WriteLiteral("\r\n            <div class=\"bottom-button \">\r\n                <ul>\r\n                    <li>");
                Write(Html.cButton(Buttons.Proceed));
                WriteLiteral("</li>\r\n                    <li>");
                Write(Html.cButton(Buttons.Cancel));
                WriteLiteral("</li>\r\n                    <li>");
                // The Quit button's click script returns false when giveAlertMessageForQuit
                // returns a falsy value, which cancels the button's default action.
                Write(Html.cButton(Buttons.Quit, "if(!giveAlertMessageForQuit()) return false"));
                WriteLiteral("</li>\r\n                    <li> ");
                // Help is linked to the Bond help module.
                Write(Html.cButton(Buttons.Help, HelpModule.Bond));
                WriteLiteral("</li>\r\n                </ul>\r\n            </div>\r\n        </div>\r\n");
            }

            // On document ready, the two setters run once before any handler is bound. This makes
            // the enabled or disabled state match the values rendered from the model. For example,
            // a model with license type IFTA has its LocNo value emptied and disabled at load. The
            // helper functions are declared inside the ready callback and hoisted within it, so
            // calling them above their declarations works, but they are not reachable from other
            // scripts.
            WriteLiteral("\r\n<script type=\"text/javascript\">\r\n    $(document).ready(function () {\r\n        setEnableDisableFieldsForBondType();\r\n        setEnableDisableLocNo();\r\n        $(\"#");
            Write(Html.cIdFor(m => m.BondType));
            // clearValue runs before the enable or disable step, so the expiry date is emptied
            // even when the new bond type keeps it enabled.
            WriteLiteral("\").change(function () {\r\n            clearValue();\r\n            setEnableDisableFieldsForBondType();\r\n        });\r\n        $(\"#");
            Write(Html.cIdFor(m => m.LicenseType));
            // The order is amount, then location number, then option lists. setAmount and
            // setBondTypeReson are not run at load, so the rendered amount and option lists stay
            // as the model gave them until the license type changes.
            WriteLiteral("\").change(function () {\r\n            setAmount();\r\n            setEnableDisableLocNo();\r\n            setBondTypeReson();\r\n        });\r\n\r\n        function setBondTypeReson() {\r\n            var licenseType = $(\"#");
            Write(Html.IdFor(m => m.LicenseType));
            // The jurisdiction check is done in the browser by writing BaseJuris into a string
            // literal and comparing it with 'MO' using ==. That is an exact, case-sensitive match,
            // unlike the server-side check above. License types other than IFTA and IRP leave both
            // lists unchanged.
            WriteLiteral("\").val();\r\n            if (licenseType != undefined && \'");
            Write(UtilSettings.BaseJuris);
            WriteLiteral("\' == \'");
            Write("MO");
            WriteLiteral("\') {\r\n                if(licenseType == \'");
            Write("IFTA");
            // For IFTA, the COD, ILC and SRT bond types and the BP and IRP reasons are removed,
            // and CSH and IFTA are appended only if missing. The existence checks keep the options
            // from doubling: switching IFTA, then IRP, then IFTA again leaves a single CSH option.
            // These selectors use the literal ids BondType and BondReason rather than the id
            // helpers.
            WriteLiteral("\')\r\n                {\r\n                    $(\"#BondType option[value=\'COD\']\").remove();\r\n                    $(\"#BondType option[value=\'ILC\']\").remove();\r\n                    $(\"#BondType option[value=\'SRT\']\").remove();\r\n                    var optionExists = ($(\"#BondType option[value=\'CSH\']\").length > 0);\r\n                    if (!optionExists) {\r\n                        $(\'#BondType\').append(\"<option value=\'CSH\'>CSH - CASH</option>\");\r\n                    }\r\n\r\n                    $(\"#BondReason option[value=\'BP\']\").remove();\r\n                    $(\"#BondReason option[value=\'IRP\']\").remove();\r\n                    var IFTAExists = ($(\"#BondReason option[value=\'IFTA\']\").length > 0);\r\n                    if (!IFTAExists) {\r\n                        $(\'#BondReason\').append(\"<option value=\'IFTA\'>IFTA - IFTA</option>\");\r\n                    }\r\n                }\r\n                else if (licenseType == \'");
            Write("IRP");
            // The IRP branch mirrors the IFTA one: it removes CSH and the IFTA reason, then
            // re-appends COD, ILC, SRT, BP and IRP where absent. Re-added options go to the end of
            // each list.
            WriteLiteral("\')\r\n                {\r\n                    $(\"#BondType option[value=\'CSH\']\").remove();\r\n                    var CODExists = ($(\"#BondType option[value=\'COD\']\").length > 0);\r\n                    var ILCExists = ($(\"#BondType option[value=\'ILC\']\").length > 0);\r\n                    var SRTExists = ($(\"#BondType option[value=\'SRT\']\").length > 0);\r\n                    if (!CODExists) {\r\n                        $(\'#BondType\').append(\"<option value=\'COD\'>COD - CERTIFICATE OF DEPOSIT</option>\");\r\n                    }\r\n                    if (!ILCExists) {\r\n                        $(\'#BondType\').append(\"<option value=\'ILC\'>ILC - IRREVOCABLE LETTER OF CREDIT</option>\");\r\n                    }\r\n                    if (!SRTExists) {\r\n                        $(\'#BondType\').append(\"<option value=\'SRT\'>SRT - SURETY</option>\");\r\n                    }\r\n\r\n                    $(\"#BondReason option[value=\'IFTA\']\").remove();\r\n                    var BPExists = ($(\"#BondReason option[value=\'BP\']\").length > 0);\r\n                    var IRPExists = ($(\"#BondReason option[value=\'IRP\']\").length > 0);\r\n                    if (!BPExists) {\r\n                        $(\'#BondReason\').append(\"<option value=\'BP\'>BP - BOOK PERMITS</option>\");\r\n                    }\r\n                    if (!IRPExists) {\r\n                        $(\'#BondReason\').append(\"<option value=\'IRP\'>IRP - IRP PAYMENT PLAN</option>\");\r\n                    }\r\n                } \r\n            }\r\n        }\r\n\r\n        function setAmount()\r\n        {\r\n            var licenseType = $(\"#");
            Write(Html.IdFor(m => m.LicenseType));
            // The bond amount depends on the license type: CNG or LPG gets FuelTaxBondAmount, IFTA
            // gets IftaBondAmount, IRP gets IRPBondAmount, and any other value empties the box.
            // The setting values are written into the script when the page is rendered. For
            // example, choosing LPG puts FuelTaxBondAmount into the amount field.
            WriteLiteral("\").val();\r\n            if (licenseType != undefined) {\r\n                if(licenseType ==\'");
            Write("CNG");
            WriteLiteral("\' || licenseType == \'");
            Write("LPG");
            WriteLiteral("\')\r\n                {\r\n                    $(\"#");
            Write(Html.IdFor(m => m.BondAmount));
            WriteLiteral("\").val(\'");
            Write(UtilSettings.FuelTaxBondAmount);
            WriteLiteral("\');\r\n                }\r\n                else {\r\n                    if(licenseType == \'");
            Write("IFTA");
            WriteLiteral("\')\r\n                    {\r\n                        $(\"#");
            Write(Html.IdFor(m => m.BondAmount));
            WriteLiteral("\").val(\'");
            Write(UtilSettings.IftaBondAmount);
            WriteLiteral("\');\r\n                    }else if(licenseType == \'");
            Write("IRP");
            WriteLiteral("\')\r\n                    {\r\n                        $(\"#");
            Write(Html.IdFor(m => m.BondAmount));
            WriteLiteral("\").val(\'");
            Write(UtilSettings.IRPBondAmount);
            WriteLiteral("\');\r\n                    } else {\r\n                        $(\"#");
            Write(Html.IdFor(m => m.BondAmount));
            WriteLiteral("\").val(\"\");\r\n                    }\r\n                }\r\n            }\r\n        }\r\n        function setEnableDisableLocNo()\r\n        {\r\n            var licenseType = $(\"#");
            Write(Html.IdFor(m => m.LicenseType));
            // Only CNG and LPG make LocNo enabled and required. Every other license type empties
            // it, disables it and removes the required check, so a previously typed location
            // number is lost on such a change.
            WriteLiteral("\").val();\r\n            if (licenseType != undefined) {\r\n\r\n                if(licenseType ==\'");
            Write("CNG");
            WriteLiteral("\' || licenseType == \'");
            Write("LPG");
            WriteLiteral("\')\r\n                {\r\n                    setRequiredFieldValidation(\"#");
            Write(Html.cIdFor(m => m.LocNo));
            WriteLiteral("\");\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.LocNo));
            WriteLiteral("\'));\r\n                }\r\n                else {\r\n                    $(\"#");
            Write(Html.IdFor(m => m.LocNo));
            WriteLiteral("\").val(\"\");\r\n                    disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.LocNo));
            WriteLiteral("\'));\r\n                    removeRequiredFieldValidation(\"#");
            Write(Html.cIdFor(m => m.LocNo));
            WriteLiteral("\")\r\n\r\n                }\r\n            }\r\n        }\r\n        function setEnableDisableFieldsForBondType()\r\n        {\r\n            var bondType = $(\"#");
            Write(Html.IdFor(m => m.BondType));
            // The bond type is compared with === and decides three fields: CSH enables the expiry
            // date but disables and empties the bond number and bank name, while COD and SRT
            // enable all three. Any other value, including ILC, disables all three without
            // clearing them. When the bond type element is missing, all three are also disabled.
            WriteLiteral("\").val();\r\n\r\n            if(bondType != undefined)\r\n            {\r\n\r\n                if(bondType === \'");
            Write("CSH");
            WriteLiteral("\')\r\n                {\r\n\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondExpDate));
            WriteLiteral("'));\r\n                    disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondNbr));
            WriteLiteral("\'));\r\n                    disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BankName));
            WriteLiteral("\'));\r\n                    $(\"#");
            Write(Html.IdFor(m => m.BondNbr));
            WriteLiteral("\").val(\"\");\r\n                    $(\"#");
            Write(Html.IdFor(m => m.BankName));
            WriteLiteral("\").val(\"\");\r\n\r\n                }\r\n                else if(bondType === \'");
            Write("COD");
            WriteLiteral("\')\r\n                {\r\n\r\n\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondExpDate));
            WriteLiteral("\'));\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondNbr));
            WriteLiteral("\'));\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BankName));
            WriteLiteral("\'));\r\n                }\r\n                else if (bondType === \'");
            Write("SRT");
            WriteLiteral("\') {\r\n\r\n\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondExpDate));
            WriteLiteral("'));\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondNbr));
            WriteLiteral("\'));\r\n                    enableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BankName));
            WriteLiteral("\'));\r\n                }\r\n                else {\r\n\r\n\r\n                    disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondExpDate));
            WriteLiteral("\'));\r\n                    disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondNbr));
            WriteLiteral("\'));\r\n                    disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BankName));
            WriteLiteral("\'));\r\n                }\r\n            }\r\n            else {\r\n\r\n\r\n                disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondExpDate));
            WriteLiteral("'));\r\n                disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BondNbr));
            WriteLiteral("\'));\r\n                disableControlByElement($(\'#");
            Write(Html.IdFor(m => m.BankName));
            // Only the expiry date is reset when the bond type changes; the bond number and bank
            // name keep their values unless the CSH branch empties them.
            WriteLiteral("\'));\r\n            }\r\n        }\r\n        function clearValue()\r\n        {\r\n");
            WriteLiteral("\r\n            $(\"#");
            Write(Html.IdFor(m => m.BondExpDate));
            WriteLiteral("\").val(\"\");\r\n\r\n\r\n        }\r\n    })\r\n</script>\r\n");
        }

        /// <summary>
        /// Properties marked RazorInject are filled in when the page is activated; the = null
        /// initializers are only placeholders until then. This accessor supplies the HttpContext
        /// whose session yields the context object.
        /// </summary>
        [RazorInject]
        public IHttpContextAccessor httpContextAccessor { get; private set; } = null;

        [RazorInject]
        public IModelExpressionProvider ModelExpressionProvider { get; private set; } = null;

        [RazorInject]
        public IUrlHelper Url { get; private set; } = null;

        /// <summary>
        /// Used to invoke the page header and comments view components.
        /// </summary>
        [RazorInject]
        public IViewComponentHelper Component { get; private set; } = null;

        [RazorInject]
        public IJsonHelper Json { get; private set; } = null;

        /// <summary>
        /// Strongly typed to BondVM, so every m =&gt; m.X expression in the markup and in the
        /// script's id lookups is checked against that model.
        /// </summary>
        [RazorInject]
        public IHtmlHelper<BondVM> Html { get; private set; } = null;
    }
}
#pragma warning restore 1591
