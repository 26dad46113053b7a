/*
 * Serves jQuery DataTables grid data as JSON (invoiced licence supplements and a customer list),
 * turns a selected customer grid row into a redirect, and fills or checks customer details against
 * registrant data fetched through the UIC connector. Customer grid rows carry a token encrypted
 * with getWelvidexEncrypted that joins three values with '#'; CustomerSearch_GridSelect decrypts
 * and splits it and stores the first part as the session account number. setLcsValues copies the
 * registrant's physical (Addressess[0]) and mailing (Addressess[1]) address onto the model and
 * then calls makeAddressParsing to strip trailing country and jurisdiction text from the cities.
 * validateLcs runs the same lookup and adds one error per field that differs. The remaining
 * helpers map document and contact view data to DTOs stamped with the current user, office and
 * time.
 */
using Microsoft.AspNetCore.Mvc;
using Utility.Standard.Util;
using Utility.Core.Models.Customer;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo.Enterprise;
using Utility.Core.Models.Address;
using EntServiceLayer.Standard.Service.IQuery;
using Utility.Core.Models;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.MVC;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models.Comments;
using Utility.Core.Util;
using Utility.Standard.Resources;
using Utility.Standard.Dto.IRP;
using Microsoft.AspNetCore.Http;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {

        /// <summary>
        /// One logger shared by every CustomerController instance; the methods below log their
        /// entry and exit through it.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(CustomerController));

        /// <summary>
        /// Returns one page of invoiced licence supplements for the posted AccountNo in the legacy
        /// DataTables JSON shape, with supplement status codes described through the SUPPSTS code
        /// table in the user's language.
        /// </summary>
        public ActionResult getLicSuppInvDetails(JQueryDataTableParamModel param)
        {
            // A blank or whitespace-only AccountNo becomes 0 and never reaches the integer
            // conversion.
            int AccNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            DataSet Ds = null;
            int totalDBRecs = -1;
            SortDirection WebSortDirection;
            string sortExpression = string.Empty;
            // The names are in the same order as the columns of each row built below, so a sorted
            // column and its data line up.
            String[] sortColumnNames = { "LIC_ID", "LIC_EXP_CCYY", "LIC_TYPE", "SUP_NBR", "SUP_TYPE_IND", "SUP_STAT_IND", "INVOICE_AMT_DUE_USD", "INVOICE_DT" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumnNames, out sortExpression, out WebSortDirection);
            // When the grid sends no usable sort column, rows are ordered by licence id.
            if (StringUtil.isBlank(sortExpression)) { sortExpression = "LIC_ID"; }

            // Page numbers are 1-based and use integer division, for example iDisplayStart 20 with
            // iDisplayLength 10 gives 20 / 10 + 1 = 3.
            int pg = param.iDisplayStart / StringUtil.ConvertToInt(param.iDisplayLength) + 1;
            int pageSize = StringUtil.ConvertToInt(param.iDisplayLength);

            Dictionary<String, String> supplementStatusDictionary = _CodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);

            // totalDBRecs starts at -1 and is passed by ref so the service can return the full
            // record count alongside the page.
            Ds = _dashboardQueryService.getInvoicedLicSuppementInfo(AccNo, 0, pg, sortExpression, WebSortDirection, pageSize, ref totalDBRecs);
            // With no rows this stays a plain object, so aaData is sent as an empty object rather
            // than an array.
            var result = new object();

            // Each row becomes a string array in sortColumnNames order: licence and supplement
            // numbers go through leftPad with width 3 and '0', status is shown as "code -
            // description" (a code absent from the dictionary throws KeyNotFoundException), the
            // amount is formatted "0.00" so 12.5 becomes "12.50", and the date goes through
            // DateToString. The Select is lazy, so these conversions run while Json serializes the
            // result.
            if (Ds.Tables[0].Rows.Count > 0)
                result = Ds.Tables[0].AsEnumerable().Select(t => new String[] {
                    StringUtil.leftPad(Convert.ToString(t.Field<Object>("LIC_ID") ?? String.Empty), 3, '0'),
                    t.Field<object>("LIC_EXP_CCYY").ToString(),
                    t.Field<object>("LIC_TYPE").ToString(),
                    StringUtil.leftPad(Convert.ToString(t.Field<Object>("SUP_NBR") ?? String.Empty), 3, '0'),
                    t.Field<object>("SUP_TYPE_IND").ToString(),
                    t.Field<object>("SUP_STAT_IND").ToString() + " - " + supplementStatusDictionary[t.Field<object>("SUP_STAT_IND").ToString()],
                    (StringUtil.ConvertToDecimal(t.Field<object>("INVOICE_AMT_DUE_USD").ToString()).ToString("0.00")),
                    (StringUtil.DateToString(StringUtil.ConvertToDateTime(t.Field<object>("INVOICE_DT")))),

                });

            // Both totals are the database count since no extra filtering is applied here;
            // statusCode is true when that count exceeds the configured CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalDBRecs,
                iTotalDisplayRecords = totalDBRecs,
                aaData = result,
                statusCode = (totalDBRecs > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }


        /// <summary>
        /// Builds one customer grid row: a blank first column, CAN, parent RIN, business name and
        /// an encrypted "CAN#LEGACY_CUST_ID#REG_TYPE" token, the same layout
        /// CustomerSearch_GridSelect decrypts and splits.
        /// </summary>
        private Object[] toCustomerGridRow(DataRow t)
        {
            return new Object[] { "",
                    t.Field<Object>("CAN").ToString(),
                    t.Field<Object>("PARENT_RIN"),
                    t.Field<Object>("BUS_NAME"),
                    _ServiceUtil.getWelvidexEncrypted(t.Field<Object>("CAN").ToString() + "#" + t.Field<Object>("LEGACY_CUST_ID").ToString() + "#"+ t.Field<Object>("REG_TYPE").ToString())};
        }



        /// <summary>
        /// Finds clients by the posted CustomerName alone (every other lookup filter is zero or
        /// empty) and returns them as grid rows; both totals sent are AccCount's initial value, -1.
        /// </summary>
        public ActionResult getCustomerListForInsert(JQueryDataTableParamModel param)
        {
            logger.debug("Exiting CustomerController.getCustomerListForInsert()");
            string legacyName = Request.Form["CustomerName"].ToString().Trim();
            int AccCount = -1;           


            List<EntClientDto> cll = _entClientQueryService.getClientsDetByMultiFields(0,0,0,"","",legacyName);
            // The jagged array is sized to the list count, and i tracks the next row to fill.
            string[][] Customers = new string[cll.Count()][];
            int i = 0;
            foreach (EntClientDto c in cll)
            {
                // A null business name becomes an empty string; the last column is the encrypted
                // "can#LegacyIRPNo#regType" token in the same part order as toCustomerGridRow.
                Customers[i] = new String[] { "",c.can.ToString(),c.ParentRin.ToString(),c.bussClient.BussName==null?"":c.bussClient.BussName.ToString(), _ServiceUtil.getWelvidexEncrypted(c.can.ToString() + "#" + c.LegacyIRPNo.ToString() + "#" + c.regType.ToString())};
                i++;
            }


            logger.debug("Exiting CustomerController.getCustomerListForInsert()");
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = AccCount,
                iTotalDisplayRecords = AccCount,
                aaData = Customers,
                statusCode = (AccCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
            });
        }

        /// <summary>
        /// Handles a click on a grid row; only the "CustomerInsertGrid" target is acted on, and for
        /// any other target retValue stays null and is returned as is.
        /// </summary>
        private ActionResult CustomerSearch_GridSelect(CustomerSearchVM model)
        {
            logger.debug("Entering CustomerController.CustomerSearch_GridSelect()");
            ActionResult retValue = null;
            if (ModelState.IsValid)
            {
                switch (model.grid_target)
                {
                    case "CustomerInsertGrid":
                        // The decrypted token is split on '#': part 0 is the account number, part
                        // 1 the customer id and part 2 the registration type; a token with fewer
                        // than three parts throws IndexOutOfRangeException.
                        String decrptStr = _ServiceUtil.getWelvidexDecrypted(model.grid_argument);
                        var terms = decrptStr.Split('#');
                        MnFrmCustomerInqDto mcinqDto = new MnFrmCustomerInqDto();
                        mcinqDto.CustId = terms[1];
                        // The registration type is reduced to "I" when equalsIgnoreCaseOr matches
                        // "I", otherwise to "B".
                        mcinqDto.CustType = terms[2].equalsIgnoreCaseOr("I") ? "I" : "B";
                        AppErrors errors = new AppErrors();
                        // When errors are extracted they are copied into ModelState and the
                        // inquiry page is shown again with its grid visible.
                        if (AppUtil.extractErrors(errors) != null)
                        {
                            _CoreUtil.setModelErrors(errors, ModelState);
                            model.IsDisplayGrid = true;
                            retValue = View(DisplayPage.CustomerInquiry.ToString(), model);
                        }
                        else
                        {

                            // The account number is stored in webContext before the redirect;
                            // later code such as getMcsDocumentDto reads the account from there.
                            webContext.AccountNumber =StringUtil.ConvertToInt(terms[0]);
                            retValue = RedirectToAction("ProcessRequest", CustomerController.ControllerName,
                                                        new
                                                        {
                                                            displayPage = DisplayPage.CustomerDetails.ToString()
                                                        });
                        }
                        break;
                }
            }
            else
            {
                // An invalid model goes straight back to the inquiry page with its validation
                // messages.
                retValue = View(DisplayPage.CustomerInquiry.ToString(), model);
            }
            logger.debug("Exiting CustomerController.CustomerSearch_GridSelect()");
            return retValue;
        }

        /// <summary>
        /// Looks up the registrant for model.ParentRin and adds an ENTCLT82 error for each address,
        /// name, RIN type, operating name or RIN value that differs without regard to case; the
        /// message arguments are the section label, field label and registrant value. Int32.Parse
        /// throws FormatException when ParentRin is not numeric.
        /// </summary>
        private AppErrors validateLcs(CustomerDetailsVM model, AppErrors errors)
        {
            UICInput inObj = null;
            UICOutput outObj = null;
            LcsGetRegistrantInfoRequest request = new LcsGetRegistrantInfoRequest
            {
                rin = Int32.Parse(model.ParentRin),
                dl = "",
            };


            inObj = new UICInput
            {
                ParameterDto = request,
                InterfaceName = "IMSService",
                UNAME = webContext.UserId,
                OperationName = "GetRegistrantInfo"
            };
            outObj = _iUICConnectorQueryService.execute(inObj, webContext.ToSessionContext());
            // The errors argument is replaced here, so the returned object holds the connector's
            // errors plus any mismatches added below.
            errors = outObj.AppErrors;
            // A null ResponseDto casts to null and skips all comparisons; a response of another
            // type would throw InvalidCastException.
            LcsRegDto lcsDto = (LcsRegDto)outObj.ResponseDto;

            if (lcsDto != null)
            {

                // Index 0 is compared as the physical address and index 1 as the mailing address,
                // so the model needs at least two address entries.
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].Jur, lcsDto.Jur?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblPhysicalAddress, AppResources.lblJur, lcsDto.Jur }));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].AddrLine1, lcsDto.AddrLine1?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblPhysicalAddress, AppResources.lblAddressLine1, lcsDto.AddrLine1 }));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].Zip, lcsDto.PostalCode?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblPhysicalAddress, AppResources.lblPostalZipCode, lcsDto.PostalCode }));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[0].City, lcsDto.City?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblPhysicalAddress, AppResources.lblCity, lcsDto.City }));
                }

                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].Jur, lcsDto.MailJur?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblMailingAddress, AppResources.lblJur, lcsDto.MailJur}));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].AddrLine1,lcsDto.MailAddrLine1?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblMailingAddress, AppResources.lblAddressLine1, lcsDto.MailAddrLine1 }));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].Zip, lcsDto.MailPostalCode?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblMailingAddress, AppResources.lblPostalZipCode, lcsDto.MailPostalCode }));
                }
                if (!StringUtil.equalsIgnoreCase(model.Addressess[1].City, lcsDto.MailCity?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblMailingAddress, AppResources.lblCity, lcsDto.MailCity }));
                }

                if (!StringUtil.equalsIgnoreCase(model.LegalName,lcsDto.Name?.ToString())) {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblLegalName, AppResources.lblLegalName, lcsDto.Name }));
                }

                // A true CvorInd maps to "C" and false to "R", the same mapping setLcsValues
                // writes.
                if (!StringUtil.equalsIgnoreCase(model.CvorRinTypeID,lcsDto.CvorInd ? "C" : "R"))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblRinType, AppResources.lblRinType, lcsDto.CvorInd ? "C" : "R" }));
                }
                if (!StringUtil.equalsIgnoreCase(model.DBA, lcsDto.OperatingAs?.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblOperatingAs, AppResources.lblOperatingAs, lcsDto.OperatingAs }));
                }
                // The registrant RIN is compared in its default unpadded text form.
                if (!StringUtil.equalsIgnoreCase(model.ParentRin, lcsDto.Rin.ToString()))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT82", new[] { AppResources.lblParentRin, AppResources.lblParentRin, lcsDto.Rin.ToString() }));
                }
                             

            }


                // Errors are copied to ModelState whether or not a registrant was returned.
                _CoreUtil.setModelErrors(errors, ModelState);
            return errors;
        }


        /// <summary>
        /// Fetches registrant data for rinNo and overwrites the model's RIN, both addresses,
        /// operating name, legal name and RIN type with it; a missing connector result or response
        /// marks the RIN unverified.
        /// </summary>
        private void setLcsValues(CustomerDetailsVM model, int rinNo)
        {
            logger.debug("Entering CustomerController.setLcsValues()");
            logger.debug("Entering CustomerController.setLcsValues()");
            AppErrors errors=new AppErrors();
            UICInput inObj = null;
            UICOutput outObj = null;
            LcsGetRegistrantInfoRequest request = new LcsGetRegistrantInfoRequest
            {
                rin = rinNo,
                dl = "",
                messageType = Constants.MessageType.MSG

            };

            inObj = new UICInput
            {
                ParameterDto = request,
                InterfaceName = "IMSService",
                UNAME = webContext.UserId,
                OperationName = "GetRegistrantInfo"
            };
            outObj = _iUICConnectorQueryService.execute(inObj, webContext.ToSessionContext());
            if (outObj != null)
            {
                errors = outObj.AppErrors;
                ModelState.Values.Select(a => a.Errors).ToList();
                if (outObj.ResponseDto != null)
                {
                    LcsRegDto lcsDto = (LcsRegDto)outObj.ResponseDto;
                    ModelState.Values.Select(a => a.Errors).ToList();
                    if (lcsDto != null)
                    {                    
                        // ParentRin is first set unpadded and is replaced by a padded value below
                        // only when the session has a parent RIN.
                        model.ParentRin = rinNo.ToString();                        
                        model.Addressess[0].Jur = lcsDto.Jur?.ToString();
                        model.Addressess[0].AddrLine1 = lcsDto.AddrLine1?.ToString();
                        model.Addressess[0].AddrLine2 = "";
                        model.Addressess[0].Zip = lcsDto.PostalCode?.ToString();
                        model.Addressess[0].City = lcsDto.City?.ToString();
                        // The physical country is derived from the registrant's jurisdiction
                        // through AppUtil.getCountryCode.
                        model.Addressess[0].Country = AppUtil.getCountryCode(lcsDto.Jur?.ToString());

                        // Null mailing line, postal code and city become empty strings; a null
                        // mailing jurisdiction is kept as null and clears the mailing country.
                        if (lcsDto.MailAddrLine1 != null)
                        {
                            model.Addressess[1].AddrLine1 = lcsDto.MailAddrLine1;
                        }
                        else
                        {
                            model.Addressess[1].AddrLine1 = "";
                        }
                        if (lcsDto.MailJur != null)
                        {
                            model.Addressess[1].Jur = lcsDto.MailJur;
                            model.Addressess[1].Country = AppUtil.getCountryCode(lcsDto.MailJur);
                        }
                        else
                        {
                            model.Addressess[1].Jur = lcsDto.MailJur;
                            model.Addressess[1].Country = "";
                        }
                        if (lcsDto.MailPostalCode != null)
                        {
                            model.Addressess[1].Zip = lcsDto.MailPostalCode;
                        }
                        else
                        {
                            model.Addressess[1].Zip = "";
                        }
                        model.Addressess[1].AddrLine2 = "";
                        if (lcsDto.MailCity != null)
                        {
                            model.Addressess[1].City = lcsDto.MailCity;
                        }
                        else {
                            model.Addressess[1].City = "";
                        }
                        
                        model.DBA = lcsDto.OperatingAs;
                        if (webContext.ParentRin > 0)
                        {
                            // The "000000000" format pads to nine digits, for example 12345
                            // becomes "000012345"; this is the only place the RIN is marked
                            // verified.
                            model.ParentRin = lcsDto.Rin.ToString("000000000");
                            model.isRinVerified = true;
                        }

                        model.LegalName = lcsDto.Name;
                        
                        model.CvorRinTypeID = lcsDto.CvorInd ? "C" : "R";
                        // Runs last because it trims suffixes out of the city and jurisdiction
                        // values set just above.
                        makeAddressParsing(model);

                    }
                }
                else
                {
                    model.isRinVerified = false;
                }

                // Connector errors reach ModelState only when IRP errors exist and none of their
                // messages contains "ERR568".
                if (errors.IrpError != null && errors.IrpError.Length > 0)
                {
                    var IRPData = errors.getIrpError().Where(a => a.Message.Contains("ERR568")).FirstOrDefault();
                    if (IRPData == null)
                    {
                        _CoreUtil.setModelErrors(errors, ModelState);
                    }
                }
            }
            else
            {
                model.isRinVerified = false;
            }
            logger.debug("Exiting CustomerController.setLcsValues()");
        }

        /// <summary>
        /// Removes a trailing " USA" and then a trailing " XX" jurisdiction code from the physical
        /// and mailing cities. The mailing city must not be null because it is trimmed directly,
        /// while a null physical city is treated as empty.
        /// </summary>
        private void makeAddressParsing(CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.makeAddressParsing()");
            string fcity = (model.Addressess[0].City ?? string.Empty).Trim();
            string mcity = model.Addressess[1].City.Trim();

            string fcountry = string.Empty;
            string mCountry = string.Empty;

            if (StringUtil.isNotEmpty(fcity) && fcity.Length >= 4)
            {
                // Takes the last four characters, so "Buffalo USA" yields " USA"; Replace removes
                // every occurrence of that text and leaves the physical country unchanged.
                fcountry = fcity.Substring(Math.Max(0, fcity.Length - 4));
                if (fcountry.Substring(0, 1) == " " && fcountry.Substring(1, 3).equalsIgnoreCase("USA"))
                {
                    model.Addressess[0].City = model.Addressess[0].City.Replace(fcountry, string.Empty);
                }
            }

            // The city is re-read because the step above may have shortened it.
            fcity = (model.Addressess[0].City ?? string.Empty).Trim();
            if (StringUtil.isNotEmpty(fcity) && fcity.Length >= 3)
            {
                // Takes the last three characters, so "Buffalo NY" with Jur "NY" yields " NY" and
                // leaves "Buffalo"; the country is then recomputed from the jurisdiction.
                fcity = fcity.Substring(Math.Max(0, fcity.Length - 3));
                if (fcity.Substring(0, 1) == " " && model.Addressess[0].Jur.equals(fcity.Substring(1, 2)))
                {
                    model.Addressess[0].City = model.Addressess[0].City.Replace(fcity, string.Empty);
                    model.Addressess[0].Jur = fcity.Substring(1, 2);
                    model.Addressess[0].Country = AppUtil.getCountryCode(model.Addressess[0].Jur);
                }
            }

            // Unlike the physical address, a mailing city ending in " USA" also sets the mailing
            // country to "US".
            if (StringUtil.isNotEmpty(mcity) && mcity.Length >= 4)
            {
                mCountry = mcity.Substring(Math.Max(0, mcity.Length - 4));
                if (mCountry.Substring(0, 1) == " " && mCountry.Substring(1, 3).equalsIgnoreCase("USA"))
                {
                    model.Addressess[1].City = model.Addressess[1].City.Replace(mCountry, string.Empty);
                    model.Addressess[1].Country = "US";
                }
                else
                {
                    // Without that suffix an existing mailing country is kept and an empty one
                    // defaults to "CA"; cities shorter than four characters skip this branch
                    // entirely.
                    model.Addressess[1].Country = StringUtil.isNotEmpty(model.Addressess[1].Country) ? model.Addressess[1].Country : "CA";
                }

            }

            // Re-read after the country step for the same reason as the physical city.
            mcity = model.Addressess[1].City.Trim();
            if (StringUtil.isNotEmpty(mcity) && mcity.Length >= 3)
            {
                mcity = mcity.Substring(Math.Max(0, mcity.Length - 3));
                if (mcity.Substring(0, 1) == " " && model.Addressess[1].Jur.equals(mcity.Substring(1, 2)))
                {
                    model.Addressess[1].City = model.Addressess[1].City.Replace(mcity, string.Empty);
                    model.Addressess[1].Jur = mcity.Substring(1, 2);
                    model.Addressess[1].Country = AppUtil.getCountryCode(model.Addressess[1].Jur);
                }
            }

            logger.debug("Exiting CustomerController.makeAddressParsing()");

        }

        /// <summary>
        /// Builds four document DTOs in a fixed order (prepaid account, service provider
        /// authorization, user account, other), each from a document number, a stored document
        /// number and a status.
        /// </summary>
        private List<McsDocumentDto> FillDocumentDtosFromMainPnl(SessionContext context, CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.FillDocumentDtosFromMainPnl()");
            List<McsDocumentDto> Docs = new List<McsDocumentDto>();

            Docs.Add(getMcsDocumentDto(model.Document.PPADocNumber, model.Document.PPADBDocNbr, model.Document.PrePaidAccount));
            Docs.Add(getMcsDocumentDto(model.Document.SPADocNumber, model.Document.SPADBDocNbr, model.Document.ServiceProviderAuthorization));
            Docs.Add(getMcsDocumentDto(model.Document.UADocNumber, model.Document.UADBDocNbr, model.Document.UserAccount));
            Docs.Add(getMcsDocumentDto(model.Document.ODocNumber, model.Document.ODBDocNbr, model.Document.Other));
            logger.debug("Exiting CustomerController.FillDocumentDtosFromMainPnl()");
            return Docs;
        }

        /// <summary>
        /// Stamps the document with the session account, office and user, application type "ENT"
        /// and the current local time.
        /// </summary>
        private McsDocumentDto getMcsDocumentDto(string docRefNbr, string hfValue, string docStatusInd)
        {
            logger.debug("Entering CustomerController.getMcsDocumentDto()");
            McsDocumentDto doc = new McsDocumentDto();
            doc.AccountNbr = webContext.AccountNumber;
            doc.ApplicationType = "ENT";
            doc.DocRefNbr = StringUtil.ConvertToInt(docRefNbr);
            doc.DocStatInd = docStatusInd;
            doc.OfficeId = webContext.OfficeId;
            doc.LastUpdTs = DateTime.Now;
            doc.LastUpdUserid = webContext.UserId;
            // A blank stored document number becomes 0 rather than going through the conversion.
            doc.DocNbr = StringUtil.isNotBlank(hfValue) ? StringUtil.ConvertToInt(hfValue) : 0;
            logger.debug("Exiting CustomerController.getMcsDocumentDto()");
            return doc;
        }

        /// <summary>
        /// Maps each contact row in order to a DTO; null text becomes empty, and phone, cell and
        /// fax lose "_" and "-" characters, so "416-555-1234" becomes "4165551234". A null
        /// ContactList throws NullReferenceException in the foreach.
        /// </summary>
        private List<McsPermitContactsDto> fillContactList(CustomerDetailsVM model)
        {
            logger.debug("Entering CustomerController.fillContactList()");
            List<McsPermitContactsDto> contactList = new List<McsPermitContactsDto>();
            McsPermitContactsDto contactDto = null;
            foreach (ContactVM c in model.ContactList)
            {
                contactDto = new McsPermitContactsDto();

                contactDto.ContactName = c.Name ?? String.Empty;
                contactDto.BusPhone = (c.PhoneNo ?? String.Empty).Replace("_", "").Replace("-", "");
                contactDto.BusPhoneExt = c.Ext ?? String.Empty;
                contactDto.EmailId = c.Email ?? String.Empty;
                contactDto.CellPhone = (c.CellPhoneNo ?? String.Empty).Replace("_", "").Replace("-", "");
                contactDto.Fax = (c.FaxNo ?? String.Empty).Replace("_", "").Replace("-", "");
                // IsSelect carries the row's Delete flag through to the service layer.
                contactDto.IsSelect = c.Delete;

                contactDto.AccountNbr = c.AccountNbr;
                contactDto.ContactTypeInd = c.ContactTypeInd;
                contactDto.ContactUid = c.ContactUid;

                contactDto.LastUpdTs = DateTime.Now;
                contactDto.LastUpdUserid = webContext.UserId;
                contactDto.OfficeId = webContext.OfficeId;
                contactDto.AccountUid = c.AccountUid;

                contactList.Add(contactDto);
            }
            logger.debug("Exiting CustomerController.fillContactList()");
            return contactList;
        }

        /// <summary>
        /// Returns the GEN4483 application message formatted with args as a JSON object with a
        /// single msg property.
        /// </summary>
        [HttpPost]
        public ActionResult DuplicateContactNameError(String args)
        {
            String msg = Constants.UtilSettings.ApplicationMessages("GEN4483", new[] { args }).getMessage();
            var jsonInfo = new { msg };

            return Json(jsonInfo);
        }
    }
}
