/*
 * Moves a permit supplement's fees into an enterprise cart and handles the other Billing page
 * events: delivery method, PDF attachments, start and end dates, rule checks and cancel. Most
 * handlers read the permit key from the session context (account, code, year, month, supplement
 * sequence and number) and reload the supplement or permit through the service locator on each
 * request. Adding to the cart converts supplement fees into enterprise fee DTOs, sends them under
 * the invoice number, then redirects. Attachments exist only as gvDocuments rows and as files in a
 * temp folder, and GetFileList rebuilds the list from the grid each time. The rule helpers merge
 * regular and static rule parameters before passing them to the special-condition service.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using System.Web.UI.WebControls;

namespace WebApp.Billing
{
    public partial class Billing : GenUtil.Util.McsPage
    {
        #region addToEnterpriseAndProceed
        /// <summary>
        /// isProceed picks where the user goes after a successful add: false stores a cart message
        /// in the session and goes to "MainMenu", true goes to "CartPayment". The method returns
        /// without redirecting when validation fails, when the invoice is already in a cart, or
        /// when addToCart reports errors.
        /// </summary>
        private void addToEnterpriseAndProceed(bool isProceed)
        {
            // The same session context supplies every key used below, so the supplement and the
            // permit loaded next describe the same permit.
            GenUtil.Util.SessionContext sessionContext = GenUtil.Util.OO.ODOWSettings.SessionContext;
            AppErrors errors = new AppErrors();

            // The supplement's InvoiceNbr links this permit to the enterprise cart and is used for
            // the duplicate check, the add and the re-read of the cart.
            GenUtil.Dto.OO.ODSupplementDto odSuppDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(
                        sessionContext.getPermitAccountNo(),
                        sessionContext.getPermitCd(),
                        sessionContext.getPermitCcYy(),
                        sessionContext.getPermitSupSeqNo(),
                        sessionContext.getSupplementNbr(),
                        sessionContext.PermitMm);

            // The permit DTO is used only for the start-date check that follows.
            GenUtil.Dto.OO.ODPermitDto odPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(sessionContext.Can, sessionContext.getPermitCd(), sessionContext.getPermitCcYy(), sessionContext.PermitSupSeqNo, sessionContext.PermitMm);

            // Errors from this check land in errors, which SetValidateMessage tests next, so a
            // failed check stops all cart work.
            validateSingleStartDateWhenInvoice(odPermitDto, odSuppDto, sessionContext, errors);


            // Everything below runs only when SetValidateMessage returns true for the errors
            // collected so far.
            if (SetValidateMessage(errors))
            {
                //check if enterprise record exist
                Utility.Standard.Dto.Enterprise.MvCartInvPayDto mvCartInvPayDto = GenServiceLayer.service.GenServiceFactory.getCartService().getMvCartInvPayDtobyInvId(odSuppDto.InvoiceNbr);
                // A cart/invoice-payment record that already exists for this invoice means it was
                // added before, so PERMITBILL18 is shown and nothing is sent twice.
                if (mvCartInvPayDto != null)
                {
                    errors.addAppError(GenUtil.Util.UtilSettings.ApplicationMessages("PERMITBILL18"));
                    SetValidateMessage(errors);
                    return;
                }

                // Supplement fees are built with the user id upper-cased and trimmed, so " abc "
                // is passed as "ABC".
                List<GenUtil.Dto.OO.ODSuppFeeDto> odSuppFeeDtoList = convertToODSupplementFeeDto(sessionContext, sessionContext.UserId.ToUpper().Trim()); 
                  
                // Fee type codes are loaded for the base jurisdiction and passed to the converter
                // together with the supplement fee list.
                List<GenUtil.Dto.OO.CdPermitFeeTypeDto> cdPermitFeeTypeDtoList = PermitServiceLayer.Service.odowServiceLocator.getCdPermitFeeTypeService().getCdPermitFeeTypeDtoList(GenUtil.Util.OO.ODOWSettings.BaseJuris);
                
                // Each supplement fee becomes one enterprise fee line, so an empty fee list sends
                // an empty list to addToCart.
                List<GenUtil.Dto.Enterprise.MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = converToMvSrvcTransFeeDtoList(cdPermitFeeTypeDtoList, odSuppFeeDtoList, sessionContext);


                // ADD TO ENTERPRISE/COMMONWEB
                errors = PermitServiceLayer.Service.odowServiceLocator.getPaymentService().addToCart(odSuppDto.InvoiceNbr, mvSrvcTransFeeDtoList);
                
                //retrieve the cart id
                mvCartInvPayDto = GenServiceLayer.service.GenServiceFactory.getCartService().getMvCartInvPayDtobyInvId(odSuppDto.InvoiceNbr);

                // The cart is re-read before errors are checked. A non-null result from
                // extractErrors means the add failed: the text is shown through the page validator
                // and no redirect happens.
                if (GenUtil.Util.AppUtil.extractErrors(errors) != null)
                {
                    CustomValidatorBilling.IsValid = false;
                    CustomValidatorBilling.ErrorMessage = GenUtil.Util.AppUtil.extractString(errors);
                    return;
                }
                // The add-only path passes the new cart id into PERMITBILL19, so cart 1234 appears
                // in the message shown on the main menu.
                if (!isProceed)
                {
                    // The message is kept in IrpMessage so that the page reached by the redirect
                    // can show it.
                    sessionContext.IrpMessage = GenUtil.Util.UtilSettings.ApplicationMessages("PERMITBILL19", new string[] { mvCartInvPayDto.CartId.ToString() }).getMessage();
                    GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false,true);
                }
                else
                {
                    // The proceed path goes straight to the payment page without storing a
                    // message.
                    GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("CartPayment"), false, false,true);
                }
            }
        }
        #endregion



        #region Events
        /// <summary>
        /// Adds to the cart without proceeding to payment, so on success the user goes back to the
        /// main menu.
        /// </summary>
        protected void btnAddToCart_Click(object sender, EventArgs e)
        {
            addToEnterpriseAndProceed(false);

            // IrpFunction is set only after addToEnterpriseAndProceed returns, whatever the
            // outcome of the add.
            GenUtil.Util.OO.ODOWSettings.SessionContext.IrpFunction = "CART_PAYMENT";
        }

        #endregion

        #region  Information Conversion

        /// <summary>
        /// Builds a common payment DTO from the supplement: invoice and account numbers are copied,
        /// RefNbr is blank and the status starts as INITIALIZED.
        /// </summary>
        private GenUtil.Dto.OO.McsCommonPayDto convertToCommonPaymentDto(GenUtil.Dto.OO.ODSupplementDto odSuppDto)
        {

            GenUtil.Dto.OO.McsCommonPayDto commonPayDto = new GenUtil.Dto.OO.McsCommonPayDto();

            // The invoice number carries over so that the payment record can be matched back to
            // this supplement.
            commonPayDto.InvoiceNbr = odSuppDto.InvoiceNbr;
            commonPayDto.Can = odSuppDto.AccountNbr;
            commonPayDto.RefNbr = "";
            commonPayDto.Status = GenUtil.Util.OO.ODOWConstants.McsCommonPayStatus.INITIALIZED;

            // The delivery type is copied as it is, null included.
            commonPayDto.ElecDelType = odSuppDto.DeliveryType;
            // Delivery details are read only for a non-blank type: a type of " " trims to "", so
            // ElecDelDetail stays unset and the session key is left in place.
            if (odSuppDto.DeliveryType!=null && !odSuppDto.DeliveryType.Trim().Equals(""))
            {
                // The session value is removed right after it is read, so the details are used
                // once and a later call finds nothing.
                commonPayDto.ElecDelDetail = (string)Session[GenUtil.Util.SessionKeys.DELIVERY_DETAILS];
                Session.Remove(GenUtil.Util.SessionKeys.DELIVERY_DETAILS);
            }
            
            return commonPayDto;
        }

        // Document
        private List<GenUtil.Dto.McsDocumentDto> converttoMcsDocumentDto(Dictionary<string, string> DocDic)
        {
            // Document names already on the session context decide whether each incoming document
            // counts as complete.
            GenUtil.Util.SessionContext context = GenUtil.Util.OO.ODOWSettings.SessionContext;
            List<GenUtil.Dto.McsDocumentDto> McsDocumentDtoList = new List<GenUtil.Dto.McsDocumentDto>();
            Dictionary<string, string> docAppDic = new Dictionary<string, string>();
            docAppDic = context.getDocumentNameArray();

            // Each DocDic entry becomes one document DTO. The lookup key is the part of the entry
            // key before the first '-', trimmed, so "INS - Insurance" is looked up as "INS".
            foreach (KeyValuePair<string, string> keyValue in DocDic)
            {
                GenUtil.Dto.McsDocumentDto mcsDocumentDto = new GenUtil.Dto.McsDocumentDto();
                mcsDocumentDto.AccountNbr = context.PermitAccountNo;
                mcsDocumentDto.ApplicationType = GenUtil.Util.AppType.OO;
                // A match means the session already holds a reference for this document type.
                if (docAppDic.ContainsKey(keyValue.Key.Split('-')[0].Trim()))
                {
                    // The stored reference must be numeric text, because Convert.ToInt32 throws
                    // FormatException otherwise; matched documents are marked "C".
                    mcsDocumentDto.DocRefNbr = Convert.ToInt32(docAppDic[keyValue.Key.Split('-')[0].Trim()]);
                    mcsDocumentDto.DocStatInd = "C";
                }
                else
                {
                    // Unmatched documents get reference 0 and take their status from the DocDic
                    // value.
                    mcsDocumentDto.DocRefNbr = 0;
                    mcsDocumentDto.DocStatInd = keyValue.Value;
                }

                McsDocumentDtoList.Add(mcsDocumentDto);
            }
            return McsDocumentDtoList;
        }

        /// <summary>
        /// Builds one document-to-permit relation per DocDic key. The document type is the key
        /// prefix before '-', and the permit fields come from the session context, so every
        /// relation points at the current permit and supplement.
        /// </summary>
        private List<GenUtil.Dto.McsDocumentRelCparsDto> converttoMcsDocRelCparsDtoList(GenUtil.Util.SessionContext context, Dictionary<string, string> DocDic)
        {
            List<GenUtil.Dto.McsDocumentRelCparsDto> McsDocRelCparsDto = new List<GenUtil.Dto.McsDocumentRelCparsDto>();
            foreach (string key in DocDic.Keys)
            {
                GenUtil.Dto.McsDocumentRelCparsDto mcsDocRelCparsDto = new GenUtil.Dto.McsDocumentRelCparsDto();
                mcsDocRelCparsDto.AccountNbr = context.PermitAccountNo;
                mcsDocRelCparsDto.DocType = key.Split('-')[0].Trim();
                mcsDocRelCparsDto.PermitCcyy = context.PermitCcYy;
                mcsDocRelCparsDto.PermitMm = context.PermitMm;
                mcsDocRelCparsDto.PermitCd = context.PermitCd;
                // Renew and replacement functions store an empty permit number; every other
                // function stores the number typed in PermitNoTxt.
                if (GenUtil.Util.StringUtil.equalsIgnoreCaseOr(context.IrpFunction, GenUtil.Util.OO.ODOWConstants.PermitSupplementType.RENEW_PERMIT, GenUtil.Util.OO.ODOWConstants.PermitSupplementType.REPLACEMENT))
                {
                    mcsDocRelCparsDto.PermitNbr = string.Empty;
                }
                else
                {
                    // The text box is trimmed, so " 1234 " is stored as "1234".
                    mcsDocRelCparsDto.PermitNbr = PermitNoTxt.Text.Trim();
                }
                // The session context's permit number is overwritten with the text box value on
                // every pass, including for renew and replacement, where the DTO itself carries an
                // empty number.
                context.setPermitNo(PermitNoTxt.Text.Trim());
                mcsDocRelCparsDto.SeqNbr = context.PermitSupSeqNo;
                mcsDocRelCparsDto.SupNbr = context.getSupplementNbr();
                // The vehicle id comes from the "VehId" session entry, converted to text and then
                // to an int.
                mcsDocRelCparsDto.VehId = GenUtil.Util.StringUtil.ConvertToInt(Convert.ToString(Session["VehId"]));
                mcsDocRelCparsDto.ModuleName = "Billing";
                McsDocRelCparsDto.Add(mcsDocRelCparsDto);
            }
            return McsDocRelCparsDto;
        }

        /// <summary>
        /// Loads the "Billing" document relations for the current context and fetches each related
        /// document by DocNbr, then pairs relations and documents by position into a type-to-status
        /// dictionary.
        /// </summary>
        private void setDocumentDetails(GenUtil.Util.SessionContext context)
        {
            string moduleName = "Billing";
            // The module name "Billing" limits the relations to those written by this page, which
            // also stamps ModuleName "Billing".
            List<GenUtil.Dto.McsDocumentRelCparsDto> mcsDocRelCparsDtoList = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, moduleName);
            List<GenUtil.Dto.McsDocumentDto> mcsDocumentDtoList = new List<GenUtil.Dto.McsDocumentDto>();

            foreach (GenUtil.Dto.McsDocumentRelCparsDto record in mcsDocRelCparsDtoList)
            {
                GenUtil.Dto.McsDocumentDto mcsDocumentDto = new GenUtil.Dto.McsDocumentDto();
                // Documents are fetched in relation order, so index i in both lists refers to the
                // same document.
                mcsDocumentDto = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(record.DocNbr);
                mcsDocumentDtoList.Add(mcsDocumentDto);
            }

            Dictionary<string, string> DocDic = new Dictionary<string, string>();
            // The loop runs over the document count, which equals the relation count because one
            // document is added per relation.
            for (int i = 0; i < mcsDocumentDtoList.Count; i++)
            {
                // Dictionary.Add throws ArgumentException if two relations share the same DocType.
                DocDic.Add(mcsDocRelCparsDtoList[i].DocType, mcsDocumentDtoList[i].DocStatInd);
            }
        }
        /// <summary>
        /// Writes the statuses chosen in UCDocumentCollection1 back to the stored "Billing"
        /// documents. A document is updated only when its relation's type matches a key, ignoring
        /// case, and types with no matching key are left as they are.
        /// </summary>
        private void updateDocumentDetails(GenUtil.Util.SessionContext context)
        {
            string moduleName = "Billing";
            List<GenUtil.Dto.McsDocumentRelCparsDto> mcsDocRelCparsDtoList = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentRelCparsDtoList(context, moduleName);
            List<GenUtil.Dto.McsDocumentDto> mcsDocumentDtoList = new List<GenUtil.Dto.McsDocumentDto>();
            // The user control's dictionary maps document type to the status picked on screen.
            Dictionary<string, string> DocDic = UCDocumentCollection1.getDocDic();
            int i = 0;

            // With no selections nothing is loaded or written.
            if (DocDic.Count > 0)
            {
                foreach (GenUtil.Dto.McsDocumentRelCparsDto record in mcsDocRelCparsDtoList)
                {
                    GenUtil.Dto.McsDocumentDto mcsDocumentDto = new GenUtil.Dto.McsDocumentDto();
                    mcsDocumentDto = PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().getMcsDocumentDto(record.DocNbr);
                    mcsDocumentDtoList.Add(mcsDocumentDto);
                }

                // i follows this loop so that each document is compared using the relation at the
                // same position, because both lists were built in relation order.
                foreach (GenUtil.Dto.McsDocumentDto mcsDocumentDto in mcsDocumentDtoList)
                {
                    foreach (string key in DocDic.Keys)
                    {
                        // The comparison ignores case, so a key "ins" updates a relation of type
                        // "INS".
                        if (GenUtil.Util.StringUtil.equalsIgnoreCase(mcsDocRelCparsDtoList[i].DocType, key))
                        {
                            mcsDocumentDto.DocStatInd = DocDic[key];
                            PermitServiceLayer.Service.odowServiceLocator.getMcsDocumentService().updateMcsDocumentDto(mcsDocumentDto);
                            // Only the first matching key is applied and saved for each document.
                            break;
                        }
                    }

                    // i goes up for every document, matched or not, to keep the pairing with the
                    // relation list.
                    i++;
                }
            }
        }

        #endregion


        #region SelectedIndexChanged
        /// <summary>
        /// Shows the controls that fit the chosen delivery method and sets the electronic delivery
        /// dropdown to match, then runs that dropdown's own handler so that its dependent controls
        /// update too.
        /// </summary>
        protected void ddlDeliveryMethod_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Everything optional is hidden first, so moving away from pickup or courier does not
            // leave their controls on screen.
            lblPickupLoction.Visible = false;
            lblPickupLocSep.Visible = false;
            ddlPickupLocation.Visible = false;
            trCour.Visible = false;
            trElectronicDelivery.Visible = true;

            // Pickup, courier and mail all set the electronic delivery value to "P"; only pickup
            // shows the location list and only courier shows the courier row.
            if (ddlDeliveryMethod.SelectedValue == "P")
            {
                lblPickupLoction.Visible = true;
                lblPickupLocSep.Visible = true;
                ddlPickupLocation.Visible = true;
                ElecDelDdl.SelectedValue = "P";// local user will pick up the permit in local office
            }
            else if (ddlDeliveryMethod.SelectedValue == "C")
            {
                trCour.Visible = true;
                ElecDelDdl.SelectedValue = "P";// local user will  get the permit from cour
            }
            else if (ddlDeliveryMethod.SelectedValue == "M")
            {
                ElecDelDdl.SelectedValue = "P";// local user will  get the permit from mail
            }
            else
            {
                // Any other choice defaults from the permit definition: property 136 when the
                // function is "CPR", otherwise 104, both looked up for the base jurisdiction,
                // permit code and permit sequence.
                GenUtil.Util.SessionContext context = GenUtil.Util.UtilSettings.SessionContext;
                GenUtil.Util.OO.CdPermitDefinitionDto cdPermitDefinitionDto = null;
                // DEFAULT DELIVERY METHOD BASED ON PERMIT_DEFINITION TABLE VALUE
                if (GenUtil.Util.StringUtil.equalsIgnoreCaseOr(context.IrpFunction
                    , "CPR"))
                {
                    // The CPR branch reads a different property number from the same definition
                    // service.
                    cdPermitDefinitionDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(GenUtil.Util.OO.ODOWSettings.BaseJuris,
                        context.getPermitCd(), 136, context.PermitSeqNbr);
                }
                else
                {
                    cdPermitDefinitionDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto( //Property_Cd = 104
                        GenUtil.Util.OO.ODOWSettings.BaseJuris, context.getPermitCd(), 104, context.PermitSeqNbr);
                }
                // Only internal users with a definition row use its value: a value equal to
                // Constants.YES (ignoring case) gives "P", any other value gives "M".
                if (context.IsInternal && cdPermitDefinitionDto != null)
                {
                    if (GenUtil.Util.StringUtil.equalsIgnoreCase(cdPermitDefinitionDto.getPropertyValue(), GenUtil.Util.Constants.YES))
                    {
                        ElecDelDdl.SelectedValue = "P";// local user will pick up the permit in local office                        
                    }
                    else
                    {
                        ElecDelDdl.SelectedValue = "M";// local user will  get the permit from mail                        
                    }
                }
                else
                {
                    // Also reached by internal users when no definition row is found, so a missing
                    // row falls back to mail.
                    ElecDelDdl.SelectedValue = "M"; // For external user, Select Mail first
                }

            }
            // Setting SelectedValue in code does not raise SelectedIndexChanged in ASP.NET, so the
            // handler is called directly to keep the page consistent.
            ElecDelDdl_SelectedIndexChanged(ElecDelDdl, new EventArgs());
        }
        #endregion



        #region others
        /// <summary>
        /// Maps each supplement fee to one enterprise service-transaction fee in input order, so
        /// two fees give two lines and an empty list gives an empty list.
        /// </summary>
        private List<GenUtil.Dto.Enterprise.MvSrvcTransFeeDto> converToMvSrvcTransFeeDtoList(List<GenUtil.Dto.OO.CdPermitFeeTypeDto> cdPermitFeeTypeDtoList, List<GenUtil.Dto.OO.ODSuppFeeDto> odsuppfeeDtoList, GenUtil.Util.SessionContext context)
        {
            List<GenUtil.Dto.Enterprise.MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<GenUtil.Dto.Enterprise.MvSrvcTransFeeDto>();
            foreach (GenUtil.Dto.OO.ODSuppFeeDto suppfeeDto in odsuppfeeDtoList)
            {
                // Convert Adm Fee
                GenUtil.Dto.Enterprise.MvSrvcTransFeeDto mvSrvcTransFeeDto = new GenUtil.Dto.Enterprise.MvSrvcTransFeeDto();
                
                mvSrvcTransFeeDto.SrvcTransFeeNm = suppfeeDto.Adm_FeeType; 
                mvSrvcTransFeeDto.SrvcTransGlCd = suppfeeDto.GlCode; 
                mvSrvcTransFeeDto.SrvcFeeAmt = suppfeeDto.Adm_FeeAmount;
                // All lines are dated today on the server clock, not with any date from the
                // supplement.
                mvSrvcTransFeeDto.SrvcTransDt = DateTime.Today;
                mvSrvcTransFeeDto.OrAmt = 0;
                mvSrvcTransFeeDto.OrAuth = "";
                // No override is recorded: the override amount is 0, the authority is blank and
                // the flag is Constants.NO.
                mvSrvcTransFeeDto.OverF = GenUtil.Util.Constants.NO;
                mvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDto);
            }
            return mvSrvcTransFeeDtoList;
        }

        /// <summary>
        /// Uploads one PDF attachment. Checks run in order: a non-empty file (else GEN4072), a PDF
        /// extension (else GEN4265), fewer than three rows (else GEN4082), and no row with the same
        /// name (GEN4081). The file is then saved to the temp folder, added to the grid, and
        /// GEN4073 is reported.
        /// </summary>
        protected void btnUpload_Click(object sender, EventArgs e)
        {
            GenUtil.Util.SessionContext context = GenUtil.Util.UtilSettings.SessionContext;
            AppErrors error = new AppErrors();

            // HasFile alone allows a zero-byte file, so the content length is checked as well.
            if (fuPmtAtt.HasFile && fuPmtAtt.FileContent.Length > 0)
            {
                // Path.GetFileName removes any client-side folder part, so only the bare name is
                // compared and saved.
                string fileName = Path.GetFileName(fuPmtAtt.FileName);

                // The extension comparison ignores case, so "form.PDF" passes.
                if (!Path.GetExtension(fuPmtAtt.FileName).ToUpper().Equals(GenUtil.Util.OO.ODOWConstants.CredentialFileSuffix.PDF.ToUpper()))
                {
                    error.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4265", new string[] { Resources.Text.lblAttached }));
                }

                //** Check If  already 3 files have been selected
                else
                {
                    // The current attachments are read back from the grid rows, because the page
                    // keeps no other list.
                    List<GenUtil.Dto.OO.McsPermitAttachmentsDto> lstMcsPermitAttachmentsDto = GetFileList(false);
                    // Three is the limit: with 2 rows a third is accepted, with 3 the upload is
                    // refused.
                    if (lstMcsPermitAttachmentsDto.Count < 3) // if not 3 then Either 0,1 or 2 , so its a Safe point to add/check
                    {
                        // The name check is exact and case-sensitive, so "Form.pdf" and "form.pdf"
                        // count as different files. A duplicate shows its message and returns at
                        // once.
                        if (lstMcsPermitAttachmentsDto.Select(a => a.AttachmentName).ToList().Contains(fileName))
                        {
                          error.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4081"));
                          SetValidateMessage(error);
                          return;
                        }


                        GenUtil.Dto.OO.McsPermitAttachmentsDto mcsPermitAttachmentsDto = new GenUtil.Dto.OO.McsPermitAttachmentsDto();
                        // The temp folder is created on first use, so SaveAs does not fail on a
                        // missing folder.
                        if (!Directory.Exists(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath))
                        {
                            Directory.CreateDirectory(GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath);
                        }
                        FileInfo file =null;
                        file = new FileInfo(fileName);
                        // The stored name adds "_" and ApplNbr before the extension, so "form.pdf"
                        // with ApplNbr 57 becomes "form_57.pdf" inside the temp path. The path
                        // constant is joined by plain concatenation, so it has to end with a
                        // separator.
                        string RandName = GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + fileName.Replace(file.Extension, string.Empty) + "_" + context.ApplNbr.ToString() + file.Extension;

                        // The file is written to disk before the row appears, so each grid row
                        // shown has a saved file.
                        fuPmtAtt.SaveAs(RandName);
                        mcsPermitAttachmentsDto.AttachmentName = fileName;
                        // The grid keeps the bare name and id 0 for a new upload; GetFileList
                        // later reads them back from the label and hidden field.
                        mcsPermitAttachmentsDto.AttachmentId = 0;
                        lstMcsPermitAttachmentsDto.Add(mcsPermitAttachmentsDto);
                        // Rebinding replaces the rows with the list plus the new item, so the next
                        // GetFileList sees it.
                        gvDocuments.DataSource = lstMcsPermitAttachmentsDto;
                        gvDocuments.DataBind();


                        // GEN4073 goes into the same collection as the errors and is shown through
                        // SetValidateMessage below.
                        error.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4073"));
                    }
                    else
                    {
                        // Reached when three attachments already exist.
                        error.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4082"));
                    }
                    

                }
            }
            else
            {
                // Covers both no file chosen and an empty file.
                error.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4072"));
            }
            // Every branch that does not return early shows its message here.
            SetValidateMessage(error);
        }

        /// <summary>
        /// Rebuilds the attachment list from the grid: the name comes from the trimmed lblFile
        /// label and the id from the hdfAttachmentId hidden field. skepselected true leaves out the
        /// selected row, which is how the delete path drops it.
        /// </summary>
        private List<GenUtil.Dto.OO.McsPermitAttachmentsDto> GetFileList(bool skepselected)
        {
            List<GenUtil.Dto.OO.McsPermitAttachmentsDto> ListMcsPermitAttachmentsDto = new List<GenUtil.Dto.OO.McsPermitAttachmentsDto>();
            GenUtil.Dto.OO.McsPermitAttachmentsDto mcsPermitAttachmentsDto = null;

            foreach (GridViewRow row in gvDocuments.Rows)
            {
                // With skepselected false every row is kept; with true only the row at
                // SelectedIndex is skipped.
                if (!skepselected || row.RowIndex != gvDocuments.SelectedIndex)
                {
                    mcsPermitAttachmentsDto = new GenUtil.Dto.OO.McsPermitAttachmentsDto();
                    var lblFile = (Label)row.FindControl("lblFile");
                    string filename = lblFile.Text;
                    var hdfAttachmentId = row.FindControl("hdfAttachmentId") as HiddenField;
                    mcsPermitAttachmentsDto.AttachmentName = filename.Trim();
                    // Convert.ToInt32 throws FormatException on an empty hidden-field value, so
                    // every row must carry a numeric id.
                    mcsPermitAttachmentsDto.AttachmentId = Convert.ToInt32(hdfAttachmentId.Value);
                    ListMcsPermitAttachmentsDto.Add(mcsPermitAttachmentsDto);
                }
            }
            return ListMcsPermitAttachmentsDto;
        }

        /// <summary>
        /// Turns the delete link in every grid row on or off; each row must contain a LinkButton
        /// named btnDelete, or the cast fails.
        /// </summary>
        private void SetGvDocumentsEnable(bool isEnable)
        {
            foreach (GridViewRow row in gvDocuments.Rows)
            {
                ((LinkButton)row.FindControl("btnDelete")).Enabled = isEnable;
            }
        }


        /// <summary>
        /// Selecting a row removes that attachment: its file is deleted from the temp folder, the
        /// list is rebuilt without the selected row, and the grid is rebound.
        /// </summary>
        protected void gvDocuments_SelectedIndexChanged(object sender, EventArgs e)
        {
            var lblFile = (Label)(gvDocuments.SelectedRow.FindControl("lblFile"));
            string filename = (lblFile.Text);
            // Path.GetFileName strips any folder part from the label text before it is joined to
            // the temp path.
            filename = GenUtil.Util.OO.ODOWConstants.ReportFolderPath.Permit.ApplicationFromPdfTempPath + Path.GetFileName(filename);
            FileInfo file = new FileInfo(filename);
            // FileInfo.Delete does nothing when the file does not exist, so removing a row whose
            // file is already gone does not throw.
            file.Delete();
            List<GenUtil.Dto.OO.McsPermitAttachmentsDto> lstMcsPermitAttachmentsDto = GetFileList(true);
            // The selection is cleared before rebinding so that the old index does not select a
            // different row in the shorter list.
            gvDocuments.SelectedIndex = -1;
            gvDocuments.DataSource = lstMcsPermitAttachmentsDto;
            gvDocuments.DataBind();

        }

        /// <summary>
        /// Builds the parameter list the forward rules need, regular parameters first and then the
        /// caller's static ones, and lets the special-condition service fill the three error
        /// collections.
        /// </summary>
        private void validateForword(AppErrors Errors, AppErrors apperrorsForwardToHO, AppErrors appErrorsForwardToIssuer, GenUtil.Util.SessionContext context
          , GenUtil.Dto.OO.ODSupplementDto odSupplementDto, List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> StaticpermitRuleParamVoList
          , List<GenUtil.dto.McsWorkQueueReasonsDto> mcsWorkQueueReasonsDtos
           , List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> prevStaticpermitRuleParamVoList, GenUtil.Dto.OO.ODSupplementDto prevSuppDto)
        {

            PermitServiceLayer.Service.SpecialConditionService speciaConditionService = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService();
            List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> PermitRuleParamVoList = new List<GenUtil.Dto.OO.Vo.PermitRuleParamVo>();
            // Passing null asks for the regular parameters without a supplement, while the
            // previous-supplement list below passes prevSuppDto.
            PermitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(null)); //for regular Rule Param       
            PermitRuleParamVoList.AddRange(StaticpermitRuleParamVoList);  // for static Rule Param
            List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> prevPermitRuleParamVoList = null;
            // The previous-supplement parameters are built only for "CPR" supplements that were
            // given a static list; otherwise null is passed to the service.
            if (GenUtil.Util.StringUtil.equalsIgnoreCase(odSupplementDto.SuppTypeInd, "CPR") && prevStaticpermitRuleParamVoList != null)
            {
                prevPermitRuleParamVoList = new List<GenUtil.Dto.OO.Vo.PermitRuleParamVo>();
                prevPermitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(prevSuppDto)); //for regular Rule Param       
                prevPermitRuleParamVoList.AddRange(prevStaticpermitRuleParamVoList);  //for static Rule Param  
            }
            

            // The three collections are filled by the service in place, so the caller reads the
            // results from them.
            speciaConditionService.validateForward(Errors, apperrorsForwardToHO, appErrorsForwardToIssuer, context
                , PermitRuleParamVoList, odSupplementDto, mcsWorkQueueReasonsDtos
                , prevPermitRuleParamVoList
                );


        }




        /// <summary>
        /// Runs the edit rules for the current supplement: the service check with 304 first, then
        /// the XML rule sets for the permit code under "304". Rule failures and "HS" rules go to
        /// the hard-stop list, and "WR" rules go to the warning list.
        /// </summary>
        private void validateEdits(AppErrors appErrorsHardStop, AppErrors appErrorsOverridable, AppErrors appErrorsWarning
           , GenUtil.Util.SessionContext context
           , GenUtil.Dto.OO.ODPermitDto odPermitDto
           )
        {
            PermitServiceLayer.Service.SpecialConditionService speciaConditionService = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService();

            int permitAccountNo = context.getPermitAccountNo();
            string permitCd = context.PermitCd;
            short permitCcYy = context.PermitCcYy;
            short permitMm = context.PermitMm;
            int permitSupSeqNo = context.PermitSupSeqNo;
            short supplementNbr = context.getSupplementNbr();

            // The supplement is loaded again from the context key so the rule parameters match the
            // stored supplement.
            GenUtil.Dto.OO.ODSupplementDto odSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(permitAccountNo, permitCd, permitCcYy, permitSupSeqNo, supplementNbr, permitMm);

            List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> PermitRuleParamVoList = new List<GenUtil.Dto.OO.Vo.PermitRuleParamVo>();
            PermitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(null)); //for regular Rule Param       
            List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> StaticpermitRuleParamVoList = speciaConditionService.getStaticParameters(context, odSupplementDto);  // for static Rule Param       

            // Page data is applied to the static parameters before they are merged, so the rules
            // see the values on screen.
            setParamerFromPageData(StaticpermitRuleParamVoList, odPermitDto);

            PermitRuleParamVoList.AddRange(StaticpermitRuleParamVoList);//Rule param is static as well as dynamic            


            // The permit definition sequence comes from the supplement; the three trailing nulls
            // leave the optional arguments unset.
            speciaConditionService.validateEdits(appErrorsHardStop, appErrorsOverridable, appErrorsWarning, context
                , PermitRuleParamVoList, odSupplementDto.PermitDefSeqNbr, 304
                    , null, null, null);

            


            List<System.Xml.Linq.XElement> xRulsetCollection = new List<System.Xml.Linq.XElement>();
            // Rule sets are read for the permit code only, with zeros for the other keys and false
            // for the flag.
            xRulsetCollection.AddRange(speciaConditionService.GetRulsetCollectionByPermit(0, 0, context.PermitCd, 304.ToString(), false)
             );
            foreach (var xmlRuleElem in xRulsetCollection)
            {
                bool isValidateConditionTrue = false;
                GenUtil.Dto.OO.Vo.XMLEditBusinessRuleVO xmlEditBusinessRuleVo = speciaConditionService.XEelementToXMLEditBusinessRuleVO(xmlRuleElem, context);
                // Errors from evaluating each rule always go to the hard-stop list;
                // isValidateConditionTrue reports whether the rule's condition held.
                appErrorsHardStop.addAppErrors(speciaConditionService.ValidateXMLEditBusinessRuleVO(xmlEditBusinessRuleVo, PermitRuleParamVoList, ref isValidateConditionTrue));
                // A rule's action is applied only when its condition held.
                if (isValidateConditionTrue)
                {
                    // "HS" is checked first, so a rule listing both actions is a hard stop, and
                    // its message follows the user's language, English or otherwise French.
                    if (xmlEditBusinessRuleVo.XMLValCommonVOObj.ActionList.Contains("HS"))
                    {
                        if (GenUtil.Util.OO.ODOWSettings.SessionContext.UserLanguagePref == GenUtil.Util.Constants.LanguagePreferences.ENGLISH)
                        {
                            appErrorsHardStop.addAppError(xmlEditBusinessRuleVo.XMLValCommonVOObj.EnMessage);
                        }
                        else
                        {
                            appErrorsHardStop.addAppError(xmlEditBusinessRuleVo.XMLValCommonVOObj.FrMessage);
                        }
                    }
                    else if (xmlEditBusinessRuleVo.XMLValCommonVOObj.ActionList.Contains("WR"))
                    {
                        // Warnings always use the English message, created with false as the
                        // AppError flag.
                        AppError appError = new AppError(xmlEditBusinessRuleVo.XMLValCommonVOObj.EnMessage, false);
                        appErrorsWarning.addAppError(appError);
                    }
                }
            }
        }




        #endregion

        /// <summary>
        /// Rechecks the first start date after it changes, updates which date fields are read-only,
        /// and adds GEN4309 when the date differs from its hidden original value under routing mode
        /// "A".
        /// </summary>
        protected void txtStartDate1_TextChanged(object sender, EventArgs e)
        {
            GenUtil.Util.SessionContext context = GenUtil.Util.UtilSettings.SessionContext;
            GenUtil.Dto.OO.ODPermitDto odPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(), context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
            // Results go into the page's appErrors collection and are shown at the end with the
            // routing message.
            validatePermitDate(odPermitDto, context, appErrors, false, false);
            doReadOnlyStartDateEndDate(context, odPermitDto);
                // The hidden field holds the earlier value, and both sides are trimmed, so spacing
                // alone does not count as a change.
                if (hdfStartDate1.Value.Trim() != txtStartDate1.Text.Trim())
                {
                    // Internal users are checked against the internal routing mode and others
                    // against the external one; upper-casing means a setting of "a" matches too.
                    if(context.IsInternal ? GenUtil.Util.StringUtil.equalsIgnoreCase(GenUtil.Util.OO.ODOWSettings.InternalRoutingMode.ToUpper(), "A")
                                          : GenUtil.Util.StringUtil.equalsIgnoreCase(GenUtil.Util.OO.ODOWSettings.ExternalRoutingMode.ToUpper(), "A")
                        )
                {
                        appErrors.addAppError(GenUtil.Util.IrpSettings.ApplicationMessages("GEN4309"));
                    }

                }
                // All collected messages are shown whether or not the date changed.
                SetValidateMessage(appErrors);
        }
        /// <summary>
        /// Only SVC-category permits recompute the end date when the start date changes.
        /// </summary>
        protected void txtStartDate_TextChanged(object sender, EventArgs e)
        {
            if (GenUtil.Util.UtilSettings.SessionContext.PermitCategory == GenUtil.Util.OO.ODOWConstants.PermitCategory.SVC)
            {
                setPermitExpiryDateAdvanceDuration();
            }

            
        }
        /// <summary>
        /// Recomputes the end date when permit-definition property 102 is "A". The rule parameters
        /// are built as in validateEdits, and the property 145 value goes to
        /// ValidatePermitDynamicCodeDateTime, which returns the date through an out parameter.
        /// </summary>
        private void setPermitExpiryDateAdvanceDuration() //and set End date
        {
            GenUtil.Util.SessionContext context = GenUtil.Util.UtilSettings.SessionContext;
            AppErrors appErrosHardStop = new AppErrors();
            AppErrors appErrosHardOverridAble = new AppErrors();
            PermitServiceLayer.Service.SpecialConditionService speciaConditionService = PermitServiceLayer.Service.odowServiceLocator.GetSpecialConditionService();
            int permitAccountNo = context.getPermitAccountNo();
            string permitCd = context.PermitCd;
            short permitCcYy = context.PermitCcYy;
            short permitMm = context.PermitMm;
            int permitSupSeqNo = context.PermitSupSeqNo;
            short supplementNbr = context.getSupplementNbr();
            int permitSeqNbr = context.PermitSeqNbr;

            GenUtil.Util.OO.CdPermitDefinitionDto permitDefinitionConMinusDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto( //Property_Cd = 102
                       GenUtil.Util.OO.ODOWSettings.BaseJuris, context.getPermitCd(), 102, context.PermitSeqNbr);
            // A missing row or any other value leaves the end date unchanged; the comparison is
            // exact and case-sensitive.
            if (permitDefinitionConMinusDto != null && permitDefinitionConMinusDto.PropertyValue == "A") //this flag only for service permit currently set
            {
                GenUtil.Dto.OO.ODSupplementDto odSupplementDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(permitAccountNo, permitCd, permitCcYy, permitSupSeqNo, supplementNbr, permitMm);
                GenUtil.Dto.OO.ODPermitDto odPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(permitAccountNo, permitCd, permitCcYy, permitSupSeqNo, permitMm);

                List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> PermitRuleParamVoList = new List<GenUtil.Dto.OO.Vo.PermitRuleParamVo>();
                PermitRuleParamVoList.AddRange(PermitServiceLayer.Service.odowServiceLocator.getPermitSpecialFieldService().getPermitRuleParamVo(null)); //for regular Rule Param       
                List<GenUtil.Dto.OO.Vo.PermitRuleParamVo> StaticpermitRuleParamVoList = speciaConditionService.getStaticParameters(context, odSupplementDto);  // for static Rule Param       

                setParamerFromPageData(StaticpermitRuleParamVoList, odPermitDto);

                PermitRuleParamVoList.AddRange(StaticpermitRuleParamVoList);//Rule param is static as well as dynamic    

                // Property 145 is read only inside this branch, and its value is handed to the
                // date calculation as it stands.
                GenUtil.Util.OO.CdPermitDefinitionDto permitDefinitionConPlusDto = PermitServiceLayer.Service.odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto( //Property_Cd = 145
                      GenUtil.Util.OO.ODOWSettings.BaseJuris, context.getPermitCd(), 145, context.PermitSeqNbr);
                // MinValue is only an initial value; the out argument overwrites it.
                DateTime expiryDateMinusAdvDuration = DateTime.MinValue;
                // Calculation errors are collected as hard stops.
                appErrosHardStop.addAppErrors(speciaConditionService.ValidatePermitDynamicCodeDateTime(permitCd, permitSeqNbr, null, null, (permitDefinitionConPlusDto.PropertyValue), PermitRuleParamVoList, out expiryDateMinusAdvDuration));
                // The end date is written only when SetValidateMessage reports success, so a
                // failed calculation never puts MinValue in the field.
                if (SetValidateMessage(appErrosHardStop))
                {
                    // The date is formatted by StringUtil.DateToString, the same helper used for
                    // the other date text on this page.
                    txtEndDate.Text = GenUtil.Util.StringUtil.DateToString(expiryDateMinusAdvDuration);
                }

            }
        }


        /// <summary>
        /// Cancels the supplement by backing out its transaction and returns to the main menu; if
        /// the back-out reports errors, they are shown and the user stays on the page.
        /// </summary>
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            GenUtil.Util.SessionContext context = GenUtil.Util.OO.ODOWSettings.SessionContext;
            AppErrors errors = new AppErrors();           

            PermitServiceLayer.Service.PermitTransLogService m_TransLogService = PermitServiceLayer.Service.odowServiceLocator.getTransLogService();
            int permitAccountNo = context.getPermitAccountNo();            
            short permitCcYy = context.getPermitCcYy();
            short permitMm = context.PermitMm;
            string permitCd = context.getPermitCd();
            int permitSupSeqNo = context.getPermitSupSeqNo();
            short suppNbr = context.getSupplementNbr();
            // Stays 0 when no supplement is found, so the back-out is then called with id 0.
            long oldTransId = 0;//get the Odow transID

            GenUtil.Dto.OO.ODSupplementDto odSuppDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(
                        permitAccountNo,
                        permitCd,
                        permitCcYy,
                        permitSupSeqNo,
                        suppNbr,
                        permitMm);
            // The old transaction id is looked up through the supplement's session number.
            if (odSuppDto != null)
            {
                oldTransId = m_TransLogService.getOldServiceTransId(odSuppDto.getSessionNbr());
            }

            // Convert.ToInt32 throws OverflowException if the id does not fit in an int.
            errors = m_TransLogService.backOutOdow(Convert.ToInt32(oldTransId), "", context, "", GenUtil.Util.OO.ODOWSettings.BaseJuris, null);
            // A non-null result from extractErrors means the back-out failed, so its text is shown
            // and no redirect happens.
            if(GenUtil.Util.AppUtil.extractErrors(errors) != null)
            {
                CustomValidatorBilling.ErrorMessage = GenUtil.Util.AppUtil.extractString(errors);
                CustomValidatorBilling.IsValid = false;
                return;
            }
            // On success any text in the result is kept in IrpMessage for the main menu page to
            // show.
            context.IrpMessage = GenUtil.Util.AppUtil.extractString(errors);
            // Uses the same redirect call as the add-to-cart path, with "MainMenu" as the target.
            GenServiceLayer.Util.PageControllerForPermit.redirectToPage(GenServiceLayer.Util.ServiceUtil.getWelvidexEncrypted("MainMenu"), false, false, true);


        }
    }

}
