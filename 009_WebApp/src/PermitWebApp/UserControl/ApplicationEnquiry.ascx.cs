/*
 * Shows a read-only view of one permit supplement: account, physical, mailing and issuance
 * addresses, contact, permit details, comments and special fields. It can also mark in red each
 * value that differs from the previous record. fillAllDetails shows the current supplement, and
 * fillAllDetailsForHistory shows one entry of the permit history picked by index. Both split a
 * delimited key string, call ReloadControl to add the special-field view, and call
 * PageLoadByPermitCategory, which clears the labels through SetBlank and sets row visibility by
 * permit category. They then fill labels from the service layer and call setFieldColor when a
 * previous record exists.
 */
using GenServiceLayer.service;
using GenUtil.Dto;
using GenUtil.Dto.Enterprise;
using GenUtil.Dto.OO;
using GenUtil.Dto.OO.Vo;
using GenUtil.Dto.vo;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitGenUtil.Util.CustomControls;
using PermitServiceLayer.Service;
using PermitServiceLayer.Service.ODSupplement;
using PermitServiceLayer.Util;
using PermitUICOutbound.Service;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using static System.Linq.Enumerable;

namespace PermitWebApp.UserControl
{
    public partial class ApplicationEnquiry : System.Web.UI.UserControl
    {
        /// <summary>
        /// Only the first request sets the compared labels to black. Colours set by setFieldColor
        /// are never cleared by SetBlank, so resetFieldColor is the only place that sets them back.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
           if(!IsPostBack)
            {
                resetFieldColor();
            }
        }

        /// <summary>
        /// Prepares the layout before any values are written. It blanks every label first, so
        /// callers must run it before they fill labels, or the new text would be wiped. It then
        /// shows or hides rows from the permit code, the permit category and the permit-definition
        /// property 150.
        /// </summary>
        private void PageLoadByPermitCategory(string PermitCategory, string permitCd, int PermitDefSeqNbr)
        {
            // Clears text only. Visibility and colours set by earlier calls stay until the
            // branches below change them.
            SetBlank();
            // Read once here; only IsInternal is used, to decide whether the purchase-history
            // figures are shown.
            var SessionContext = ODOWSettings.SessionContext;

            // Defaults for every category. The SVC branch below hides the farm-plated rows again,
            // and the single-trip row is shown only for the single category.
            lblFarmPlatedVehLbl.Visible = true;
            lblFarmPlatedVehCol.Visible = true;
            lblFarmPlatedVeh.Visible = true;
            trSingleTrip.Visible = false;


            // Farm plate number rows appear only for these permit codes; any other code hides
            // them. An SVC permit hides them later whatever its code is.
            if (StringUtil.equalsIgnoreCaseOr(permitCd, ODOWConstants.PermitCodes.ANNUAL, ODOWConstants.PermitCodes.ENHANCED, ODOWConstants.AnnualSubtypes.FARM, ODOWConstants.PermitCodes.SINGLE_TRIP,
                ODOWConstants.PermitCodes.PROJECT, ODOWConstants.PermitCodes.ENHANCED_PROJECT))
            {
                lblFarmPlatedNbr.Visible = true;
                FarmPlatedNbrColon.Visible = true;
                lblFarmPlatedNo.Visible = true;
            }
            else
            {
                lblFarmPlatedNbr.Visible = false;
                FarmPlatedNbrColon.Visible = false;
                lblFarmPlatedNo.Visible = false;
            }

            // Looks up definition property 150 for the base jurisdiction, this permit code and the
            // supplement's definition sequence. The result decides whether the previous-purchase,
            // variance and active-permit rows are shown.
            var PrevNbrOfPermitsPurchasedPermitDef = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(Constants.BASEJURIS, permitCd, 150, PermitDefSeqNbr);
            if (PrevNbrOfPermitsPurchasedPermitDef != null)
            {
                // Only a YES value changes anything here. A definition row with any other value
                // leaves these nine labels as they were.
                if (StringUtil.equalsIgnoreCase(PrevNbrOfPermitsPurchasedPermitDef.PropertyValue, Constants.YES))
                {
                    // Internal users see all three figures with their captions and colons;
                    // everyone else has them hidden.
                    if (SessionContext.IsInternal)
                    {
                        lblPercentageVariance.Visible = true;
                        PercentageVarianceColon.Visible = true;
                        lblPercentageVarianceConfirm.Visible = true;
                        lblPrevNbrOfPermitsPurchasedConfirm.Visible = true;
                        PrevNbrOfPermitsPurchasedColon.Visible = true;
                        lblPrevNbrOfPermitsPurchased.Visible = true;
                        lblNumberOfActivePermitsConfirm.Visible = true;
                        NumberOfActivePermitsColon.Visible = true;
                        lblNumberOfActivePermits.Visible = true;
                    }
                    else
                    {
                        lblPrevNbrOfPermitsPurchasedConfirm.Visible = false;
                        PrevNbrOfPermitsPurchasedColon.Visible = false;
                        lblPrevNbrOfPermitsPurchased.Visible = false;
                        lblPercentageVariance.Visible = false;
                        PercentageVarianceColon.Visible = false;
                        lblPercentageVarianceConfirm.Visible = false;
                        lblNumberOfActivePermitsConfirm.Visible = false;
                        NumberOfActivePermitsColon.Visible = false;
                        lblNumberOfActivePermits.Visible = false;
                    }
                }
            }
            else
            {
                // No definition row means the figures are always hidden, whatever the user type.
                lblPrevNbrOfPermitsPurchasedConfirm.Visible = false;
                PrevNbrOfPermitsPurchasedColon.Visible = false;
                lblPrevNbrOfPermitsPurchased.Visible = false;
                lblPercentageVariance.Visible = false;
                PercentageVarianceColon.Visible = false;
                lblPercentageVarianceConfirm.Visible = false;
                lblNumberOfActivePermitsConfirm.Visible = false;
                NumberOfActivePermitsColon.Visible = false;
                lblNumberOfActivePermits.Visible = false;
            }

            // The category is upper-cased and trimmed before it is compared. A value with stray
            // spaces, such as a trailing blank, still matches one of the annual, single or project
            // categories.
            if (StringUtil.equalsIgnoreCaseOr(PermitCategory.ToUpper().Trim(), ODOWConstants.PermitCategory.ANNUAL.ToUpper(),
                ODOWConstants.PermitCategory.SINGLE.ToUpper(), ODOWConstants.PermitCategory.PROJECT.ToUpper()))
            {

                trSvcPnm.Visible = false;
                trFleetPermitConf.Visible = false;                
                // Among the three categories in this group, only single shows the weekend-travel
                // fields and the single-trip row. This test uses Equals on the upper-cased strings
                // rather than the helper.
                if (PermitCategory.ToUpper().Trim().Equals(ODOWConstants.PermitCategory.SINGLE.ToUpper()))
                {
                    lblWeekendTravel.Visible = true;
                    colWeekendTravelRequested.Visible = true;
                    lblWeekendTravelConfirm.Visible = true;
                    trSingleTrip.Visible = true;
                }
                trTT1Conf.Visible = false;
                trTT2Conf.Visible = false;
                trConPermitStatus.Visible = false;

                // Annual, single and project share the permit-type and count captions from the
                // resources. The VCE and certificate branches swap these captions for their own
                // wording.
                lblConPermitType.Text = Resources.Text.lblPermitType;
                lblConNoOfPermitsReq.Text = Resources.Text.lblNoOfPermitsReq;

            }
            else if (StringUtil.equalsIgnoreCase(PermitCategory.ToUpper().Trim(), ODOWConstants.PermitCategory.VCE.ToUpper())) // VCE
            {
                // VCE hides the same four rows as the first group and the status row. It also
                // relabels the type, count and permit-number captions, because the count label
                // holds the evaluation-only flag for VCE.
                trSvcPnm.Visible = false;
                trFleetPermitConf.Visible = false;
                trTT1Conf.Visible = false;
                trTT2Conf.Visible = false;
                trConPermitStatus.Visible = false;

                lblConPermitType.Text = Resources.Text.lblVCEType;
                lblConNoOfPermitsReq.Text = Resources.Text.lblEvaluationOnly;
                lblConPermitNo.Text = Resources.Text.lblVceNo;
                lblWeekendTravel.Visible = false;
                lblWeekendTravelConfirm.Visible = false;
                trSingleTrip.Visible = false;
                colWeekendTravelRequested.Visible = false;
            }
            else if (StringUtil.equalsIgnoreCase(PermitCategory.ToUpper().Trim(), ODOWConstants.PermitCategory.CERTIFICATE.ToUpper())) // Certificate
            {
                // Certificates also hide trForCPermit, and they keep the default permit-type
                // caption.
                trSvcPnm.Visible = false;
                trForCPermit.Visible = false;
                trFleetPermitConf.Visible = false;
                trConPermitStatus.Visible = false;

                lblConNoOfPermitsReq.Text = Resources.Text.lblNoOfCertificatesRequired;

                // Checks the permit code held in the child session context, not the permitCd
                // argument. The two test rows are hidden only when that session code is in the
                // batch-certificate list.
                if (ODOWSettings.SingleTripBatchCertificates.Contains(UtilSettings.ChildSessionContext.PermitCd))
                {
                    trTT1Conf.Visible = false;
                    trTT2Conf.Visible = false;
                }
            }
            else if (StringUtil.equalsIgnoreCase(PermitCategory.ToUpper().Trim(), ODOWConstants.PermitCategory.SVC.ToUpper().Trim())) // SVC
            {
                // GenericSVC is split on commas with no trimming, so an entry must match the code
                // exactly. For example, with "A,B" the code "B" shows the permit-name row, but
                // with "A, B" the entry " B" does not match.
                if (ODOWSettings.GenericSVC.Split(',').Contains(permitCd))
                {
                    trSvcPnm.Visible = true;
                }
                else
                {
                    trSvcPnm.Visible = false;
                }

                trFleetPermitConf.Visible = false;
                trTT1Conf.Visible = false;
                trTT2Conf.Visible = false;
                trConPermitStatus.Visible = false;

                // SVC permits never show the farm-plated vehicle or plate rows. This overrides
                // both the defaults above and the permit-code check.
                lblFarmPlatedVehLbl.Visible = false;
                lblFarmPlatedVehCol.Visible = false;
                lblFarmPlatedVeh.Visible = false;

                lblFarmPlatedNbr.Visible = false;
                FarmPlatedNbrColon.Visible = false;
                lblFarmPlatedNo.Visible = false;
            }
        }

