/*
 * Builds document status rows, checks a customer's addresses through an external lookup, and
 * serves the customer search grid. Address checking keeps state in the view model across posts:
 * HdnAddressString holds the addresses last submitted, and HdnPhyAddValidate, HdnMailAddValidate
 * and HdnShpAddValidate hold one status per address type. validateAddresses compares the current
 * addresses with that string, which extractPreviousAddressDtos parses or SetBlankAddressDto seeds
 * with blanks, to decide whether the lookup's result applies. It then writes the statuses,
 * directly or through SetValueToHiddenFields, and rewrites the string with
 * getAddressStringFromDto. getCustListForEnq answers paged grid requests with rows, a total count
 * and, when a page holds a single row, an encrypted update link. CustomerUpdateSearch_GridSelect
 * decrypts a selected row's argument and redirects to the inquiry page.
 */
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Util;
using Utility.Core.Models.Customer;
using Utility.Standard.Vo;
using Utility.Standard.Dto;
using System.Linq;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Microsoft.Extensions.Configuration;
using Utility.Core.Models;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Core.MVC;
using System.Net.Mail;
using System.Net;
using GenOutbound.Standard.UICService.Service.IQuery;
using Utility.Standard.Dto.UIC;
using Serilog;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC.LCS;
using System.Security.Claims;

namespace EntMvc.Core.Controllers
{
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Builds a list of DocumentsVo objects based on client type.
        /// </summary>
        private List<DocumentsVo> getDocumentVos(CustomerDetailsVM customerModel)
        {
            List<DocumentsVo> docTypes = new List<DocumentsVo>();
            var docStatuses = getDocumentStatues();
            // Only a ServiceProvider client type, compared ignoring case, gets document rows; any
            // other type returns an empty list.
            if (StringUtil.equalsIgnoreCase(customerModel.ClientType, Utility.Standard.Util.Constants.ClientType.ServiceProvider))
            {
                // Arguments four to six carry each document's status, reference number and
                // database number, which getListofDocumetVo stores as Status, DocumentRefNo and
                // DocNo.
                docTypes.Add(getListofDocumetVo("PPACC", "Pre-Paid Account", customerModel.Document.PPADocNumber, customerModel.Document.PrePaidAccount, customerModel.Document.PPADocNumber, customerModel.Document.PPADBDocNbr));
                docTypes.Add(getListofDocumetVo("SPAUT", "Service Provider Authorization", customerModel.Document.SPADocNumber, customerModel.Document.ServiceProviderAuthorization, customerModel.Document.SPADocNumber, customerModel.Document.SPADBDocNbr));
                docTypes.Add(getListofDocumetVo("UACC", "Bond Certificate", customerModel.Document.UserAccount, customerModel.Document.UserAccount, customerModel.Document.UADocNumber, customerModel.Document.UADBDocNbr));
                docTypes.Add(getListofDocumetVo("OTHER", "Bond Certificate", customerModel.Document.Other, customerModel.Document.Other, customerModel.Document.ODocNumber, customerModel.Document.ODBDocNbr));
            }
            return docTypes;
        }

        /// <summary>
        /// Turns the DOCSTAT code table, in the user's language, into a code-to-text lookup by way
        /// of the select-list helper; an empty table gives an empty dictionary.
        /// </summary>
        private Dictionary<string, string> getDocumentStatues()
        {
            Dictionary<string, string> statusDictionary = new Dictionary<string, string>();
            Dictionary<string, string> AllItems = _CodeTableQueryService.getAllCodeTable(Utility.Standard.Util.Constants.CodeTableCodes.DOCSTAT, webContext.UserLanguagePref);    //CodeTables - DOCSTAT
            var statues = Utility.Standard.Util.Constants.AppUtil.getSelectListItemsWithCode(AllItems, false, "");
            if (statues.Count > 0)
            {
                foreach (var x in statues)
                {
                    // Dictionary.Add throws ArgumentException on a repeated key, so each select
                    // item's Value must be unique.
                    statusDictionary.Add(x.Value, x.Text);
                }
            }
            return statusDictionary;
        }
        private DocumentsVo getListofDocumetVo(string docCode, string documentDesc, string hfValue, string status, string docRefNbr, string docNbr)
        {
            DocumentsVo docVo = new DocumentsVo();
            docVo.DocumentCode = docCode;
            docVo.DocumentDesc = documentDesc;
            docVo.Status = status;
            // A blank docNbr gives DocNo 0, otherwise ConvertToInt's result, so "1234" gives 1234.
            docVo.DocNo = StringUtil.isNotBlank(docNbr) ? StringUtil.ConvertToInt(docNbr) : 0;
            // A null docRefNbr becomes "0", but an empty string is kept as it is.
            docVo.DocumentRefNo = (docRefNbr == null ? "0" : docRefNbr);
            return docVo;
        }

