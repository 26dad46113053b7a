/*
 * Builds the fee rows and sets up the status-dependent screen state for the supplement billing
 * page. SetRowsIntoGrid loads the permit, asks calculateFee for a fee-type-to-amount map, scales
 * each amount by the permit's identical-permit count and adds a localized description and GL code;
 * countTotalFees then sums the rows into TotalDueTxt. InvoicedStatus and OtherStatus lock or
 * unlock the form through enableAll. setDeliveryType and VisibilityControl show the fax or email
 * inputs and prefill them, first from the saved supplement and then from the permit contact.
 * asynchronousFill, setToBillingPage and setToMonthlyInvoiceBillingPage copy supplement and
 * session data from ODOWSettings.SessionContext into the page controls.
 */
using AjaxControlToolkit;
using GenServiceLayer.Service;
using GenUtil.Dto;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.FU;
using GenUtil.Util.OO;
using PermitServiceLayer.Service;
using PermitServiceLayer.Util;
using System;
using System.Collections.Generic;
using System.Linq;
using GenServiceLayer.service;
using static PermitServiceLayer.Util.PermitServiceUtil;
using static GenUtil.Util.Constants;


namespace WebApp.Billing
{
    public partial class Billing : McsPage
    {
        /// <summary>
        /// Returns one row per fee type. Amounts are multiplied by the identical-permit count, and
        /// the original amount equals the adjusted amount until a waiver changes it.
        /// </summary>
        protected List<ODSuppFeeDto> SetRowsIntoGrid(SessionContext context,ODSupplementDto supplementDto)
        {
            
           List<ODSuppFeeDto> odSuppFeeDtoList = new List<ODSuppFeeDto>();
            ODPermitDto permitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.getPermitAccountNo(), 
                context.getPermitCd(), (int)context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
            Dictionary<String, Decimal> feeTypeAndAmtDict = calculateFee(context,permitDto,supplementDto);

            int identicalPermits = 0;
            if (context.IrpFunction.ToUpper().Trim() != "CPT".ToUpper() && permitDto != null)
            {
                // A permit with IdenticalPermits 0 counts as one permit. For example, 3 identical
                // permits and a 25.00 fee give 75.00 on the row.
                identicalPermits =  permitDto.IdenticalPermits == 0 ? 1 : permitDto.IdenticalPermits;
            }

            foreach (KeyValuePair<string, Decimal> feeTypeAndAmt in feeTypeAndAmtDict)
            {
                ODSuppFeeDto odSuppFeeDto = new ODSuppFeeDto();
                odSuppFeeDto.IdenticalPermits = identicalPermits == 0 ? 1 : identicalPermits;
                odSuppFeeDto.setAdm_FeeAmount(feeTypeAndAmt.Value * odSuppFeeDto.IdenticalPermits);
                odSuppFeeDto.Ori_FeeAmount = feeTypeAndAmt.Value * odSuppFeeDto.IdenticalPermits;
                // New rows start unwaived.
                odSuppFeeDto.setWaiverF("N");
                odSuppFeeDto.setWaiveFlag(false);
                odSuppFeeDto.setAdm_FeeType(feeTypeAndAmt.Key);

                // If a fee type has no code table entry, its row is still added, but with no
                // description or GL code.
                CdPermitFeeTypeDto cdPermitFeeTypeDto = PermitServiceLayer.Service.odowServiceLocator.getPermitDefFeeService().getCdPermitFeeTypeDto(feeTypeAndAmt.Key);
                if (cdPermitFeeTypeDto != null)
                {
                    if (StringUtil.equalsIgnoreCase(context.UserLanguagePref,GenUtil.Util.Constants.LanguagePreferences.FRENCH))
                    {
                        odSuppFeeDto.setFeeDescription(cdPermitFeeTypeDto.FeeDescF);
                    }
                    else
                    {
                        odSuppFeeDto.setFeeDescription(cdPermitFeeTypeDto.FeeDescE);
                    }
                    odSuppFeeDto.setGlCode(cdPermitFeeTypeDto.GlAcNbr);
                }
                odSuppFeeDtoList.Add(odSuppFeeDto);
            }
            return odSuppFeeDtoList;
        }