        /// <summary>
        /// This method is to reset color of all the confirm labels taking part in compare.
        /// </summary>
        private void resetFieldColor()
        {
            /* Confirm Labels */
            //Physical address
            lblPhyAddressLine1.ForeColor = Color.Black;
            // The annual-permit, exemption-code and permit-status labels coloured by setFieldColor
            // are not in this list, so they keep their last colour.
            lblPhyAddressLine2.ForeColor = Color.Black;
            lblPhyCity.ForeColor = Color.Black;
            lblPhyJur.ForeColor = Color.Black;
            lblPhyPostalZipCode.ForeColor = Color.Black;
            lblPhyCountry.ForeColor = Color.Black;
            //Mailing address
            lblMailAddressLine1.ForeColor = Color.Black;
            lblMailAddressLine2.ForeColor = Color.Black;
            lblMailCity.ForeColor = Color.Black;
            lblMailJur.ForeColor = Color.Black;
            lblMailPostalZipCode.ForeColor = Color.Black;
            lblMailCountry.ForeColor = Color.Black;
            //Permit Issuance Site
            lblIssueAddressLine1.ForeColor = Color.Black;
            lblIssueAddressLine2.ForeColor = Color.Black;
            lblIssueCity.ForeColor = Color.Black;
            lblIssueJur.ForeColor = Color.Black;
            lblIssuePostalZipCode.ForeColor = Color.Black;
            lblIssueCountry.ForeColor = Color.Black;
            //Permit Details
            lblPermitVCEType.ForeColor = Color.Black;
            lblTransactionType.ForeColor = Color.Black;
            lblNoOfPermitsReq.ForeColor = Color.Black;
            lblBillingFormat.ForeColor = Color.Black;
            lblAppStatus.ForeColor = Color.Black;
            lblStartDate.ForeColor = Color.Black;
            lblEndDate.ForeColor = Color.Black;
            lblAppStatusDate.ForeColor = Color.Black;
            lblPermitNo.ForeColor = Color.Black;
            lblFarmPlatedVeh.ForeColor = Color.Black;
            lblFarmPlatedNo.ForeColor = Color.Black;
            //Service location
            lblServiceLocationConfm.ForeColor = Color.Black;
            ConlblMailingAddr.ForeColor = Color.Black;
            lblContactNameConfm.ForeColor = Color.Black;
            lblBussPhConfm.ForeColor = Color.Black;
            lblExtensionConfm.ForeColor = Color.Black;
            lblEmailIdConfm.ForeColor = Color.Black;
            lblCellPhConfm.ForeColor = Color.Black;
            lblFaxConfm.ForeColor = Color.Black;

            lblWeekendTravelConfirm.ForeColor = Color.Black;

            // The generic-SVC name and its free-text "Other" label are compared on the same field
            // in setFieldColor, so they are reset together.
            lblConPermitName.ForeColor = Color.Black;
            lblConOtherDisplay.ForeColor = Color.Black;


        }
        /// <summary>
        /// Compares a record with the one before it and sets each compared label to black when the
        /// values match and red when they differ. The supplements supply the permit number, farm
        /// plate, referenced annual permit and generic name. Labels whose data is missing on either
        /// side keep their current colour.
        /// </summary>
        private void setFieldColor(ODPermitHistDto permitdto, ODPermitHistDto prepermitdto, ODSupplementDto supDto, ODSupplementDto preSupDto)
        {
            // With no previous record there is nothing to compare, so every colour is left as it
            // is.
            if (prepermitdto != null)
            {
                // Permit Category to be used for omitting certain fields 
                string permitCategory = PermitServiceUtil.getPermitCategory(permitdto.PermitCD);
                /* Mailing Addess */
                if (permitdto.MailingAddrUid != 0)
                {
                    // The mailing address can live in two places: the enterprise customer address
                    // of a service provider, or the permit address table. Both are read as
                    // McsPermitAddrDto so the fields can be compared one by one.
                    McsPermitAddrDto perMailingAddrDto = null;
                    McsPermitAddrDto preMailingAddrDto = null;
                    // The enterprise address is used only when the flag is YES and the supplement
                    // names a provider account. If either is missing, the uid is looked up in the
                    // permit address table instead.
                    if (permitdto.SrvcProviderMailingAddF.Equals(Constants.YES) && supDto.SrvcProviderCan != null)
                    {
                        EntClientAddressDto entCustAddr = PermitUICFactory.getEntCustomerService().getMcsClientAddByUid(permitdto.MailingAddrUid);
                        perMailingAddrDto = odowServiceLocator.getMcsPermitAddrService().convertToMcsPermitAddrDto(entCustAddr);
                    }
                    else
                    {
                        perMailingAddrDto = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtoByUid(permitdto.MailingAddrUid);
                    }

                    // The previous address is fetched only when the previous record has a non-zero
                    // uid. Otherwise preMailingAddrDto stays null, and the branch below then marks
                    // every mailing line red.
                    if (prepermitdto.MailingAddrUid != 0 && prepermitdto.SrvcProviderMailingAddF.Equals(Constants.YES) && preSupDto.SrvcProviderCan != null)
                    {
                        EntClientAddressDto entCustAddr = PermitUICFactory.getEntCustomerService().getMcsClientAddByUid(prepermitdto.MailingAddrUid);
                        preMailingAddrDto = odowServiceLocator.getMcsPermitAddrService().convertToMcsPermitAddrDto(entCustAddr);
                    }
                    else if (prepermitdto.MailingAddrUid != 0)
                    {
                        preMailingAddrDto = odowServiceLocator.getMcsPermitAddrService().getMcsPermitAddrDtoByUid(prepermitdto.MailingAddrUid);
                    }

                    if (perMailingAddrDto != null && prepermitdto != null)
                    {
                        // The one-line summary turns red when the uid or the provider flag
                        // changed, even if the address text is the same.
                        ConlblMailingAddr.ForeColor = (permitdto.MailingAddrUid.Equals(prepermitdto.MailingAddrUid) && permitdto.SrvcProviderMailingAddF.Equals(prepermitdto.SrvcProviderMailingAddF)) ? Color.Black : Color.Red;

                        // The current record has an address and the previous one does not, so
                        // every mailing line counts as changed.
                        if (preMailingAddrDto == null)
                        {
                            lblMailAddressLine1.ForeColor = Color.Red;
                            lblMailAddressLine2.ForeColor = Color.Red;
                            lblMailCity.ForeColor = Color.Red;
                            lblMailJur.ForeColor = Color.Red;
                            lblMailPostalZipCode.ForeColor = Color.Red;
                            lblMailCountry.ForeColor = Color.Red;
                        }
                        else
                        {
                            // Each line is compared exactly, with case and spaces counted. For
                            // example, "Main St" against "Main St " is marked red.
                            lblMailAddressLine1.ForeColor = perMailingAddrDto.AddrLine1.Equals(preMailingAddrDto.AddrLine1) ? Color.Black : Color.Red;
                            lblMailAddressLine2.ForeColor = perMailingAddrDto.AddrLine2.Equals(preMailingAddrDto.AddrLine2) ? Color.Black : Color.Red;
                            lblMailCity.ForeColor = perMailingAddrDto.City.Equals(preMailingAddrDto.City) ? Color.Black : Color.Red;
                            lblMailJur.ForeColor = perMailingAddrDto.Jur.Equals(preMailingAddrDto.Jur) ? Color.Black : Color.Red;
                            lblMailPostalZipCode.ForeColor = perMailingAddrDto.Zip.Equals(preMailingAddrDto.Zip) ? Color.Black : Color.Red;
                            lblMailCountry.ForeColor = perMailingAddrDto.Country.Equals(preMailingAddrDto.Country) ? Color.Black : Color.Red;
                        }
                    }
                }

                /* Contact details */
                if (permitdto.ContactUid > 0)
                {
                    // perMailingAddrDto and preMailingAddrDto here hold the current and previous
                    // contact records, not addresses.
                    McsPermitContactsDto perMailingAddrDto = odowServiceLocator.getMcsPermitContactsService().
                        getMcsPermitContactsDtoByContactUid(permitdto.ContactUid);
                    McsPermitContactsDto preMailingAddrDto = odowServiceLocator.getMcsPermitContactsService().
                        getMcsPermitContactsDtoByContactUid(prepermitdto.ContactUid);
                    // When either contact is missing, the contact labels keep their colours.
                    if (perMailingAddrDto != null && preMailingAddrDto != null)
                    {
                        lblContactNameConfm.ForeColor = perMailingAddrDto.ContactName.Equals(preMailingAddrDto.ContactName) ? Color.Black : Color.Red;
                        lblBussPhConfm.ForeColor = perMailingAddrDto.BusPhone.Equals(preMailingAddrDto.BusPhone) ? Color.Black : Color.Red;
                        // The static string.Equals accepts nulls on both sides for extension, cell
                        // phone and fax. Name, business phone and email use instance Equals on the
                        // current value.
                        lblExtensionConfm.ForeColor = string.Equals(perMailingAddrDto.BusPhoneExt, preMailingAddrDto.BusPhoneExt) ? Color.Black : Color.Red;
                        lblEmailIdConfm.ForeColor = perMailingAddrDto.EmailId.Equals(preMailingAddrDto.EmailId) ? Color.Black : Color.Red;
                        lblCellPhConfm.ForeColor = string.Equals(perMailingAddrDto.CellPhone, preMailingAddrDto.CellPhone) ? Color.Black : Color.Red;
                        lblFaxConfm.ForeColor = string.Equals(perMailingAddrDto.Fax, preMailingAddrDto.Fax) ? Color.Black : Color.Red;
                    }
                }

                // The service location is compared as a whole code. Any change marks the location
                // and all issuance address lines red, without comparing each line.
                if (permitdto.SrvcLocation != prepermitdto.SrvcLocation)
                {
                    lblServiceLocationConfm.ForeColor = Color.Red;
                    lblIssueAddressLine1.ForeColor = Color.Red;
                    lblIssueAddressLine2.ForeColor = Color.Red;
                    lblIssueCity.ForeColor = Color.Red;
                    lblIssueJur.ForeColor = Color.Red;
                    lblIssuePostalZipCode.ForeColor = Color.Red;
                    lblIssueCountry.ForeColor = Color.Red;
                }

                if (permitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    // For VCE the count label shows the evaluation-only flag, so that flag is
                    // compared instead of the number of identical permits.
                    lblNoOfPermitsReq.ForeColor = permitdto.EvaluationOnlyF == prepermitdto.EvaluationOnlyF ? Color.Black : Color.Red;
                }
                else
                {
                    lblNoOfPermitsReq.ForeColor = permitdto.IdenticalPermits == prepermitdto.IdenticalPermits ? Color.Black : Color.Red;
                }

                lblBillingFormat.ForeColor = permitdto.BilingualF == prepermitdto.BilingualF ? Color.Black : Color.Red;
                lblAppStatus.ForeColor = permitdto.PermitAppStatus == prepermitdto.PermitAppStatus ? Color.Black : Color.Red;
                lblStartDate.ForeColor = permitdto.PermitEffDT.Date == prepermitdto.PermitEffDT.Date ? Color.Black : Color.Red;
                // The end date is PermitExpDt3 when it is set, otherwise PermitExpDt2, otherwise
                // PermitExpDT, with MinValue meaning unset. For example, Dt3 unset and Dt2 set
                // gives Dt2. The same rule is applied to the previous record.
                DateTime permitExpiryDate = permitdto.PermitExpDt3 != DateTime.MinValue ? permitdto.PermitExpDt3 :
                    permitdto.PermitExpDt2 != DateTime.MinValue ? permitdto.PermitExpDt2 : permitdto.PermitExpDT;
                DateTime preexpirydate = prepermitdto.PermitExpDt3 != DateTime.MinValue ? prepermitdto.PermitExpDt3 :
                    prepermitdto.PermitExpDt2 != DateTime.MinValue ? prepermitdto.PermitExpDt2 : prepermitdto.PermitExpDT;

                // Only the date parts are compared, so a different time on the same day stays
                // black.
                lblEndDate.ForeColor = permitExpiryDate.Date == preexpirydate.Date ? Color.Black : Color.Red;
                // The status dates are compared after formatting with StringUtil.DateToString, so
                // only what the formatter keeps can differ.
                lblAppStatusDate.ForeColor = StringUtil.DateToString(permitdto.AppStatusDate.Date) == StringUtil.DateToString(prepermitdto.AppStatusDate.Date) ? Color.Black : Color.Red;
                lblPermitNo.ForeColor = supDto.PermitNbr == preSupDto.PermitNbr ? Color.Black : Color.Red;

                lblFarmPlatedVeh.ForeColor = permitdto.FarmPltVehF == prepermitdto.FarmPltVehF ? Color.Black : Color.Red;
                lblFarmPlatedNo.ForeColor = supDto.FarmPlateNbr == preSupDto.FarmPlateNbr ? Color.Black : Color.Red;
                lblWeekendTravelConfirm.ForeColor = permitdto.WeekendTravelF == prepermitdto.WeekendTravelF ? Color.Black : Color.Red;
                if (permitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                {
                    // The referenced annual permit number is compared first. Then each referenced
                    // permit is looked up to compare its status and expiry.
                    lblAnnualPermitNoConf.ForeColor = supDto.RefsAnPermitNbr == preSupDto.RefsAnPermitNbr ? Color.Black : Color.Red;
                    // prepermit is looked up from the current supplement and currpermit from the
                    // previous one; the comparison gives the same result either way round.
                    ODPermitDto prepermit = odowServiceLocator.getPermitService().getPermitDtoByAnnualPermitNbr(supDto.RefsAnPermitNbr, supDto.AccountNbr);
                    ODPermitDto currpermit = odowServiceLocator.getPermitService().getPermitDtoByAnnualPermitNbr(preSupDto.RefsAnPermitNbr, preSupDto.AccountNbr);
                    if (prepermit != null && currpermit != null)
                    {
                        lblAnnualPermitStatusConf.ForeColor = prepermit.PermitStatus == currpermit.PermitStatus ? Color.Black : Color.Red;
                        lblAnnualExpiryDateConf.ForeColor = StringUtil.DateToString(prepermit.PermitExpDT) == StringUtil.DateToString(currpermit.PermitExpDT) ? Color.Black : Color.Red;
                    }
                    else
                    {
                        // If either referenced permit cannot be found, both its status and its
                        // expiry are marked as changed.
                        lblAnnualPermitStatusConf.ForeColor = Color.Red;
                        lblAnnualExpiryDateConf.ForeColor = Color.Red;
                    }
                }
                if (trConPermitStatus.Visible)
                {
                    // The status is compared only when its row is visible, so the result depends
                    // on the visibility already set by PageLoadByPermitCategory.
                    lblConPermitStatus.ForeColor = permitdto.PermitStatus == prepermitdto.PermitStatus ? Color.Black : Color.Red;
                }
                lblExemptionCode.ForeColor = permitdto.ExemptionCode == prepermitdto.ExemptionCode ? Color.Black : Color.Red;
                // Both labels depend on the same generic-name field, compared without regard to
                // case. The code-table caption and the free-text "Other" value therefore always
                // share one colour.
                lblConPermitName.ForeColor = StringUtil.equalsIgnoreCase(supDto.GenSvcPermitName, preSupDto.GenSvcPermitName) ? Color.Black : Color.Red;
                lblConOtherDisplay.ForeColor = StringUtil.equalsIgnoreCase(supDto.GenSvcPermitName, preSupDto.GenSvcPermitName) ? Color.Black : Color.Red;
            }

        }

        /// <summary>
        /// Shows the current supplement named by the key string. For an amendment it colours what
        /// changed since the previous supplement. For CPR or HPT transactions with more than one
        /// permit it lists the bulk permits. The key string is split on ODOWConstants.CmndStrSep
        /// and needs at least eight fields.
        /// </summary>
        public void fillAllDetails(string tempString, string pageHeader)
        {
            // The child session context supplies the bulk-transaction keys, the permit code for
            // property 124 and the language for the generic permit name.
            var ChildSessionContext = ODOWSettings.ChildSessionContext;

            char delimiter = ODOWConstants.CmndStrSep;
            string strsep = ODOWConstants.CmndStrSep.ToString();
            // Field order: account, year (ccyy), month, permit code, supplement number, sequence
            // number, online application number, application number. Fewer fields throw
            // IndexOutOfRangeException, and non-numeric numbers throw FormatException.
            string[] cpw = tempString.Split(delimiter);
            int can = Convert.ToInt32(cpw[0]);
            short permitCcyy = Convert.ToInt16(cpw[1]);
            short permitMm = Convert.ToInt16(cpw[2]);
            string permitCd = cpw[3];
            short suppNbr = Convert.ToInt16(cpw[4]);
            int seqNbr = Convert.ToInt32(cpw[5]);
            string onlineappno = cpw[6];
            string appNo = cpw[7];
            // ReloadControl parses the same key again and adds a new special-field view to the
            // placeholder on every call.
            ReloadControl(tempString);
            lblRightHdrConfm.Text = pageHeader;

            // Must be set before the comment lookup further down, which passes this type as a
            // filter.
            CommentView1.CommentType = "PERMIT";
            string permitCategory = PermitServiceUtil.getPermitCategory(permitCd);

            EntClientDto entCustDto = PermitUICFactory.getEntCustomerService().getEntClientDtoByCan(can);
            ODPermitDto permitDto = odowServiceLocator.getPermitService().
                getPermitDto(can, permitCd, permitCcyy, seqNbr, permitMm);
            ODSupplementDto supDto = odowServiceLocator.getODSupplementService().
                getSupplement(can, permitCd, permitCcyy, seqNbr, suppNbr, permitMm);
            // Runs before any label is filled, because it blanks them all. It also runs before
            // setFieldColor, which reads the status row's visibility.
            PageLoadByPermitCategory(permitCategory, permitCd, supDto.PermitDefSeqNbr);
            // When the live permit has already moved past the requested supplement, the details
            // come from the history row for that supplement. The first entry is converted, so an
            // empty history list throws.
            if (permitDto.SuppNbr != suppNbr)
            {
                List<ODPermitHistDto> permitHistList = odowServiceLocator.getPermitService().
                    getPermitHistDtos(can, permitCd, permitCcyy, seqNbr, permitMm, suppNbr);
                permitDto = odowServiceLocator.getPermitService().convertToPermitDto(permitHistList[0]);
            }

            // Only amendments are coloured. The previous supplement and its first history row are
            // compared with the current permit, after the permit is converted to the history type
            // setFieldColor expects.
            if (supDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.AMEND_PERMIT))
            {
                ODSupplementDto presupDto = odowServiceLocator.getODSupplementService().
                getPrevsupplement(can, permitCd, permitCcyy, seqNbr, permitMm, suppNbr);
                ODPermitHistDto permithistDto = odowServiceLocator.getPermitService().
                getPermitHistDtos(presupDto.AccountNbr, presupDto.PermitCode, presupDto.PermitYear, presupDto.SupplimentSeqNbr, presupDto.PermitMm,
                presupDto.SuppNbr)[0];
                ODPermitHistDto converteddto = odowServiceLocator.getPermitService().convertToPermitHistDto(permitDto);
                setFieldColor(converteddto, permithistDto, supDto, presupDto);
            }

            // Bulk transaction types CPR and HPT list their individual permits, but only when more
            // than one identical permit was issued. Every other case hides the grid and its
            // panels.
            if(StringUtil.equalsIgnoreCaseOr(supDto.SuppTypeInd, "CPR", "HPT"))
            {
                if (permitDto.IdenticalPermits > 1)
                {
                    viewPermitSelection.Visible = true;
                    PanelPermitSelection.Visible = true;
                    scrollingDiv.Visible = true;
                    gvPermitSelection.Visible = true;
                    // The bulk rows are keyed by the permit held in the child session context, not
                    // by the fields parsed from tempString.
                    DataSet dsBulkTransaction = odowServiceLocator.getMcsOdowBulkTransactionService().getBulkTransactionBySource(ChildSessionContext.PermitAccountNo, ChildSessionContext.PermitCd, ChildSessionContext.PermitCcYy, ChildSessionContext.PermitSupSeqNo, ChildSessionContext.PermitMm, ChildSessionContext.SupplementNbr);
                    List<BulkTransactionPermitsVO> bulkpermitsVOList = new List<BulkTransactionPermitsVO>();
                    // Each column is cast straight to int or short, so the database types must
                    // match or an InvalidCastException follows. Only PERMIT_ISSUE_TS is checked
                    // for DBNull, and a null there becomes an empty string.
                    foreach (DataRow dr in dsBulkTransaction.Tables[0].Rows)
                    {
                        int AccountNbr = (int)dr["ACCOUNT_NBR"];
                        string PermitCode = dr["PERMIT_CD"].ToString();
                        short PermitCCYY = (short)dr["PERMIT_CCYY"];
                        short PermitMM = (short)dr["PERMIT_MM"];
                        int SeqNbr = (int)dr["SEQ_NBR"];
                        short suppNo = (short)dr["SUP_NBR"];
                        int AppliationNbr = (int)dr["APPLICATION_NBR"];
                        string PermitNbr = dr["PERMIT_NBR"].ToString();
                        string LastUpdUserId = dr["LAST_UPD_USERID"].ToString();
                        string PermitIssueTS = dr["PERMIT_ISSUE_TS"] == DBNull.Value ? string.Empty : StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(dr["PERMIT_ISSUE_TS"]));
                        string SupStatus = dr["SUP_STAT_IND"].ToString();
                        BulkTransactionPermitsVO permitVO = new BulkTransactionPermitsVO()
                        {
                            AccountNbr = AccountNbr,
                            PermitCode = PermitCode,
                            PermitYear = PermitCCYY,
                            PermitMonth = PermitMM,
                            SupplimentSeqNbr = SeqNbr,
                            SuppNbr = suppNo,
                            ApplicationNbr = AppliationNbr,
                            PermitNbr = PermitNbr,
                            LastUpdUserId = LastUpdUserId,
                            PermitIssueTS = PermitIssueTS,
                            BulkPermitStatus = Constants.BulkPermitStatus.GetDisplayValue(SupStatus)
                        };
                        bulkpermitsVOList.Add(permitVO);
                    }

                    // Above ten rows the list gets a fixed 280px height with a vertical scrollbar.
                    // For example, eleven permits scroll, while ten show at full height.
                    if (bulkpermitsVOList.Count > 10)
                    {
                        scrollingDiv.Attributes["style"] = "position: relative; height: 280px; overflow: scroll; display: inline-block; margin: 0 145px; overflow-x: hidden; margin-top: 5px;";
                    }
                    else
                    {
                        scrollingDiv.Attributes["style"] = "position: relative; display: inline-block; margin: 0 145px; overflow-x: hidden; margin-top: 5px;";
                    }
                    gvPermitSelection.DataSource = bulkpermitsVOList;
                    gvPermitSelection.DataBind();
                }
                else
                {
                    gvPermitSelection.Visible = false;
                    viewPermitSelection.Visible = false;
                    PanelPermitSelection.Visible = false;
                }
            }
            else
            {

                gvPermitSelection.Visible = false;
                viewPermitSelection.Visible = false;
                PanelPermitSelection.Visible = false;
            }
            // A replacement shows the permit number of the supplement it replaced, read from the
            // previous supplement.
            if (supDto.SuppTypeInd.Trim().Equals(ODOWConstants.PermitSupplementType.REPLACEMENT))
            {
                trOldPermitNoRpt.Visible = true;
                ODSupplementDto presupDto = odowServiceLocator.getODSupplementService().
                getPrevsupplement(can, permitCd, permitCcyy, seqNbr, permitMm, suppNbr);
                lblOldPermitNbr.Text = presupDto.PermitNbr;
            }
            else
            {
                trOldPermitNoRpt.Visible = false;
            }