        /// <summary>
        /// This method is used to validate addresses
        /// </summary>
        private AppErrors validateAddresses(List<EntClientAddressDto> addressDtos, CustomerDetailsVM model, string clientAppType)
        {
            logger.debug("Entering CustomerController.validateAddresses()");
            // Returns the collected errors, but it also changes its inputs: statuses, overridden
            // flags and HdnAddressString on the model, and the lookup's values copied back into
            // addressDtos.
            AppErrors errors = new AppErrors();
            List<EntClientAddressDto> prevAddDto = new List<EntClientAddressDto>();
            string addressString = "";
            string previousAddressString = "";
            string addressTypeDesc = "";

            // Previous addresses come from the string written at the end of the last pass. With no
            // string, one blank entry per type is used, so any nonblank address counts as changed
            // and gets the lookup's result.
            if (model.HdnAddressString != null && !StringUtil.equalsIgnoreCase(model.HdnAddressString, ""))
            {
                previousAddressString = model.HdnAddressString;
                prevAddDto = this.extractPreviousAddressDtos(previousAddressString);
            }
            else
            {
                EntClientAddressDto prevPAddresDto = new EntClientAddressDto();
                SetBlankAddressDto(prevPAddresDto, Utility.Standard.Util.Constants.EntAddressTypes.Physical);
                prevAddDto.Add(prevPAddresDto);

                EntClientAddressDto prevMaddresDto = new EntClientAddressDto();
                SetBlankAddressDto(prevMaddresDto, Utility.Standard.Util.Constants.EntAddressTypes.Mailing);
                prevAddDto.Add(prevMaddresDto);

                EntClientAddressDto prevSaddresDto = new EntClientAddressDto();
                SetBlankAddressDto(prevSaddresDto, Utility.Standard.Util.Constants.EntAddressTypes.Shipping);
                prevAddDto.Add(prevSaddresDto);
            }

            var irpAddressDtos = new List<AddressDto>();

            // Copies each client address into the lookup's AddressDto form in the same order, so
            // index i in irpAddressDtos, errList and addressDtos always names one address. A blank
            // line two or county becomes "", and county values are trimmed.
            for (var arrIter = 0; arrIter < addressDtos.Count; arrIter++)
            {
                var addressDto = new AddressDto();
                addressDto.Line1 = addressDtos[arrIter].addrlineOne;
                addressDto.Line2 = (StringUtil.isBlank(addressDtos[arrIter].addrlineTwo) ? "" : addressDtos[arrIter].addrlineTwo);
                addressDto.CityCd = addressDtos[arrIter].cityCd;
                addressDto.CityDesc = addressDtos[arrIter].city;
                addressDto.ZIP = addressDtos[arrIter].zip;
                addressDto.JUR = addressDtos[arrIter].juris;
                addressDto.Country = addressDtos[arrIter].country;
                addressDto.TypeInd = addressDtos[arrIter].getAddrType();
                addressDto.CountyCode = (StringUtil.isBlank(addressDtos[arrIter].countyCd) ? "" : addressDtos[arrIter].countyCd.Trim());
                addressDto.CountyDesc = (StringUtil.isBlank(addressDtos[arrIter].county) ? "" : addressDtos[arrIter].county.Trim());
                irpAddressDtos.Add(addressDto);
            }
            //Perform validate Service
            var errList = new List<AppErrors>();
            UICInput uicInput = null;
            UICOutput uicOutput = null;
            // errList is handed to the lookup as pcLookupErrors. The code below reads it as one
            // AppErrors per address, in address order.
            var validateAddrLookupReq = new ValidateAddressPCLookupRequest()
            {
                addressDtos = irpAddressDtos,
                pcLookupErrors = errList
            };
            // Sent to IMSService under the ValidateAddressPCLookup operation, tagged with the
            // current user id.
            uicInput = new UICInput()
            {
                ParameterDto = validateAddrLookupReq,
                InterfaceName = "IMSService",
                UNAME = webContext.UserId,
                OperationName = UICConstants.ValidateAddressPCLookup
            };
            // Any errors or messages on the connector's output are merged into the result whatever
            // the per-address checks find. A null output adds nothing.
            uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
            if (uicOutput != null)
            {
                if (uicOutput.AppErrors.extractErrors() != null || uicOutput.AppErrors.extractMessages() != null)
                {
                    errors.addAppErrors(uicOutput.AppErrors);
                }
            }
            // Writes the request's address values back over the caller's dtos, every field except
            // line two, so whatever the lookup leaves in those objects is what gets compared,
            // serialized and kept.
            for (int count = 0; count < irpAddressDtos.Count; count++)
            {
                addressDtos[count].addrlineOne = irpAddressDtos[count].Line1;
                addressDtos[count].cityCd = irpAddressDtos[count].CityCd;
                addressDtos[count].city = irpAddressDtos[count].CityDesc;
                addressDtos[count].zip = irpAddressDtos[count].ZIP;
                addressDtos[count].juris = irpAddressDtos[count].JUR;
                addressDtos[count].country = irpAddressDtos[count].Country;
                addressDtos[count].countyCd = irpAddressDtos[count].CountyCode;
                addressDtos[count].county = irpAddressDtos[count].CountyDesc;
            }
            // Per-address handling runs only when errList holds exactly one entry per address;
            // otherwise the else at the end reports at most errList[0].
            if (errList.Count() == addressDtos.Count)
            {
                // Usual path: no more current addresses than previous entries, which is three when
                // they were seeded blank.
                if (addressDtos.Count <= prevAddDto.Count)
                {
                    for (var i = 0; i < addressDtos.Count; i++)
                    {
                        for (var j = 0; j < prevAddDto.Count; j++)
                        {
                            // Pairs each address with the previous entry of the same type, not the
                            // same position. An address whose type has no previous entry is not
                            // checked but is still serialized below.
                            if (addressDtos[i].getAddrType() == prevAddDto[j].getAddrType())
                            {
                                // The label is appended in brackets to every message, so the user
                                // can tell which address a message concerns.
                                switch (addressDtos[i].getAddrType())
                                {
                                    case Utility.Standard.Util.Constants.EntAddressTypes.Physical:
                                        addressTypeDesc = AppResources.lblPhysicalAddress;
                                        break;
                                    case Utility.Standard.Util.Constants.EntAddressTypes.Mailing:
                                        addressTypeDesc = AppResources.lblMailingAddress;
                                        break;
                                    case Utility.Standard.Util.Constants.EntAddressTypes.Shipping:
                                        addressTypeDesc = AppResources.lblShippingAdd;
                                        break;
                                }
                                //if the current address dto is not equal to prev address dto, or its hidden field is neither "V" nor "O"
                                if (!(prevAddDto != null && (addressDtos[i].getAddrlineOne().Trim().Equals(prevAddDto[j].getAddrlineOne().Trim())
                                        && addressDtos[i].getAddrlineTwo().Trim().Equals(prevAddDto[j].getAddrlineTwo().Trim())
                                        && addressDtos[i].getJuris().Trim().Equals(prevAddDto[j].getJuris().Trim())
                                        && addressDtos[i].getZip().Trim().Equals(prevAddDto[j].getZip().Trim())
                                        && addressDtos[i].getCity().Trim().Equals(prevAddDto[j].getCity().Trim())
                                        && addressDtos[i].getCountry().Trim().Equals(prevAddDto[j].getCountry().Trim())))
                                        || ((addressDtos[i].getAddrType() == Utility.Standard.Util.Constants.EntAddressTypes.Physical) && !StringUtil.equalsIgnoreCaseOr(model.HdnPhyAddValidate, "V", "O")
                                        || (addressDtos[i].getAddrType() == Utility.Standard.Util.Constants.EntAddressTypes.Mailing) && !StringUtil.equalsIgnoreCaseOr(model.HdnMailAddValidate, "V", "O")
                                        || (addressDtos[i].getAddrType() == Utility.Standard.Util.Constants.EntAddressTypes.Shipping) && !StringUtil.equalsIgnoreCaseOr(model.HdnShpAddValidate, "V", "O")
                                        ))
                                {
                                    //if the current address dto is not equal to prev address dto, then
                                    //VALIDATE THE ADDRESS AND STORE IT IN THE APPERRORS OBJECT AND SET THE STATUS STRING
                                    bool validate = true;
                                    // Takes the lookup's result for address i. This branch runs
                                    // when line one, line two, jurisdiction, ZIP, city or country
                                    // differs after trimming (county is not compared), or when
                                    // this type's status is neither V nor O, ignoring case. So an
                                    // unchanged address is checked again unless its status already
                                    // settled it.
                                    AppErrors foundErrors = new AppErrors();
                                    foundErrors = errList[i];
                                    //if no errors, all good, validate, can save and set the hidden fields to "V"
                                    if (foundErrors.extractErrors() == null)
                                    {
                                        // When IrpFunction is CFF the status is left unchanged,
                                        // even after a clean lookup.
                                        if (!StringUtil.equalsIgnoreCase(webContext.IrpFunction, "CFF"))
                                        {
                                            if ((addressDtos[i].getAddrType() == Utility.Standard.Util.Constants.EntAddressTypes.Physical))
                                            {
                                                model.HdnPhyAddValidate = AddressStatus.Validation;
                                            }
                                            if ((addressDtos[i].getAddrType() == Utility.Standard.Util.Constants.EntAddressTypes.Mailing))
                                            {
                                                model.HdnMailAddValidate = AddressStatus.Validation;
                                            }
                                            if ((addressDtos[i].getAddrType() == Utility.Standard.Util.Constants.EntAddressTypes.Shipping))
                                            {
                                                model.HdnShpAddValidate = AddressStatus.Validation;
                                            }
                                        }
                                        // Messages that come with a clean result are added as
                                        // non-blocking entries (false flag), tagged with the type
                                        // label.
                                        if (foundErrors.getIrpError() != null)
                                        {                                            
                                            foreach(Utility.Standard.Util.AppError irpErr in foundErrors.getIrpError())
                                            {
                                                errors.addAppError(new AppError(irpErr.getMessage() + " [" + addressTypeDesc + "]", false));
                                            }
                                        }                                        
                                    }
                                    else
                                    {
                                        //some of them are error messages
                                        foreach (Utility.Standard.Util.AppError irpErr in foundErrors.getIrpError())
                                        {
                                            // Each lookup entry keeps its own severity: isError
                                            // entries are added as errors, the rest as
                                            // non-blocking messages.
                                            if (irpErr.isError())
                                                errors.addAppError(irpErr.getMessage() + " [" + addressTypeDesc + "]");
                                            else
                                                errors.addAppError(new AppError(irpErr.getMessage() + " [" + addressTypeDesc + "]", false));
                                        }
                                        // validate is set true above, so the else call runs and
                                        // passes AddressStatus.Exists with the list {Validation,
                                        // None, " "}. Unless that status is V or O, the next post
                                        // runs this branch again for the same address.
                                        if (!validate)
                                        {
                                            SetValueToHiddenFields(addressDtos[i].getAddrType(), AddressStatus.None, new string[] { AddressStatus.Validation, AddressStatus.None, " " }, model);
                                        }
                                        else
                                        {
                                            //if errors than set hidden fields to 'E'
                                            SetValueToHiddenFields(addressDtos[i].getAddrType(), AddressStatus.Exists, new string[] { AddressStatus.Validation, AddressStatus.None, " " }, model);
                                        }
                                    }

                                }
                                else //address dto is the same as the previous address
                                {
                                    // The address is unchanged and its status is V or O, so
                                    // nothing from the lookup is added here.
                                    if (StringUtil.equalsIgnoreCase(addressDtos[i].getAddrType(), Utility.Standard.Util.Constants.EntAddressTypes.Physical))
                                    {
                                        // An Override status adds a non-blocking notice and sets
                                        // addressOverridenFlag to Y, otherwise N. Addressess[0] is
                                        // taken to be the physical entry and Addressess[1] the
                                        // mailing one, so the model's list must keep that order.
                                        if (model.HdnPhyAddValidate == AddressStatus.Override) //if the value is 'O'
                                        {
                                            errors.addAppError(new AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR74), false));
                                            model.Addressess[0].addressOverridenFlag = "Y";
                                        }
                                        else
                                        {
                                            model.Addressess[0].addressOverridenFlag = "N";
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(addressDtos[i].getAddrType(), Utility.Standard.Util.Constants.EntAddressTypes.Mailing))
                                    {
                                        if (model.HdnMailAddValidate == AddressStatus.Override)
                                        {
                                            errors.addAppError(new AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR78), false));
                                            model.Addressess[1].addressOverridenFlag = "Y";
                                        }
                                        else
                                        {
                                            model.Addressess[1].addressOverridenFlag = "N";
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(addressDtos[i].getAddrType(), Utility.Standard.Util.Constants.EntAddressTypes.Shipping))
                                    {
                                        // Shipping gets the override notice but has no flag set.
                                        if (model.HdnShpAddValidate == AddressStatus.Override)
                                        {
                                            errors.addAppError(new AppError(Utility.Standard.Util.Constants.UtilSettings.ErrorMessages(Utility.Standard.Util.Constants.ErrorMessages.IRPERRCORR82), false));
                                        }
                                    }
                                }
                            }
                        }
                        //? add the address to the addressString ..and also set the StatusString
                        addressString = addressString + getAddressStringFromDto(addressDtos[i]);
                        // Rewritten after every address, so when the loop ends HdnAddressString
                        // holds all current addresses in order and replaces the previous value.
                        // The next post reads it back through extractPreviousAddressDtos.
                        model.HdnAddressString = addressString;
                    }
                }
                else if (addressDtos[1].getAddrType() == Utility.Standard.Util.Constants.EntAddressTypes.Mailing)
                {
                    // Reached when there are more current addresses than previous entries, for
                    // example a previous string holding only a physical address while physical and
                    // mailing now arrive. Only the mailing address at index 1 is handled: all its
                    // lookup entries are added as blocking errors, its serialized form is appended
                    // to the existing HdnAddressString, and its status is set to Exists.
                    addressTypeDesc = AppResources.lblMailingAddress;

                    if (errList[1].IrpError != null)
                    {
                        foreach (var error in errList[1].getIrpError())
                        {
                            errors.addAppError(error.getMessage() + " [" + addressTypeDesc + "]");
                        }
                    }
                    addressString = addressString + getAddressStringFromDto((EntClientAddressDto)addressDtos[1]);
                    model.HdnAddressString = model.HdnAddressString + addressString;
                    model.HdnMailAddValidate = AddressStatus.Exists;
                }
            }
            else
            {
                // Without one result per address the pairing can't be made, so only the first
                // entry, if any, is reported. Statuses and HdnAddressString are left untouched.
                if (errList.Count > 0)
                {
                    errors.addAppErrors(errList[0]);
                }                
            }

            logger.debug("Exiting CustomerController.validateAddresses()");
            return errors;
        }
        /// <summary>
        /// This method returns a '#'-delimited String of the address properties (addrType, addrlineOne 
        /// addrlineTwo, juris, zip, city, country, countyCd)
        /// and puts a newline at the end of each address 
        /// </summary>
        private string getAddressStringFromDto(EntClientAddressDto addressDto)
        {
            // Character 35 is '#'. The field order here must match the indexes read in
            // extractPreviousAddressDtos. Each field is URL-encoded, so a '#' or newline typed
            // inside a field is not taken for a separator. For example, the fields "1 Main St", "",
            // "NY", "12345", "Albany", "US", "001" give the type followed by
            // "#1+Main+St##NY#12345#Albany#US#001\n".
            char sep = Convert.ToChar(35);
            // HttpUtility.UrlEncode returns null for a null field, and null concatenates as empty
            // text, so a missing value still keeps its separator and every later field keeps its
            // index.
            string addressString = HttpUtility.UrlEncode(addressDto.getAddrType())
                    + sep + HttpUtility.UrlEncode(addressDto.getAddrlineOne())
                    + sep + HttpUtility.UrlEncode(addressDto.getAddrlineTwo())
                    + sep + HttpUtility.UrlEncode(addressDto.getJuris())
                    + sep + HttpUtility.UrlEncode(addressDto.getZip())
                    + sep + HttpUtility.UrlEncode(addressDto.getCity())
                    + sep + HttpUtility.UrlEncode(addressDto.getCountry())
                    + sep + HttpUtility.UrlEncode(addressDto.getCountyCd())
                    + "\n";
            return addressString;
        }

        /// <summary>
        /// Sets one type's status to StatusString, gated by previousStatus, an array supplied by
        /// the caller rather than the model's current value. Taking equalsIgnoreCaseOr as true when
        /// its first argument matches any of the others: Override is written only if Exists is
        /// listed, and Exists or None only if Validation, None or " " is listed; anything else
        /// leaves the field as it is. Trace: validateAddresses passes Exists with {Validation,
        /// None, " "}, so the first test fails and the second writes Exists.
        /// </summary>
        private void SetValueToHiddenFields(string addressType, string StatusString, string[] previousStatus, CustomerDetailsVM model)
        {
            // The three branches differ only in the field they write. An unknown address type
            // writes nothing.
            if (StringUtil.equalsIgnoreCase(addressType, Utility.Standard.Util.Constants.EntAddressTypes.Physical))
            {
                if (StringUtil.equalsIgnoreCaseOr(AddressStatus.Exists, previousStatus) && StatusString == AddressStatus.Override)
                {
                    model.HdnPhyAddValidate = StatusString;
                }
                else
                {
                    if ((StringUtil.equalsIgnoreCaseOr(AddressStatus.Validation, previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None))
                         || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None))
                         || (StringUtil.equalsIgnoreCaseOr(AddressStatus.None, previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None)))
                    {
                        //hdnPhyAddValidate ...E for address error(will validate also as the second time some non-address error can occur) , N for non-address errors
                        model.HdnPhyAddValidate = StatusString;  //used in - validateAddresses()
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(addressType, Utility.Standard.Util.Constants.EntAddressTypes.Mailing))
            {
                if (StringUtil.equalsIgnoreCaseOr(AddressStatus.Exists, previousStatus) && StatusString == AddressStatus.Override)
                {
                    model.HdnMailAddValidate = StatusString;
                }
                else
                {
                    if ((StringUtil.equalsIgnoreCaseOr(AddressStatus.Validation, previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None))
                         || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None))
                         || (StringUtil.equalsIgnoreCaseOr(AddressStatus.None, previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None)))
                    {
                        //hdnPhyAddValidate ...E for address error(will validate also as the second time some non-address error can occur) , N for non-address errors
                        model.HdnMailAddValidate = StatusString;
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(addressType, Utility.Standard.Util.Constants.EntAddressTypes.Shipping))
            {
                if (StringUtil.equalsIgnoreCaseOr(AddressStatus.Exists, previousStatus) && StatusString == AddressStatus.Override)
                {
                    model.HdnShpAddValidate = StatusString;
                }
                else
                {
                    if ((StringUtil.equalsIgnoreCaseOr(AddressStatus.Validation, previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None))
                         || (StringUtil.equalsIgnoreCaseOr(" ", previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None))
                         || (StringUtil.equalsIgnoreCaseOr(AddressStatus.None, previousStatus) && StringUtil.equalsIgnoreCaseOr(StatusString, AddressStatus.Exists, AddressStatus.None)))
                    {
                        //hdnPhyAddValidate ...E for address error(will validate also as the second time some non-address error can occur) , N for non-address errors
                        model.HdnShpAddValidate = StatusString;
                    }
                }
            }
        }
        /// <summary>
        /// Gives every compared field an empty string instead of null, so the Trim calls in
        /// validateAddresses work on these entries and a blank current address compares as
        /// unchanged.
        /// </summary>
        private void SetBlankAddressDto(EntClientAddressDto prevPAddresDto, string addressType)
        {

            prevPAddresDto.setAddrType(addressType);
            prevPAddresDto.setAddrlineOne("");
            prevPAddresDto.setAddrlineTwo("");
            prevPAddresDto.setJuris("");
            prevPAddresDto.setZip("");
            prevPAddresDto.setCity("");
            prevPAddresDto.setCountry("");
            prevPAddresDto.setCounty("");
            prevPAddresDto.setCountyCd("");
        }
        /// <summary>
        /// Extract EntClientAddressDtos from '#'(separator)- delimited String representations.
        /// </summary>
        /// <param name="preAddressString"></param>
        private List<EntClientAddressDto> extractPreviousAddressDtos(string preAddressString)
        {
            List<EntClientAddressDto> prevAddDto = new List<EntClientAddressDto>();
            //a String that contains the "#"-delimited strings that will represent 3 addresses(Physical, Mailing, Shipping).
            //each one of the addresses has a newline "\n" character to distingish the previous address from the current one
            //as the "#" can be in the user's input as well and it cannot be read as the address delimiter.          
            //split the addresses-string for each address
            string[] addresses = preAddressString.Split('\n');
            // The string ends each address with '\n', so the last split element is empty and the
            // length check skips it.
            for (int i = 0; i < addresses.Length; i++)
            {
                //split the singular address to find out if itś P or M..              
                if (addresses[i] != null && addresses[i].Length > 0)
                {
                    // Fields are decoded only after splitting, so a '#' typed by the user, encoded
                    // as %23, stays inside its field.
                    string[] prevArr = addresses[i].Split(Convert.ToChar(35));
                    for (int k = 0; k < prevArr.Length; k++)
                        prevArr[k] = HttpUtility.UrlDecode(prevArr[k]);
                    EntClientAddressDto prevAddresDto = null;
                    // Physical lines read eight fields, county at index 7. Mailing and shipping
                    // lines read seven and get an empty county. A line of any other type is
                    // skipped, and a line with too few fields throws IndexOutOfRangeException.
                    if (StringUtil.equalsIgnoreCase(prevArr[0], Utility.Standard.Util.Constants.EntAddressTypes.Physical))
                    {
                        prevAddresDto = new EntClientAddressDto();
                        prevAddresDto.setAddrType(Utility.Standard.Util.Constants.EntAddressTypes.Physical);
                        prevAddresDto.setAddrlineOne(prevArr[1]);
                        prevAddresDto.setAddrlineTwo(prevArr[2]);
                        prevAddresDto.setJuris(prevArr[3]);
                        prevAddresDto.setZip(prevArr[4]);
                        prevAddresDto.setCity(prevArr[5]);
                        prevAddresDto.setCountry(prevArr[6]);
                        prevAddresDto.setCountyCd(prevArr[7]);
                        prevAddDto.Add(prevAddresDto);
                    }
                    else if (StringUtil.equalsIgnoreCase(prevArr[0], Utility.Standard.Util.Constants.EntAddressTypes.Mailing) || StringUtil.equalsIgnoreCase(prevArr[0], Utility.Standard.Util.Constants.EntAddressTypes.Shipping))
                    {
                        prevAddresDto = new EntClientAddressDto();
                        prevAddresDto.setAddrType(prevArr[0]);
                        prevAddresDto.setAddrlineOne(prevArr[1]);
                        prevAddresDto.setAddrlineTwo(prevArr[2]);
                        prevAddresDto.setJuris(prevArr[3]);
                        prevAddresDto.setZip(prevArr[4]);
                        prevAddresDto.setCity(prevArr[5]);
                        prevAddresDto.setCountry(prevArr[6]);
                        prevAddresDto.setCountyCd("");

                        prevAddDto.Add(prevAddresDto);
                    }
                }
            }
            return prevAddDto;
        }

        /// <summary>
        /// This method is called when the user clicks on a particular account from the Customer Update results.
        /// If no errors are found, the selected account number is stored and the user is redirected 
        /// to the customer inquiry page.
        /// </summary>
        private ActionResult CustomerUpdateSearch_GridSelect(CustomerSearchVM model)
        {
            // If grid_target isn't CustomerUpdateGrid, no case matches and null is returned. An
            // invalid ModelState shows the LookupContinue view again.
            ActionResult objResult = null;
            //this code executes if we are performing updates on customer entity information
            if (ModelState.IsValid)
            {
                switch (model.grid_target)
                {
                    case WebContextKeys.CustomerUpdateGrid:
                        string custargs = _ServiceUtil.getWelvidexDecrypted(model.grid_argument);
                        var custArray = custargs.Split('#');
                        webContext.SupplementDescHeader = AppResources.lblUpdateClient;
                        int tinCheck = StringUtil.ConvertToInt(custArray[0]);

                        MnFrmCustomerInqDto mnFrmCustomerInqDto = new MnFrmCustomerInqDto();
                        mnFrmCustomerInqDto.CustId = custArray[1];
                        mnFrmCustomerInqDto.CustType = StringUtil.equalsIgnoreCaseOr(custArray[2], "I") ? "I" : "B";

                        AppErrors errorsFinal = new AppErrors();

                        if (errorsFinal.extractErrors() != null)
                        {
                            if (errorsFinal.IrpError[0].Message.Contains("3250"))
                            {
                                errorsFinal.addAppError(string.Format(UtilSettings.ErrorMessages(ErrorMessages.ENTCLT192), custArray[1]));
                            }
                        }

                        if (errorsFinal.extractErrors() != null)
                        {
                            //errors exist
                            _CoreUtil.setModelErrors(errorsFinal, ModelState);
                            model.IsDisplayGrid = true;
                            objResult = View(DisplayPage.LookupContinue.ToString(), model);
                        }
                        else
                        {
                            // The redirect carries only displayPage; the account number goes
                            // through webContext.AccountNumber.
                            webContext.AccountNumber = StringUtil.ConvertToInt(custArray[0]);
                            objResult = RedirectToAction(ControllerConstants.ProcessRequest, ControllerName, new { displayPage = DisplayPage.CustomerInquiry.ToString() });
                            _CoreUtil.setModelErrors(errorsFinal, ModelState);
                        }
                        break;
                }
            }
            else
                objResult = View(DisplayPage.LookupContinue.ToString(), model);
            return objResult;
        }

        public ActionResult getCustListForEnq(JQueryDataTableParamModel param)
        {
            // Each numeric filter is 0 when its form field is blank after trimming, and a
            // non-numeric value makes Convert.ToInt32 throw FormatException. USDOT feeds
            // parentRin, BN feeds tinNo and ParentRin feeds subEnty, and all are passed to
            // getDsClientDtoFor by position.
            int canNo = Request.Form["AccountNo"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["AccountNo"]);
            int parentRin = Request.Form["USDOT"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["USDOT"]);
            int tinNo = Request.Form["BN"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["BN"]);
            int subEnty = Request.Form["ParentRin"].ToString().Trim() == string.Empty ? 0 : Convert.ToInt32(Request.Form["ParentRin"]);
            string nsc = Request.Form["NscNumber"].ToString().Trim();
            string legalName = Request.Form["LegalName"].ToString().Trim();
            string clientType = Request.Form["ClientType"].ToString().Trim();
            String dbaName = Request.Form["DbaName"].ToString().Trim();
            // Only the exact text True turns history on; a lower-case true does not.
            bool histCheck = Request.Form["HistCheck"].ToString().Trim() == "True";

            //paging properties
            int records = -1;
            string sortColumn = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;

            // Indexed by grid column. Column 0 is the blank first cell and has no sort column;
            // columns 1 to 7 run from CAN to CLIENT_STATUS and must keep the order of the row
            // cells built below.
            string[] sortingColumns = { "", "CAN", "PARENT_RIN", "TIN", "NSC", "BUS_NAME", "CLIENT_APP_TYPE", "CLIENT_STATUS" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortingColumns, out sortColumn, out sortDirection);


            // Falls back to sorting by CAN when no sort column was resolved.
            if (StringUtil.isBlank(sortColumn))
            {
                sortColumn = "CAN";
            }
            // Turns the grid's row offset into a one-based page number: an iDisplayStart of 50
            // with a BLOCK_SIZE of 25 gives 50 / 25 + 1 = 3. The page size sent to the query comes
            // from BlockSize, a separate setting, so the two must agree for pages to line up.
            int currentPage = param.iDisplayStart / Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.BLOCK_SIZE) + 1;
            var blockSize = StringUtil.ConvertToInt(Utility.Standard.Util.Constants.UtilSettings.BlockSize);
            // records receives the total match count through the out parameter, and the grid
            // reports it as both the total and the filtered count.
            var resultSet = _entClientQueryService.getDsClientDtoFor(canNo, tinNo, parentRin, subEnty, nsc, legalName,
                   clientType, currentPage, sortColumn, sortDirection,
                   blockSize, out records, dbaName, "", histCheck);

            string url = string.Empty;
            // Counts the rows of the current page only, so a last page holding one row also sets
            // the link. The link points to CustomerUpdate for that row's CAN, joined by CmndStrSep
            // and encrypted.
            if (resultSet.Tables[0].Rows.Count == 1)
            {
                url = _ServiceUtil.getWelvidexEncryptionForUrl(DisplayPage.CustomerUpdate.ToString() + Utility.Standard.Util.Constants.CmndStrSep + resultSet.Tables[0].Rows[0]["CAN"].ToString());
            }

            // Status text is looked up by code in this table, so a status code missing from it
            // throws KeyNotFoundException while the row is built.
            var AllItems = _CodeTableQueryService.getAllCodeTable(CodeTableCodes.ENTCLSTS, webContext.UserLanguagePref);

            // Each row becomes a string array in grid column order. A PARENT_RIN above 0 is
            // zero-padded to nine digits (12345 gives 000012345), otherwise blank; a TIN of null
            // or 0 is blank, otherwise padded the same way. The last cell is the encrypted
            // CustomerUpdate link for the row's CAN, or 0 when CAN is null. The query is deferred,
            // so these conversions run when the JSON result is serialized.
            var result = from t in resultSet.Tables[0].AsEnumerable() select new[] {
                "",
                ( t.Field<object>("CAN") ?? string.Empty).ToString(),
                (StringUtil.ConvertToInt ((t.Field<object>("PARENT_RIN") ?? string.Empty).ToString()) > 0) ? StringUtil.leftPad(t.Field<object>("PARENT_RIN").ToString(), 9, '0') : "",
                ((t.Field<object>("TIN") ?? 0).ToString() == "0")? string.Empty : t.Field<object>("TIN").ToString().PadLeft(9,'0'),
                ( t.Field<object>("NSC") ?? string.Empty).ToString(),
                ( t.Field<object>("BUS_NAME") ?? string.Empty).ToString(),
                showApplicationType((t.Field<object>("CLIENT_APP_TYPE") ?? string.Empty).ToString(),(t.Field<object>("CLIENT_TYPE") ?? string.Empty).ToString()),
                t.Field<object>("CLIENT_STATUS").ToString()+" - "+AllItems[t.Field<object>("CLIENT_STATUS").ToString()],
                _ServiceUtil.getWelvidexEncryptionForUrl(DisplayPage.CustomerUpdate.ToString() + Utility.Standard.Util.Constants.CmndStrSep + (t.Field<object>("CAN") ?? 0).ToString())
            };
            // sEcho is sent back so the grid can match this response to its request.
            // disableClientSide is true when the total exceeds CLIENT_SIDE_MAX_RECORDS: with a
            // limit of 500, 501 records gives true. nextURL is the single-row link, URL-decoded,
            // or empty.
            return Json(new { param.sEcho, iTotalRecords = records, iTotalDisplayRecords = records, aaData = result, disableClientSide = (records > Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)), nextURL = HttpUtility.UrlDecode(url) });
        }
    }
}