        /// <summary>
        /// The total is kept in the text box itself. Each pass parses the text written by the
        /// previous pass, adds the next amount and formats it again, so FEES_DISPLAY_FORMAT must
        /// produce text Convert.ToDecimal can read back. For example, fees 10 and 5.5 show 10 and
        /// then 15.5.
        /// </summary>
        protected void countTotalFees(List<ODSuppFeeDto> odSuppFeeDtoList)
        {
            // Clearing first restarts the sum. An empty list leaves the box blank rather than
            // showing zero.
            TotalDueTxt.Text = "";
            foreach (ODSuppFeeDto odSuppFeeDto in odSuppFeeDtoList)
            {
                TotalDueTxt.Text = ((Convert.ToDecimal(TotalDueTxt.Text.Trim() == "" ? "0" : TotalDueTxt.Text.Trim()) + odSuppFeeDto.getAdm_FeeAmount()).ToString(ODOWConstants.FEES_DISPLAY_FORMAT));
            }
        }

        #region SCT#151205 coding for other status
        /// <summary>
        /// Used for statuses other than invoiced: it makes the form editable and hides the cancel
        /// button.
        /// </summary>
        private void OtherStatus()
        {

            enableAll(true);
            SessionContext sessionContext = ODOWSettings.SessionContext;
            CancelBillBtn.Visible =  false;
        }

        #endregion

        #region SCT#151205 coding for invoice status
        /// <summary>
        /// Locks the form, then shows the invoice and add-to-cart buttons.
        /// </summary>
        private void InvoicedStatus(int accountNbr)
        {
            SessionContext sessionContext = ODOWSettings.SessionContext;
            
            bool isVr2 = StringUtil.equalsIgnoreCase(ODOWSettings.SessionContext.AppApproach, "W");
            enableAll(false);
            invoiceBtn.Visible = true;
            btnAddToCart.Visible = true;
            
            string irpFunction = sessionContext.getIrpFunction();
            // The issue-report button stays hidden for the HPT and CPT functions; the match
            // ignores case.
            if ( !StringUtil.equalsIgnoreCaseOr( irpFunction, new string[] {"HPT","CPT"} ) ) {
                IssueReportBtn.Visible = true;
            }
        }
        #endregion