            if (entCustDto != null)
            {
                lblAccountNbr.Text = entCustDto.can.ToString();
                lblLegalName.Text = entCustDto.bussClient.BussName.Trim();
                // The CVOR number is shown only when RinCoveInd is "C", zero-padded to nine
                // digits. For example, 12345 becomes "000012345".
                lblCvor.Text = entCustDto.RinCoveInd == "C" ? entCustDto.ParentRin.ToString("000000000") : "";
                lblNscNumber.Text = entCustDto.NscNo;
            }
            // The physical address is the first of the account's addresses whose type, once
            // trimmed, is "P". If none has that type, the physical labels stay blank.
            McsPermitAddrDto mcsPermitAddrDto = (odowServiceLocator.getMcsPermitAddrService().
                getMcsPermitAddrDtosByAccountNbr(can)).Find(a => a.AddrTypeInd.Trim() == "P");
            if (mcsPermitAddrDto != null)
            {
                lblPhyAddressLine1.Text = mcsPermitAddrDto.AddrLine1;
                lblPhyAddressLine2.Text = mcsPermitAddrDto.AddrLine2;
                lblPhyCity.Text = mcsPermitAddrDto.City;
                // Shown as code, hyphen and jurisdiction name, with the code trimmed before the
                // name lookup.
                lblPhyJur.Text = mcsPermitAddrDto.Jur.Trim() + "-" + GenServiceFactory.getJurisdictionService().
                    getJurName(mcsPermitAddrDto.Jur.Trim());
                // The postal or zip code is formatted for the jurisdiction by
                // AppUtil.convertZipCode.
                lblPhyPostalZipCode.Text = AppUtil.convertZipCode(mcsPermitAddrDto.Zip, mcsPermitAddrDto.Jur.Trim(), "None");
                lblPhyCountry.Text = mcsPermitAddrDto.Country;
            }

            // A uid of 0 means the permit has no mailing address, and the mailing labels stay
            // blank.
            if (permitDto.MailingAddrUid != 0)
            {
                McsPermitAddrDto mailingAddressDto = null;
                // Here the provider flag alone selects the enterprise address, while setFieldColor
                // also needs the supplement's SrvcProviderCan.
                if (permitDto.SrvcProviderMailingAddF == Constants.YES)
                {
                    EntClientAddressDto entCustAddr = PermitUICFactory.getEntCustomerService().
                                        getMcsClientAddByUid(permitDto.MailingAddrUid);
                    mailingAddressDto = odowServiceLocator.getMcsPermitAddrService().
                                        convertToMcsPermitAddrDto(entCustAddr);
                }
                else
                {
                    // Otherwise the address is searched by uid among the account's permit
                    // addresses. A uid that belongs to no address of that account leaves the
                    // labels blank.
                    mailingAddressDto = odowServiceLocator.getMcsPermitAddrService().
                    getMcsPermitAddrDtosByAccountNbr(supDto.AccountNbr).
                    Find(a => a.AddrUid == permitDto.MailingAddrUid);
                }

                if (mailingAddressDto != null)
                {
                    // Builds a one-line summary, adding each optional part with its separator only
                    // when it is not blank. For example, line1 "A", empty line2, city "C", jur
                    // "J", zip "Z" and country "K" give "A; C; J Z; K". Line1 is always followed
                    // by "; ", even when empty.
                    string MailingAddrCon = "";
                    MailingAddrCon = mailingAddressDto.AddrLine1 + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.AddrLine2) ? "" : mailingAddressDto.AddrLine2 + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.City) ? "" : mailingAddressDto.City + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.Jur) ? "" : mailingAddressDto.Jur + " ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.Zip) ? "" : mailingAddressDto.Zip + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.Country) ? "" : mailingAddressDto.Country;
                    ConlblMailingAddr.Text = MailingAddrCon;

                    lblMailAddressLine1.Text = mailingAddressDto.AddrLine1;
                    lblMailAddressLine2.Text = mailingAddressDto.AddrLine2;
                    lblMailCity.Text = mailingAddressDto.City;
                    lblMailJur.Text = mailingAddressDto.Jur.Trim() + "-" + GenServiceFactory.getJurisdictionService().
                        getJurName(mailingAddressDto.Jur.Trim());
                    lblMailPostalZipCode.Text = AppUtil.convertZipCode(mailingAddressDto.Zip, mailingAddressDto.Jur.Trim(), "None");
                    lblMailCountry.Text = mailingAddressDto.Country;
                }
            }

            if (permitDto.ContactUid > 0)
            {
                McsPermitContactsDto mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().
                getMcsPermitContactsDtoByContactUid(permitDto.ContactUid);
                if (mcsPermitContactsDto != null)
                {
                    lblContactNameConfm.Text = mcsPermitContactsDto.ContactName;

                    // A phone is formatted only when it has exactly ten characters; any other
                    // length leaves the label blank. The extension is shown only alongside a valid
                    // business phone.
                    if (mcsPermitContactsDto.BusPhone != null && mcsPermitContactsDto.BusPhone.Length == 10)
                    {
                        PhoneFaxForm pf = new PhoneFaxForm(mcsPermitContactsDto.BusPhone);
                        lblBussPhConfm.Text = pf.formatForConfirm();
                        lblExtensionConfm.Text = mcsPermitContactsDto.BusPhoneExt;
                    }

                    lblEmailIdConfm.Text = mcsPermitContactsDto.EmailId;

                    if (mcsPermitContactsDto.CellPhone != null && mcsPermitContactsDto.CellPhone.Length == 10)
                    {
                        PhoneFaxForm pf = new PhoneFaxForm(mcsPermitContactsDto.CellPhone);
                        lblCellPhConfm.Text = pf.formatForConfirm();
                    }

                    if (mcsPermitContactsDto.Fax != null && mcsPermitContactsDto.Fax.Length == 10)
                    {
                        PhoneFaxForm pf = new PhoneFaxForm(mcsPermitContactsDto.Fax);
                        lblFaxConfm.Text = pf.formatForConfirm();
                    }

                }
            }

            if (permitDto != null)
            {
                // The issuance site comes from the location table, keyed by the permit's service
                // location code.
                CdLocationDto cdLocationDto = GenServiceFactory.getCdLocationService().getCdLocationDto(permitDto.SrvcLocation);

                if (cdLocationDto != null)
                {
                    lblServiceLocationConfm.Text = cdLocationDto.LocId + "-" + cdLocationDto.LocName;
                    lblIssueAddressLine1.Text = cdLocationDto.Address;
                    lblIssueAddressLine2.Text = "";
                    lblIssueCity.Text = cdLocationDto.City;
                    lblIssueJur.Text = cdLocationDto.Jur.Trim() + " - " + GenServiceFactory.getJurisdictionService().
                        getJurName(cdLocationDto.Jur.Trim());
                    // Spaces are removed from the stored postal code before it is formatted for
                    // the jurisdiction.
                    lblIssuePostalZipCode.Text = AppUtil.convertZipCode(cdLocationDto.PostCd.Replace(" ", ""), cdLocationDto.Jur.Trim(), "None");
                    // The country is worked out from the jurisdiction rather than read from the
                    // location record.
                    lblIssueCountry.Text = AppUtil.getCountryCode(cdLocationDto.Jur);
                }

                lblExemptionCode.Text = permitDto.ExemptionCode;
                // An empty permit code shows nothing; otherwise the description is looked up by
                // the trimmed, upper-cased code in PermitServiceUtil.PermitCDWoCode.
                lblPermitVCEType.Text = permitCd == "" ? "" : PermitServiceUtil.
                    PermitCDWoCode[permitCd.Trim().ToUpper()];

                // The transaction type and application status are shown as descriptions from the
                // PMTTRNS and OOAPPSTS code tables.
                lblTransactionType.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", supDto.SuppTypeInd);
                lblBillingFormat.Text = permitDto.BilingualF.Trim();
                lblAppStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("OOAPPSTS", permitDto.PermitAppStatus);
                lblStartDate.Text = StringUtil.DateToString(permitDto.PermitEffDT);
                // Single permits use the same end-date fallback as setFieldColor (Dt3, then Dt2,
                // then PermitExpDT). Every other category shows PermitExpDT.
                if (PermitServiceUtil.getPermitCategory(permitCd.Trim().ToUpper()) == ODOWConstants.PermitCategory.SINGLE.ToUpper())
                {
                    lblEndDate.Text = StringUtil.DateToString(permitDto.PermitExpDt3 == DateTime.MinValue ? (permitDto.PermitExpDt2 == DateTime.MinValue ? permitDto.PermitExpDT : permitDto.PermitExpDt2) : permitDto.PermitExpDt3);
                }
                else
                {
                    lblEndDate.Text = StringUtil.DateToString(permitDto.PermitExpDT);
                }
                // The application number comes from the key string; the history view takes it from
                // the supplement instead.
                lblApplicationNbr.Text = appNo;
                lblAppStatusDate.Text = StringUtil.DateToString(permitDto.AppStatusDate);

                // The helper is given a single value, so this only tests for the CPT supplement
                // type, which always shows a count of 1.
                if (!StringUtil.equalsIgnoreCaseOr(supDto.SuppTypeInd, Constants.SUPPLEMENTTYPECPT))
                {
                    lblNoOfPermitsReq.Text = permitDto.IdenticalPermits.ToString();
                }
                else
                {
                    lblNoOfPermitsReq.Text = "1";
                }
                lblFarmPlatedVeh.Text = permitDto.FarmPltVehF;
                lblFarmPlatedNo.Text = supDto.FarmPlateNbr;
                lblPermitNo.Text = supDto.PermitNbr;

                // The previous-purchase count, the active permits from the prior year and the
                // requested count are the three inputs to the variance below.
                lblPrevNbrOfPermitsPurchased.Text = supDto.PreviousNbrOfPermitPurchased.ToString();

                short currntNbrOfPermitsCreatedInPrevYear = supDto.NoOfActivePermitsCreatedInPrevYear;
                lblNumberOfActivePermits.Text = currntNbrOfPermitsCreatedInPrevYear.ToString();
                // The variance reads the requested count back from lblNoOfPermitsReq, so it must
                // run after that label is set and before the VCE branch replaces it. A CPT
                // supplement therefore always passes 1.
                lblPercentageVarianceConfirm.Text = odowServiceLocator.getODSupplementService().
                GetPercentageValue(StringUtil.ConvertToShort(lblPrevNbrOfPermitsPurchased.Text),
                StringUtil.ConvertToShort(lblNoOfPermitsReq.Text), currntNbrOfPermitsCreatedInPrevYear)
                .ToString() + "%";

                lblWeekendTravelConfirm.Text = permitDto.WeekendTravelF;

                //for certificate annual permit no verification result
                lblAnnualPermitNoConf.Text = supDto.RefsAnPermitNbr;

                // For VCE the count label is overwritten with the evaluation-only flag, after the
                // variance has already used the numeric count.
                if (permitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    lblNoOfPermitsReq.Text = permitDto.EvaluationOnlyF;
                }
                else if (permitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                {
                    ODPermitDto certpermitdto = null;
                    // The certificate's referenced annual permit is looked up by its number and
                    // this account. Its status is shown through the OOPMTSTS code table.
                    certpermitdto = odowServiceLocator.getPermitService().getPermitDtoByAnnualPermitNbr(lblAnnualPermitNoConf.Text, can);
                    if (certpermitdto != null)
                    {
                        lblAnnualPermitStatusConf.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("OOPMTSTS", certpermitdto.PermitStatus);
                        lblAnnualExpiryDateConf.Text = StringUtil.DateToString(certpermitdto.PermitExpDT);
                    }
                }

                //Added condition to check permittype for SVC.
                else if (permitCategory == ODOWConstants.PermitCategory.SVC)
                {
                    // Generic SVC codes show a permit name looked up in the GENPMTNM code table. A
                    // code that is not found, or one that resolves to OTH, shows the caption for
                    // "Other" with the stored name as free text.
                    if (ODOWSettings.GenericSVC.Split(',').Contains(permitCd))
                    {
                        trSvcPnm.Visible = true;
                        CodeTableDto genSvcPermitTypeCode = new CodeTableDto();
                        genSvcPermitTypeCode = GenServiceFactory.getCodeTableService().getCodeTableDesc("GENPMTNM", supDto.GenSvcPermitName);
                        if (genSvcPermitTypeCode != null && genSvcPermitTypeCode.TableCode == "OTH") // The permit name may hold Other with a longer display text; show it as Other
                        {
                            genSvcPermitTypeCode = null;
                        }
                        if (genSvcPermitTypeCode == null)
                        {
                            lblOtherDisplay.Visible = true;
                            ColOtherDisplay.Visible = true;
                            lblConOtherDisplay.Visible = true;

                            lblConPermitName.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("GENPMTNM", "OTH");
                            lblConOtherDisplay.Text = supDto.GenSvcPermitName;
                        }
                        else
                        {
                            lblOtherDisplay.Visible = false;
                            ColOtherDisplay.Visible = false;
                            lblConOtherDisplay.Visible = false;
                            lblConOtherDisplay.Visible = false;
                            // The name is shown in English when the language preference is "E" and
                            // in French otherwise.
                            if (ChildSessionContext.UserLanguagePref == "E")
                            {
                                lblConPermitName.Text = genSvcPermitTypeCode.TableE;
                            }
                            else
                            {
                                lblConPermitName.Text = genSvcPermitTypeCode.TableF;
                            }
                        }
                    }
                    else
                    {
                        trSvcPnm.Visible = false;
                    }

                    // Definition property 124, for the permit code in the child session context,
                    // turns on the fleet row. The individual flag is the inverse of the fleet
                    // flag: a fleet value of "Y" shows individual "N", and any other value shows
                    // "Y".
                    CdPermitDefinitionDto permitDef130570Param = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, ChildSessionContext.getPermitCd(), 124, supDto.PermitDefSeqNbr);
                    if (permitDef130570Param != null && permitDef130570Param.PropertyValue == "Y")
                    {
                        trFleetPermitConf.Visible = true;
                        lblIndividualPermit.Text = supDto.FleetPermitF.Trim().ToUpper().Equals(Constants.YES) ? "N" : "Y";
                        lblFleetPermit.Text = supDto.FleetPermitF;
                    }
                }

                List<CommentDtoVO> comments = GenServiceFactory.getCommentService().
                    getCommentVOList(can, permitCcyy, permitDto.SeqNbr, supDto.SuppNbr, supDto.PermitNbr
                    , permitDto.PermitCD, CommentView1.CommentType, supDto.PermitMm);
                // Every comment number is set to -1 before binding. An empty list is not bound, so
                // the empty list bound in SetBlank stays.
                comments.ForEach(a => a.CommentNbr = -1);
                if (comments.Count > 0)
                {
                    CommentView1.FillDataSource = comments;
                    CommentView1.DataBind();
                }

                lblLastUpdatedUserID.Text = permitDto.LastUpdUserId;
                // Spaces are replaced with &nbsp; so the date and time of the last update stay on
                // one line.
                lblLastUpdatedTimeStamp.Text = StringUtil.DateTimeToString(permitDto.LastUpdTs).Replace(" ", "&nbsp;");
                lblOfficeId.Text = permitDto.OfficeId;
            }

            // Definition property 149 controls the number-of-loads row. When it is YES the row is
            // shown along with the weekend-travel column, and the value is written only when the
            // supplement has one.
            CdPermitDefinitionDto cpdDtoBp = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, supDto.PermitCode, 149, supDto.PermitDefSeqNbr);
            // Set NoOfLoads if Parameter is set
            if (cpdDtoBp != null && StringUtil.equalsIgnoreCase(cpdDtoBp.PropertyValue, Constants.YES))
            {
                lblNoOfLoads.Visible = true;
                colWeekendTravelRequested.Visible = true;
                lblNoOfLoadsCol.Visible = true;
                lblNoOfLoadsConrm.Visible = true;
                if (supDto.NoOfLoads != null)
                {
                    lblNoOfLoadsConrm.Text = supDto.NoOfLoads.ToString();
                }
            }
            else
            {
                // The weekend-travel column is not hidden here, so it keeps whatever visibility
                // PageLoadByPermitCategory gave it.
                lblNoOfLoads.Visible = false;
                lblNoOfLoadsCol.Visible = false;
                lblNoOfLoadsConrm.Visible = false;
            }

        }

        /// <summary>
        /// Shows one entry of a supplement's permit history and colours what differs from the entry
        /// after it. The key string has the same eight fields as fillAllDetails plus a ninth, the
        /// index into the history list. Address, postal code and location values are shown as
        /// stored, without the formatting fillAllDetails applies.
        /// </summary>
        public void fillAllDetailsForHistory(string tempString, string pageHeader)
        {
            var ChildSessionContext = ODOWSettings.ChildSessionContext;

            char delimiter = ODOWConstants.CmndStrSep;
            string strsep = ODOWConstants.CmndStrSep.ToString();
            string[] cpw = tempString.Split(delimiter);
            int can = Convert.ToInt32(cpw[0]);
            short permitCcyy = Convert.ToInt16(cpw[1]);
            short permitMm = Convert.ToInt16(cpw[2]);
            string permitCd = cpw[3];
            short suppNbr = Convert.ToInt16(cpw[4]);
            int seqNbr = Convert.ToInt32(cpw[5]);
            string onlineappno = cpw[6];
            string appNo = cpw[7];
            int index = Convert.ToInt32(cpw[8]);
            ReloadControl(tempString);

            lblRightHdrConfm.Text = pageHeader;
            // The history list is loaded once. The entry at index is the one shown, and the entry
            // at index + 1 is treated as its previous record.
            List<ODPermitHistDto> permitHistList = odowServiceLocator.getPermitService().
                    getPermitHistDtos(can, permitCd, permitCcyy, seqNbr, permitMm, suppNbr);
            ODPermitHistDto prepermitdto = new ODPermitHistDto();
            ODPermitHistDto permitdto = permitHistList[index];
            // With a next entry, that entry becomes the comparison. When index is the last entry,
            // prepermitdto is null and nothing is coloured. For example, with three entries, index
            // 1 compares with entry 2, while index 2 has no comparison.
            if (index + 1 < permitHistList.Count)
            {
                prepermitdto = permitHistList[index + 1];
            }
            else if (index + 1 == permitHistList.Count)
            {
                prepermitdto = null;
            }
            else
            {
                ODPermitDto permitDto = odowServiceLocator.getPermitService().
                getPermitDto(permitdto.AccountNbr, permitdto.PermitCD, permitdto.PermitCCYY, permitdto.SeqNbr, permitMm);
                if (permitDto != null)
                {
                    if (permitDto.SuppNbr == permitdto.SuppNbr)
                    {
                        prepermitdto = odowServiceLocator.getPermitService().convertToPermitHistDto(permitDto);
                    }
                }
            }
            ODSupplementDto supDto = new ODSupplementDto();
            // The supplement comes from the key fields, so the shown entry and its comparison
            // share it.
            supDto = odowServiceLocator.getODSupplementService().
                getSupplement(can, permitCd, permitCcyy, seqNbr, suppNbr, permitMm);
            if (prepermitdto != null)
            {
                // The same supplement is passed as both current and previous, so the permit
                // number, farm plate, annual permit number and generic-name comparisons compare
                // one object with itself. This call also runs before PageLoadByPermitCategory, so
                // the status row's visibility is still the one from before this call.
                setFieldColor(permitdto, prepermitdto, supDto, supDto);
            }
            CommentView1.CommentType = "PERMIT";

            string permitCategory = PermitServiceUtil.getPermitCategory(permitCd);
            // Runs after the colouring; its SetBlank clears text only, so the colours just set are
            // kept.
            PageLoadByPermitCategory(permitCategory, permitCd, supDto.PermitDefSeqNbr);
            EntClientDto entCustDto = PermitUICFactory.getEntCustomerService().
                                                          getEntClientDtoByCan(can);
            if (entCustDto != null)
            {
                lblAccountNbr.Text = entCustDto.can.ToString();
                lblLegalName.Text = entCustDto.bussClient.BussName.Trim();
                lblCvor.Text = entCustDto.RinCoveInd == "C" ? entCustDto.ParentRin.ToString("000000000") : "";
                lblNscNumber.Text = entCustDto.NscNo;
            }

            McsPermitAddrDto mcsPermitAddrDto = (odowServiceLocator.getMcsPermitAddrService().
                getMcsPermitAddrDtosByAccountNbr(can))
                .Find(a => a.AddrTypeInd.Trim() == "P");
            if (mcsPermitAddrDto != null)
            {
                lblPhyAddressLine1.Text = mcsPermitAddrDto.AddrLine1;
                lblPhyAddressLine2.Text = mcsPermitAddrDto.AddrLine2;
                lblPhyCity.Text = mcsPermitAddrDto.City;
                lblPhyJur.Text = mcsPermitAddrDto.Jur.Trim() + "-" + GenServiceFactory.getJurisdictionService().
                    getJurName(mcsPermitAddrDto.Jur.Trim());
                // The postal code is shown as stored, without AppUtil.convertZipCode.
                lblPhyPostalZipCode.Text = mcsPermitAddrDto.Zip;
                lblPhyCountry.Text = mcsPermitAddrDto.Country;
            }


            // Mailing address and contact come from the selected history entry, not from the live
            // permit.
            if (permitHistList[index].MailingAddrUid != 0)
            {
                McsPermitAddrDto mailingAddressDto = null;
                if (permitHistList[index].SrvcProviderMailingAddF == Constants.YES)
                {
                    EntClientAddressDto entCustAddr = PermitUICFactory.getEntCustomerService().
                                        getMcsClientAddByUid(permitHistList[index].MailingAddrUid);
                    mailingAddressDto = odowServiceLocator.getMcsPermitAddrService().
                                        convertToMcsPermitAddrDto(entCustAddr);
                }
                else
                {
                    mailingAddressDto = odowServiceLocator.getMcsPermitAddrService().
                        getMcsPermitAddrDtosByAccountNbr(supDto.AccountNbr).
                        Find(a => a.AddrUid == permitHistList[index].MailingAddrUid);
                }

                if (mailingAddressDto != null)
                {
                    string MailingAddrCon = "";
                    MailingAddrCon = mailingAddressDto.AddrLine1 + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.AddrLine2) ? "" : mailingAddressDto.AddrLine2 + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.City) ? "" : mailingAddressDto.City + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.Jur) ? "" : mailingAddressDto.Jur + " ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.Zip) ? "" : mailingAddressDto.Zip + "; ";
                    MailingAddrCon += StringUtil.isEmptyTrim(mailingAddressDto.Country) ? "" : mailingAddressDto.Country;
                    ConlblMailingAddr.Text = MailingAddrCon;
                    lblMailAddressLine1.Text = mailingAddressDto.AddrLine1;
                    lblMailAddressLine2.Text = mailingAddressDto.AddrLine2;
                    lblMailCity.Text = mailingAddressDto.City;
                    lblMailJur.Text = mailingAddressDto.Jur.Trim() + "-" + GenServiceFactory.getJurisdictionService().
                        getJurName(mailingAddressDto.Jur.Trim());
                    // As with the physical address, the mailing postal code is shown as stored.
                    lblMailPostalZipCode.Text = mailingAddressDto.Zip;
                    lblMailCountry.Text = mailingAddressDto.Country;
                }
            }

            if (permitHistList[index].ContactUid > 0)
            {
                McsPermitContactsDto mcsPermitContactsDto = odowServiceLocator.getMcsPermitContactsService().
                getMcsPermitContactsDtoByContactUid(permitHistList[index].ContactUid);
                if (mcsPermitContactsDto != null)
                {
                    lblContactNameConfm.Text = mcsPermitContactsDto.ContactName;
                    if (mcsPermitContactsDto.BusPhone != null && mcsPermitContactsDto.BusPhone.Length == 10)
                    {
                        PhoneFaxForm pf = new PhoneFaxForm(mcsPermitContactsDto.BusPhone);
                        lblBussPhConfm.Text = pf.formatForConfirm();
                        lblExtensionConfm.Text = mcsPermitContactsDto.BusPhoneExt;
                    }

                    lblEmailIdConfm.Text = mcsPermitContactsDto.EmailId;

                    if (mcsPermitContactsDto.CellPhone != null && mcsPermitContactsDto.CellPhone.Length == 10)
                    {
                        PhoneFaxForm pf = new PhoneFaxForm(mcsPermitContactsDto.CellPhone);
                        lblCellPhConfm.Text = pf.formatForConfirm();
                    }

                    if (mcsPermitContactsDto.Fax != null && mcsPermitContactsDto.Fax.Length == 10)
                    {
                        PhoneFaxForm pf = new PhoneFaxForm(mcsPermitContactsDto.Fax);
                        lblFaxConfm.Text = pf.formatForConfirm();
                    }
                }
            }

            if (permitdto != null)
            {
                CdLocationDto cdLocationDto = GenServiceFactory.getCdLocationService().
                    getCdLocationDto(permitHistList[index].SrvcLocation);

                if (cdLocationDto != null)
                {
                    lblServiceLocationConfm.Text = cdLocationDto.LocId + "-" + cdLocationDto.LocName;
                    lblIssueAddressLine1.Text = cdLocationDto.Address;
                    lblIssueAddressLine2.Text = "";
                    lblIssueCity.Text = cdLocationDto.City;
                    lblIssueJur.Text = cdLocationDto.Jur.Trim() + " - " + GenServiceFactory.getJurisdictionService().
                        getJurName(cdLocationDto.Jur.Trim());
                    // The issuance postal code is shown as stored, with its spaces kept.
                    lblIssuePostalZipCode.Text = cdLocationDto.PostCd;
                    lblIssueCountry.Text = AppUtil.getCountryCode(cdLocationDto.Jur);
                }

                lblExemptionCode.Text = permitHistList[index].ExemptionCode;
                lblPermitVCEType.Text = permitCd == "" ? "" : PermitServiceUtil.
                    PermitCDWoCode[permitCd.Trim().ToUpper()];
                lblTransactionType.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("PMTTRNS", supDto.SuppTypeInd);
                lblBillingFormat.Text = permitHistList[index].BilingualF.Trim();
                lblAppStatus.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("OOAPPSTS", permitHistList[index].PermitAppStatus);
                lblStartDate.Text = StringUtil.DateToString(permitHistList[index].PermitEffDT);
                // Same end-date fallback as fillAllDetails, applied to the history entry.
                if (PermitServiceUtil.getPermitCategory(permitCd.Trim().ToUpper()) == ODOWConstants.PermitCategory.SINGLE.ToUpper())
                {
                    lblEndDate.Text = StringUtil.DateToString(permitHistList[index].PermitExpDt3 == DateTime.MinValue ? (permitHistList[index].PermitExpDt2 == DateTime.MinValue ? permitHistList[index].PermitExpDT : permitHistList[index].PermitExpDt2) : permitHistList[index].PermitExpDt3);
                }
                else
                {
                    lblEndDate.Text = StringUtil.DateToString(permitHistList[index].PermitExpDT);
                }
                // The application number here comes from the supplement, not from the key string.
                lblApplicationNbr.Text = supDto.ApplicationNbr.ToString();
                lblAppStatusDate.Text = StringUtil.DateToString(permitHistList[index].AppStatusDate);
                lblFarmPlatedVeh.Text = permitHistList[index].FarmPltVehF;
                lblFarmPlatedNo.Text = supDto.FarmPlateNbr;
                lblPermitNo.Text = supDto.PermitNbr;
                // The count always shows the identical-permit number, except for VCE below; there
                // is no CPT override or variance here.
                lblNoOfPermitsReq.Text = permitHistList[index].IdenticalPermits.ToString();
                lblAnnualPermitNoConf.Text = supDto.RefsAnPermitNbr;

                if (permitCategory == ODOWConstants.PermitCategory.VCE)
                {
                    lblNoOfPermitsReq.Text = permitHistList[index].EvaluationOnlyF;
                }
                else if (permitCategory == ODOWConstants.PermitCategory.CERTIFICATE)
                {
                    ODPermitDto certpermitdto = null;
                    certpermitdto = odowServiceLocator.getPermitService().getPermitDtoByAnnualPermitNbr(lblAnnualPermitNoConf.Text, can);
                    if (certpermitdto != null)
                    {
                        lblAnnualPermitStatusConf.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNewWithhif("OOPMTSTS", certpermitdto.PermitStatus);
                        lblAnnualExpiryDateConf.Text = StringUtil.DateToString(certpermitdto.PermitExpDT);
                    }
                }

                //Added condition to check permittype for SVC.
                else if (permitCategory == ODOWConstants.PermitCategory.SVC)
                {
                    // Non-generic SVC codes leave trSvcPnm as PageLoadByPermitCategory set it from
                    // the same GenericSVC list.
                    if (ODOWSettings.GenericSVC.Split(',').Contains(permitCd))
                    {
                        CodeTableDto genSvcPermitTypeCode = new CodeTableDto();
                        genSvcPermitTypeCode = GenServiceFactory.getCodeTableService().getCodeTableDesc("GENPMTNM", supDto.GenSvcPermitName);
                        if (genSvcPermitTypeCode != null && genSvcPermitTypeCode.TableCode == "OTH") // The permit name may hold Other with a longer display text; show it as Other
                        {
                            genSvcPermitTypeCode = null;
                        }
                        if (genSvcPermitTypeCode == null)
                        {
                            lblOtherDisplay.Visible = true;
                            ColOtherDisplay.Visible = true;
                            lblConOtherDisplay.Visible = true;

                            lblConPermitName.Text = GenServiceFactory.getCodeTableService().getCodeTableDescNew("GENPMTNM", "OTH");
                            lblConOtherDisplay.Text = supDto.GenSvcPermitName;
                        }
                        else
                        {
                            lblOtherDisplay.Visible = false;
                            ColOtherDisplay.Visible = false;
                            lblConOtherDisplay.Visible = false;
                            lblConOtherDisplay.Visible = false;
                            if (ChildSessionContext.UserLanguagePref == "E")
                            {
                                lblConPermitName.Text = genSvcPermitTypeCode.TableE;
                            }
                            else
                            {
                                lblConPermitName.Text = genSvcPermitTypeCode.TableF;
                            }
                        }
                    }
                    // Same property-124 fleet check as fillAllDetails, keyed by the permit code in
                    // the child session context.
                    CdPermitDefinitionDto permitDef130570Param = odowServiceLocator.getCdPermitDefinitionService().getCdPermitDefinitionDto(ODOWSettings.BaseJuris, ChildSessionContext.getPermitCd(), 124, supDto.PermitDefSeqNbr);
                    if (permitDef130570Param != null && permitDef130570Param.PropertyValue == "Y")
                    {
                        trFleetPermitConf.Visible = true;
                        lblIndividualPermit.Text = supDto.FleetPermitF.Trim().ToUpper().Equals(Constants.YES) ? "N" : "Y";
                        lblFleetPermit.Text = supDto.FleetPermitF;
                    }

                }

                // Comments are filtered by the entry's sequence number and permit code, with the
                // month from the key string.
                List<CommentDtoVO> comments = GenServiceFactory.getCommentService().
                    getCommentVOList(can, permitCcyy, permitHistList[index].SeqNbr, supDto.SuppNbr, supDto.PermitNbr
                    , permitHistList[index].PermitCD, CommentView1.CommentType, permitMm);
                comments.ForEach(a => a.CommentNbr = -1);
                if (comments.Count > 0)
                {
                    CommentView1.FillDataSource = comments;
                    CommentView1.DataBind();
                }
                lblLastUpdatedUserID.Text = permitHistList[index].LastUpdUserId;
                lblLastUpdatedTimeStamp.Text = StringUtil.DateTimeToString(permitHistList[index].LastUpdTs).Replace(" ", "&nbsp;");
                lblOfficeId.Text = permitHistList[index].OfficeId;
            }
        }

        /// <summary>
        /// This method is used to reset all the fields.
        /// </summary>
        private void SetBlank()
        {
            // Covers the text of the value labels only. Visibility, colours and labels outside
            // this list, such as lblOldPermitNbr and lblNoOfLoadsConrm, keep what they had.
            lblAccountNbr.Text = "";
            lblLegalName.Text = "";
            lblApplicationNbr.Text = "";
            lblCvor.Text = "";
            lblNscNumber.Text = "";
            lblExemptionCode.Text = "";

            lblPhyAddressLine1.Text = "";
            lblPhyAddressLine2.Text = "";
            lblPhyCity.Text = "";
            lblPhyCountry.Text = "";
            lblPhyJur.Text = "";
            lblPhyPostalZipCode.Text = "";

            lblMailAddressLine1.Text = "";
            lblMailAddressLine2.Text = "";
            lblMailCity.Text = "";
            lblMailCountry.Text = "";
            lblMailJur.Text = "";
            lblMailPostalZipCode.Text = "";

            lblIssueAddressLine1.Text = "";
            lblIssueAddressLine2.Text = "";
            lblIssueCity.Text = "";
            lblIssueCountry.Text = "";
            lblIssueJur.Text = "";
            lblIssuePostalZipCode.Text = "";

            lblConPermitName.Text = "";
            lblConOtherDisplay.Text = "";

            lblIndividualPermit.Text = "";
            lblFleetPermit.Text = "";
            lblPermitVCEType.Text = "";
            lblNoOfPermitsReq.Text = "";
            lblBillingFormat.Text = "";
            lblAppStatus.Text = "";
            lblStartDate.Text = "";
            lblEndDate.Text = "";
            lblAppStatusDate.Text = "";
            lblPermitNo.Text = "";
            lblFarmPlatedVeh.Text = "";
            lblFarmPlatedNo.Text = string.Empty;

            lblWeekendTravelConfirm.Text = "";

            lblAnnualPermitNoConf.Text = "";
            lblAnnualPermitStatusConf.Text = "";
            lblAnnualExpiryDateConf.Text = "";

            lblConPermitStatus.Text = "";

            lblServiceLocationConfm.Text = string.Empty;
            ConlblMailingAddr.Text = string.Empty;

            // Binding an empty list removes comments from an earlier display, because the fill
            // methods bind only when they find comments.
            CommentView1.FillDataSource = new List<CommentDtoVO>();
            CommentView1.DataBind();

            lblContactNameConfm.Text = string.Empty;
            lblBussPhConfm.Text = string.Empty;
            lblExtensionConfm.Text = string.Empty;
            lblEmailIdConfm.Text = string.Empty;
            lblCellPhConfm.Text = string.Empty;
            lblFaxConfm.Text = string.Empty;
            lblLastUpdatedUserID.Text = string.Empty;
            lblLastUpdatedTimeStamp.Text = string.Empty;
            lblOfficeId.Text = string.Empty;
        }

        /// <summary>
        /// This method is to load control for displaying the special fields.
        /// </summary>
        /// <param name="tempString"></param>
        private void ReloadControl(string tempString)
        {
            // Not used below; the permit code and definition sequence come from the supplement
            // fetched here.
            var ChildSessionContext = ODOWSettings.ChildSessionContext;

            string ucSpecialFieldView = "~/UserControl/UCSpecialFieldView.ascx";
            char delimiter = ODOWConstants.CmndStrSep;
            string strsep = ODOWConstants.CmndStrSep.ToString();

            // Same key layout as the fill methods; only the first eight fields are read, so the
            // history index is ignored.
            string[] cpw = tempString.Split(delimiter);
            int can = Convert.ToInt32(cpw[0]);
            short permitCcyy = Convert.ToInt16(cpw[1]);
            short permitMm = Convert.ToInt16(cpw[2]);
            string permitCd = cpw[3];
            short suppNbr = Convert.ToInt16(cpw[4]);
            int seqNbr = Convert.ToInt32(cpw[5]);
            string onlineappno = cpw[6];
            string appNo = cpw[7];

            if (ucSpecialFieldView != null)
            {
                // The supplement gives the permit code and definition sequence the special-field
                // view needs to know which fields to show.
                var mcsPermitDto = odowServiceLocator.getODSupplementService().
                getSupplement(can, permitCd, permitCcyy, seqNbr, suppNbr, permitMm);

                // A new instance is created and added to the placeholder on each call.
                UCSpecialFieldView ucSpecialFields = (UCSpecialFieldView)(LoadControl(ucSpecialFieldView));
                // Screen 301 and user control 401 are also passed to the value lookup below, so
                // the view and its data are selected with the same pair.
                ucSpecialFields.ScreenId = 301;
                ucSpecialFields.UserControlId = 401;
                ucSpecialFields.ViewMode = UCViewMode.VIEW;
                ucSpecialFields.PermitCode = mcsPermitDto.PermitCode;
                ucSpecialFields.PermitSequence = mcsPermitDto.PermitDefSeqNbr;
                phUCSpecialFieldView.Controls.Add(ucSpecialFields);

                List<McsPermitSpecialFieldValueDto> mcspermitspeViewDto =
                    odowServiceLocator.getPermitSpecialFieldValueService().
                    getPermitSpecialFieldValueList(can, permitCd, permitCcyy, seqNbr, suppNbr, ucSpecialFields.ScreenId, ucSpecialFields.UserControlId, permitMm);
                // The values must be assigned before DataBind, which renders them in view mode.
                ucSpecialFields.Data = mcspermitspeViewDto;
                ucSpecialFields.DataBind();
            }

        }

    }
}