        /// <summary>
        /// VisibilityControl runs first, so the right inputs show for every choice. Prefill data is
        /// loaded only for fax (F) and email (E, M).
        /// </summary>
        private void setDeliveryType(SessionContext context)
        {
            String ElecDelvryType = ElecDelDdl.SelectedValue;
            VisibilityControl(ElecDelvryType);
            if (StringUtil.equalsIgnoreCaseOr(ElecDelvryType, new string[] { "F", "E", "M" }))
            {
                ODSupplementDto supDto = PermitServiceLayer.Service.odowServiceLocator.getODSupplementService().getSupplement(context.PermitAccountNo, context.PermitCd, context.PermitCcYy, context.PermitSupSeqNo, context.SupplementNbr, context.PermitMm);

                ODPermitDto odPermitDto = PermitServiceLayer.Service.odowServiceLocator.getPermitService().getPermitDto(context.Can, context.getPermitCd(), (int)context.getPermitCcYy(), context.PermitSupSeqNo, context.PermitMm);
                
                if (ElecDelvryType == "F")
                {
                    // A saved fax number is reused only when the supplement was saved with fax
                    // delivery. Otherwise the permit contact's fax is used.
                    if (supDto.DeliveryType == "F" && supDto.DeliveryTypeValue != null &&
                        supDto.DeliveryTypeValue.Trim().Length > 0)
                    {
                        txtFax.Text = supDto.DeliveryTypeValue.Trim();
                    }
                    else
                    {
                        McsPermitContactsDto mcsPermitContactsDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitContactsService()
                            .getMcsPermitContactsDtoByContactUid(odPermitDto.ContactUid);

                        if (mcsPermitContactsDto != null && mcsPermitContactsDto.Fax != null)
                        {
                            txtFax.Text = mcsPermitContactsDto.Fax.Trim();
                        }
                    }
                }
                else if(StringUtil.equalsIgnoreCaseOr(ElecDelvryType, new string[] { "E", "M" }))
                {
                    if (StringUtil.equalsIgnoreCaseOr(supDto.DeliveryType, new string[] { "E", "M" }) &&
                        supDto.DeliveryTypeValue != null && supDto.DeliveryTypeValue.Trim().Length > 0)
                    {
                        // Saved addresses are stored comma-separated, and empty entries are
                        // dropped, so "a@x,,b@y" binds two rows.
                        List<string> emailList = supDto.DeliveryTypeValue.Trim().Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList();
                        gvEmail.DataSource = emailList;
                        gvEmail.DataBind();
                    }
                    else
                    {
                        // The contact's email is pulled in only while the grid is empty, so
                        // addresses already added are not replaced or repeated.
                        if (gvEmail.Rows.Count == 0)
                        {
                            McsPermitContactsDto mcsPermitContactsDto = PermitServiceLayer.Service.odowServiceLocator.getMcsPermitContactsService()
                                .getMcsPermitContactsDtoByContactUid(odPermitDto.ContactUid);

                            if (mcsPermitContactsDto != null && !StringUtil.isEmpty(mcsPermitContactsDto.EmailId))
                            {
                                EmailTxt.Text = mcsPermitContactsDto.EmailId.Trim();
                                // Reuses the add-email click handler to move the contact address
                                // from the text box into the grid.
                                btnAddEmail_Click(new object(), new EventArgs());
                            }
                        }
                        else
                        {
                            EmailTxt.Text = string.Empty;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides every fax and email control, then shows only the set for the chosen type. Any
        /// other value leaves them all hidden.
        /// </summary>
        private void VisibilityControl(string ElecDelvryType)
        {
            FaxLbl.Visible = false;
            txtFax.Visible = false;
            lblColon.Visible = false;
            EMailLbl.Visible = false;
            EmailTxt.Visible = false;
            btnAddEmail.Visible = false;
            gvEmail.Visible = false;
            // Choosing pickup (P) or email clears a fax number typed earlier.
            if (ElecDelvryType == "P")
            {
                txtFax.Text = string.Empty;
            }
            if (StringUtil.equalsIgnoreCaseOr(ElecDelvryType, new string[] { "E", "M" }))
            {
                EMailLbl.Visible = true;
                lblColon.Visible = true;
                EmailTxt.Visible = true;
                btnAddEmail.Visible = true;
                gvEmail.Visible = true;
                txtFax.Text = string.Empty;
            }
            if (ElecDelvryType == "F")
            {
                FaxLbl.Visible = true;
                lblColon.Visible = true;
                txtFax.Visible = true;
            }
        }

        /// <summary>
        /// The true branch unlocks the courier, fax, email and upload inputs, while the account and
        /// permit type boxes stay read-only. Only the false branch sets the delivery, pickup and
        /// electronic-delivery dropdowns and the supplement type box; the true branch leaves them
        /// as they are.
        /// </summary>
        private void enableAll(bool isEnable)
        {
            UCDocumentCollection1.setEnable(isEnable);
            this.fuPmtAtt.Enabled = isEnable;
            if(isEnable)
            {
                isEnable = true;
                txtAccountNo.ReadOnly = isEnable;
                PermitTypTxt.ReadOnly = isEnable;
                txtStartDate1.ReadOnly = false;
                spnCourierNameAstr.Visible = true;
                txtCourierName.ReadOnly = false;
                spnCourAccountNoAstr.Visible = true;
                txtCourAccountNo.ReadOnly = false;
                spnCourPhNo1Astr.Visible = true;
                txtCourPhNo.ReadOnly = false;
                txtCourExt.ReadOnly = false;
                txtFax.ReadOnly = false;
                EmailTxt.ReadOnly = false;
                btnAddEmail.Enabled = true;
                gvEmail.Enabled = true;
                btnUpload.Enabled = true;
                isEnable = true;
                SetGvDocumentsEnable(true);
            }
            else
            {
                // Here the flag is reset to mean "read-only": ReadOnly properties take it directly
                // and Enabled properties take its negation, so every control is locked.
                isEnable = true;
                SupplementTypTxt.ReadOnly = isEnable;
                txtStartDate1.ReadOnly = isEnable;
                ddlDeliveryMethod.Enabled = !isEnable;
                ddlPickupLocation.Enabled = !isEnable;
                spnCourierNameAstr.Visible = false;
                txtCourierName.ReadOnly = isEnable;
                spnCourAccountNoAstr.Visible = false;
                txtCourAccountNo.ReadOnly = isEnable;
                spnCourPhNo1Astr.Visible = false;
                txtCourPhNo.ReadOnly = isEnable;
                txtCourExt.ReadOnly = isEnable;
                ElecDelDdl.Enabled = !isEnable;
                txtFax.ReadOnly = isEnable;
                EmailTxt.ReadOnly = isEnable;
                btnAddEmail.Enabled = !isEnable;
                gvEmail.Enabled = !isEnable;
                btnUpload.Enabled = !isEnable;

                
                isEnable = false;
                SetGvDocumentsEnable(false);
            }
        }
        /// <summary>
        /// Each dropdown's change handler is called directly after its value is set, because
        /// setting SelectedValue in code does not raise the event. The handlers run before the
        /// courier and pickup fields below are filled.
        /// </summary>
        private void asynchronousFill(ODSupplementDto supplementDto)
        {
            ODOWSettings.SessionContext.setPermitNo(PermitNoTxt.Text.Trim());
            //Fill back Delivery type
            ddlDeliveryMethod.SelectedValue = supplementDto.DeliveryMethod;
            ddlDeliveryMethod_SelectedIndexChanged(new object(), new EventArgs());
            ElecDelDdl.SelectedValue = supplementDto.getDeliveryType();
            ElecDelDdl_SelectedIndexChanged(new object(), new EventArgs());
            //Fill back courier selected options
            if (ddlDeliveryMethod.SelectedValue == "C")
            {
                txtCourierName.Text = supplementDto.CourierN;
                txtCourAccountNo.Text = supplementDto.CourierAcctNbr;
                txtCourPhNo.Text = supplementDto.CourierPhone.Trim();
                txtCourExt.Text = supplementDto.CourierPhoneExt;
            }
            //Fill back pickup location selected options
            else if (ddlDeliveryMethod.SelectedValue == "P")
            {
                // Takes the text before the first dash of the saved location, so "A1 - Name"
                // selects "A1".
                ddlPickupLocation.SelectedValue = supplementDto.PickupLocation.Split('-')[0].Trim();
            }


        }
        /// <summary>
        /// Status text is set only for the invoiced status "I". The supplement description must
        /// contain a dash: the text after the first dash is shown, so "R - Renewal" gives
        /// "Renewal", and a description with no dash throws.
        /// </summary>
        private void setToMonthlyInvoiceBillingPage(SessionContext context)
        {
            if (context.getSuppStatus() == "I")
            {
                PermitStatusTxt.Text = "I-INVOICED";
            }

            SupplementTypTxt.Text = context.getSupplementDesc().Split('-')[1].Trim();

            billingDtTxt.Text = StringUtil.DateToString(DateTime.Today);

            // Always ends in the locked invoiced layout.
            InvoicedStatus(context.getPermitAccountNo());
        }

        /// <summary>
        /// Fills the permit type, supplement type and status from code tables. French text is used
        /// when the language preference is "F" and English text otherwise.
        /// </summary>
        private void setToBillingPage(SessionContext context, ODSupplementDto supplementDto)
        {

            PermitTypTxt.Text = PermitCDWoCode[context.getPermitCd().Trim()];

            CodeTableDto ODDeliveryTypeDto = null;
            ODDeliveryTypeDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("PMTTRNS", supplementDto.SuppTypeInd);

            CodeTableDto odSuppStateIndDto = GenServiceLayer.service.GenServiceFactory.getCodeTableService().getCodeTableDesc("SUPPSTS", supplementDto.getSuppStateInd());

            if (context.UserLanguagePref.Trim().ToUpper().Equals( "F" ))
            {
                SupplementTypTxt.Text = ODDeliveryTypeDto.TableF;
                // The hidden field keeps the code with its description, as "code - description",
                // while the visible box shows only the description.
                hdfSupplementTypDesc.Value = ODDeliveryTypeDto.TableCode + " - " + ODDeliveryTypeDto.TableF;
                PermitStatusTxt.Text = odSuppStateIndDto.TableF.Trim();
            }
            else
            {
                SupplementTypTxt.Text = ODDeliveryTypeDto.TableE;
                hdfSupplementTypDesc.Value = ODDeliveryTypeDto.TableCode + " - " + ODDeliveryTypeDto.TableE;
                PermitStatusTxt.Text = odSuppStateIndDto.TableE.Trim();
            }

            billingDtTxt.Text = StringUtil.DateToString(DateTime.Today);
        }

        protected void RefreshBtn_Click(object sender, EventArgs e)
        {
            // Reloads the page with a new request to the same URL, which drops the current
            // postback state.
            Response.Redirect(Request.RawUrl);
        }
    }
}
