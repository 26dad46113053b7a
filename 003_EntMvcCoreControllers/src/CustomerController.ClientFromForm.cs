/*
 * Turns a customer details form model into an enterprise client DTO, and sends document index
 * updates to a document service. FillFromMainPnl works in fixed stages. It copies scalar and
 * business fields from the form. It then either sets defaults for a new customer or copies values
 * from the stored record when webContext.IrpFunction is "Update Customer". On update it adds NSF
 * check and bankruptcy data. Last, it builds a physical address and, when any mailing field is
 * filled in, a mailing address. The session's webContext steers these branches and supplies user
 * and account ids. UpdateDMS sends one index update for each document with a positive reference
 * number and collects any returned message into the AppErrors.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Html;
using Serilog;
using Utility.Standard.Util;
using Utility.Core.Models.Customer;
using Utility.Standard.Vo.Enterprise;
using EntComnDto = Utility.Standard.Dto.Enterprise;
using System.Web;
using System.Linq;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;

using Microsoft.Extensions.Configuration;

namespace EntMvc.Core.Controllers
{
    /// <summary>
    /// This class is used to implement the action methods in Customer web pages
    /// </summary>     
    public partial class CustomerController : BaseController
    {
        /// <summary>
        /// Builds a fresh EntClientDto from the form and returns it; nothing is saved here, and the
        /// errors argument is not written to. Several fields are assigned more than once, and the
        /// last assignment wins. For example, NscNo and NscExempCode are taken from the form first,
        /// but on update they are replaced by the stored record's values. RinCoveInd, tin and
        /// ParentRin are set again from the form after the update branch, so the form value is what
        /// is returned for them.
        /// </summary>
        private EntComnDto.EntClientDto FillFromMainPnl(CustomerDetailsVM customerModel, AppErrors errors)
        {
            logger.debug("Entering CustomerController.FillFromMainPnl()");
            EntComnDto.EntClientDto MainClient = new EntComnDto.EntClientDto();
            // Stays a single space unless the update branch below replaces it with the stored
            // record's app type; it is written to the DTO only after that branch.
            string clientAppType = " ";

            List<EntComnDto.EntClientAddressDto> clientAddressList = new List<EntComnDto.EntClientAddressDto>();
            EntComnDto.EntClientAddressDto clientPhyAddress = new EntComnDto.EntClientAddressDto();
            EntComnDto.EntClientAddressDto clientMailAddress = new EntComnDto.EntClientAddressDto();
            // Captured once, so every address built below gets the same effective and expiry
            // timestamp.
            DateTime currentTimeStamp = DateTime.Now;
            // Can is left unset on the DTO when it is null or blank after trimming.
            if (customerModel.Can != null)
            {
                if (customerModel.Can.ToString().Trim().Length > 0)
                {
                    MainClient.setCan(Convert.ToInt32(customerModel.Can.ToString().Trim()));
                }
            }

            MainClient.setLastUpdUserId(webContext.UserId);
            MainClient.setRefundToEscrow_F("");
            MainClient.setPenalty_YR_QTR("");
            MainClient.setRetentionDate(DateTime.Now);
            MainClient.setRecordRetentionF("N");
            MainClient.setClientType("");
            // Convert.ToInt32 throws FormatException for a blank or non-numeric value and
            // OverflowException beyond Int32 range. ParentRin and TIN must therefore be numeric
            // whenever they are not null; a value of spaces trims to empty and throws.
            MainClient.CredLangPref = customerModel.CredLangPref;
            // Convert.ToInt32 throws FormatException for a blank or non-numeric value and
            // OverflowException beyond Int32 range. ParentRin and TIN must therefore be numeric
            // whenever they are not null; a value of spaces trims to empty and throws.
            MainClient.ParentRin = ((customerModel.ParentRin == null) ? 0 : Convert.ToInt32(customerModel.ParentRin.Trim()));
            MainClient.tin = ((customerModel.TIN == null) ? 0 : Convert.ToInt32(customerModel.TIN.ToString().Trim()));
            MainClient.RinCoveInd = (customerModel.CvorRinTypeID == null) ? string.Empty : customerModel.CvorRinTypeID;
            MainClient.clientStatus = customerModel.McsStatusID;
            if (customerModel.NscNumber != null)
            {
                if (customerModel.NscNumber.ToString().Trim().Length > 0)
                {
                    MainClient.NscNo = customerModel.NscNumber.ToString();
                }
            }
            // Flags are stored as "Y"/"N" strings. EscrowAllowed drives both PrePaidF and
            // ESCROW_ALLOWED_F, so the two always match.
            MainClient.NscExempCode = customerModel.ChkExempCode ? "Y" : "N";
            MainClient.PrePaidF = customerModel.EscrowAllowed ? "Y" : "N";
            MainClient.ESCROW_ALLOWED_F = customerModel.EscrowAllowed ? "Y" : "N";
            MainClient.bussClient = new EntComnDto.BusinessClientDto();
            MainClient.bussClient.dbaName = customerModel.DBA;
            MainClient.bussClient.BussName = (customerModel.LegalName == null) ? string.Empty : customerModel.LegalName.ToString().Trim();
            // The trimmed legal name is split on commas, and each piece goes through
            // Acronym.getAcronymOf before the pieces are joined again with commas. This value is
            // discarded when bussClient is replaced further down, where the same rule is applied
            // again.
            MainClient.bussClient.busShortName = (customerModel.LegalName == null) ? string.Empty : Utility.Standard.Util.StringUtil.join(customerModel.LegalName.ToString().Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            // For example, a 27-character result keeps only its first 20 characters; a result of
            // 20 characters or fewer is kept as is.
            if (MainClient.bussClient.busShortName.Length > 20) //getting substring of BusinessShortName if it exceeds 20 characters length
            {
                MainClient.bussClient.busShortName = MainClient.bussClient.busShortName.Substring(0, 20);
            }
            // A blank USDOT number leaves usdotNo at the DTO's default. A non-numeric one throws
            // from Convert.ToInt32, so the form must hold digits here.
            if (customerModel.USDOTNo != null)
            {
                if (customerModel.USDOTNo.ToString().Trim().Length > 0)
                {
                    MainClient.usdotNo = Convert.ToInt32(customerModel.USDOTNo.ToString().Trim());
                    MainClient.setUsdotNo(Convert.ToInt32(customerModel.USDOTNo.ToString().Trim()));
                }
            }
            MainClient.irpLegacyNbr = customerModel.IRPLegacyNo;
            MainClient.setTinType(" ");
            MainClient.NSFFlag = customerModel.currentNSF ? "Y" : "N";
            MainClient.setComment("");
            MainClient.setDupCan(0);
            // Any IrpFunction other than "Update Customer" counts as a new record: bankruptcy and
            // bad-check dates become DateTime.MinValue, owner RIN becomes 0, and the flags get
            // fixed defaults.
            if (!Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                MainClient.setRefundToEscrow_F("");
                MainClient.setPenalty_YR_QTR("");
                MainClient.BankRPTCY_F = "N";
                MainClient.BankRPCT_StartDate = DateTime.MinValue;
                MainClient.setBankRPCT_EndDate(DateTime.MinValue);
                MainClient.setRecordRetentionF("N");
                MainClient.setBadCheckLastDate(System.DateTime.MinValue);
                MainClient.OwnerRin = 0;
                MainClient.UsdotTypeF = "";
                MainClient.CashOnly_F = "N";
                MainClient.setINFO_FRM_GRATIS_F("Y");
                MainClient.bussClient.setEfiler("");
                MainClient.setComment("");
                MainClient.ContactSupervisorF = "";
                MainClient.setDupCan(0);
            }
            else
            {
                // Uses the form's Can, or 0 when it is null. The stored record supplies the fields
                // the form does not edit, such as supervisor contact, refund-to-escrow, penalty
                // quarter, retention, owner RIN, USDOT type, e-filer, comment and duplicate CAN.
                // It also supplies NscNo and NscExempCode, which replace the form's values.
                EntComnDto.EntClientDto tempEntClientDto = CollectEntFromDatabase(customerModel.Can.GetValueOrDefault());
                MainClient.ContactSupervisorF = tempEntClientDto.ContactSupervisorF;
                MainClient.setRefundToEscrow_F(tempEntClientDto.getRefundToEscrow_F());
                MainClient.Penalty_YR_QTR = tempEntClientDto.Penalty_YR_QTR;
                MainClient.BankRPCT_StartDate = tempEntClientDto.BankRPCT_StartDate;
                MainClient.RecordRetentionF = tempEntClientDto.RecordRetentionF;
                MainClient.setClientType(tempEntClientDto.getClientType());
                MainClient.OwnerRin = tempEntClientDto.OwnerRin;
                // This stored value is overwritten later from the form's CvorRinTypeID, so it does
                // not reach the returned DTO.
                MainClient.RinCoveInd = tempEntClientDto.RinCoveInd;
                MainClient.NscNo = tempEntClientDto.NscNo;
                MainClient.NscExempCode = tempEntClientDto.NscExempCode;
                MainClient.UsdotTypeF = tempEntClientDto.UsdotTypeF;
                MainClient.setINFO_FRM_GRATIS_F("Y");
                MainClient.bussClient.setEfiler(tempEntClientDto.bussClient.getEfiler());
                MainClient.setComment(tempEntClientDto.getComment());
                MainClient.setDupCan(tempEntClientDto.getDupCan());
            }
            MainClient.BondF = customerModel.SuretyBondFlag ? "Y" : "N";
            // A missing expiry date becomes DateTime.MinValue. Otherwise the text is parsed by
            // StringUtil.ConvertToDateTime.
            MainClient.BondExp_Dt = (customerModel.SuretyBondExpiryDate == null) ? DateTime.MinValue : Utility.Standard.Util.StringUtil.ConvertToDateTime(customerModel.SuretyBondExpiryDate);
            MainClient.setRetentionDate(DateTime.Now);
            MainClient.clientStatus = customerModel.McsStatusID;
            MainClient.tinType = (customerModel.EntityType != null) ? customerModel.EntityType : "";
            MainClient.tin = (customerModel.TIN == null) ? 0 : Convert.ToInt32(customerModel.TIN.ToString().Trim());
            MainClient.ParentRin = (customerModel.ParentRin == null) ? 0 : Convert.ToInt32(customerModel.ParentRin.Trim());
            MainClient.RinCoveInd = (customerModel.CvorRinTypeID == null) ? string.Empty : customerModel.CvorRinTypeID;
            MainClient.regType = (customerModel.RegistrantTypeID == null) ? string.Empty : customerModel.RegistrantTypeID;
            MainClient.ContactTitle = customerModel.ContactTitle;
            // A null bond amount becomes 0.00. A supplied amount is parsed by
            // StringUtil.ConvertToDecimal.
            MainClient.Bond_M = customerModel.SuretyBondAmount != null ? Utility.Standard.Util.StringUtil.ConvertToDecimal(customerModel.SuretyBondAmount) : 0.00m;
            MainClient.Bond_Nbr = customerModel.SuretyBondNo;
            // This replaces the BusinessClientDto built earlier; of the values set on bussClient
            // before this line only the e-filer value is kept.
            MainClient.bussClient = new EntComnDto.BusinessClientDto { Efiler = MainClient.bussClient.getEfiler() };
            // Everything below is set on the new BusinessClientDto. Null form strings become empty
            // strings and non-null ones are trimmed, except IrpJur, IftaJur and ApVendorId, which
            // are copied untrimmed.
            MainClient.bussClient.BussName = (customerModel.LegalName == null) ? string.Empty : customerModel.LegalName.ToString().Trim();
            MainClient.bussClient.FirstName = (customerModel.FirstName == null) ? string.Empty : customerModel.FirstName.ToString().Trim();
            MainClient.bussClient.MiddleName = (customerModel.MiddleName == null) ? string.Empty : customerModel.MiddleName.ToString().Trim();
            MainClient.bussClient.LastName = (customerModel.LastName == null) ? string.Empty : customerModel.LastName.ToString().Trim();
            MainClient.bussClient.NameSuffix = (customerModel.SufixName == null) ? string.Empty : customerModel.SufixName.ToString().Trim();
            MainClient.bussClient.dbaName = (customerModel.DBA == null) ? string.Empty : customerModel.DBA.ToString().Trim();
            MainClient.bussClient.IrpJur = (customerModel.IRPJur == null) ? "" : customerModel.IRPJur;
            MainClient.bussClient.IftaJur = (customerModel.IFTAJur == null) ? "" : customerModel.IFTAJur;
            MainClient.bussClient.MobileIND = customerModel.MobileIND ? "Y" : "N";
            MainClient.bussClient.ApVendorId = (customerModel.ApVendorId == null) ? "" : customerModel.ApVendorId;
            // A missing AP address id is stored as 0.
            MainClient.bussClient.ApVendorAddr = (customerModel.ApAddressId == null) ? 0 : customerModel.ApAddressId.Value;
            MainClient.bussClient.busShortName = (customerModel.LegalName == null) ? string.Empty : Utility.Standard.Util.StringUtil.join(customerModel.LegalName.ToString().Trim().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if (MainClient.bussClient.busShortName.Length > 20) //getting substring of BusinessShortName if it exceeds 20 characters length
            {
                MainClient.bussClient.busShortName = MainClient.bussClient.busShortName.Substring(0, 20);
            }
            MainClient.bussClient.busPhone = (customerModel.BusinessPhone == null) ? string.Empty : customerModel.BusinessPhone.ToString().Trim();
            MainClient.bussClient.busPhoneExt = (customerModel.BusinessPhoneExt == null) ? string.Empty : customerModel.BusinessPhoneExt.ToString().Trim();
            MainClient.bussClient.cellNo = (customerModel.CellNo == null) ? string.Empty : customerModel.CellNo.ToString().Trim();
            MainClient.bussClient.busFax = (customerModel.FaxNo == null) ? string.Empty : customerModel.FaxNo.ToString().Trim();
            MainClient.bussClient.contactName = (customerModel.PrimaryContactName == null) ? string.Empty : customerModel.PrimaryContactName.ToString().Trim();
            MainClient.bussClient.CellPhoneCarrier = (customerModel.CellPhoneCarrier == null) ? string.Empty : customerModel.CellPhoneCarrier.ToString().Trim();
            // Unlike the business short name, the DBA is split without trimming first, so leading
            // or trailing spaces reach getAcronymOf. The cap here is 30 characters: a 34-character
            // result is cut to its first 30.
            MainClient.bussClient.DbaShortName = (customerModel.DBA == null) ? string.Empty : Utility.Standard.Util.StringUtil.join(customerModel.DBA.ToString().Split(',').Select(a => Acronym.getAcronymOf(a)).ToArray(), ',');
            if (MainClient.bussClient.DbaShortName.Length > 30) //getting substring of DbaShortName if it exceeds 30 characters length
            {
                MainClient.bussClient.DbaShortName = MainClient.bussClient.DbaShortName.Substring(0, 30);
            }
            MainClient.bussClient.emailId = (customerModel.EmailID == null) ? string.Empty : customerModel.EmailID.ToString().Trim();

            // NSF checks, bad-check date, bankruptcy and cash-only data are taken from the form
            // only on update. For a new customer they keep the defaults set earlier.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                MainClient.NsfCheck = new List<EntComnDto.EntNsfCheckDto>();
                if (customerModel.NsfClient != null)
                {
                    // The loop count comes from the NsfCheckEntry setting, not from the size of
                    // NsfClient. NsfClient needs at least that many entries, or indexing past its
                    // end throws. For example, a setting of 3 with a 2-entry list fails on the
                    // third pass.
                    for (int i = 0; i < Convert.ToInt32(Constants.UtilSettings.NsfCheckEntry); i++)
                    {
                        EntComnDto.EntNsfCheckDto tempDto = new EntComnDto.EntNsfCheckDto();
                        tempDto.CheckAmt = (customerModel.NsfClient[i].CheckAmt == null) ? decimal.Zero : customerModel.NsfClient[i].CheckAmt.Value;
                        // Can is read with .Value, so it must be set on update; a null Can throws
                        // InvalidOperationException here.
                        tempDto.accNo = customerModel.Can.Value;
                        // A missing amount, date or check number becomes 0, DateTime.MinValue or
                        // an empty string, so every row is added even when blank.
                        tempDto.CheckDate = (customerModel.NsfClient[i].CheckDate == null) ? DateTime.MinValue : customerModel.NsfClient[i].CheckDate.Value;
                        tempDto.CheckNo = (customerModel.NsfClient[i].CheckNbr == null) ? string.Empty : customerModel.NsfClient[i].CheckNbr;
                        MainClient.NsfCheck.Add(tempDto);
                    }
                }
                MainClient.NSFFlag = customerModel.currentNSF ? "Y" : "N";
                if (customerModel.certiFundLastDate != null)
                    MainClient.BadCheckLastDate = Utility.Standard.Util.StringUtil.ConvertToDateTime(customerModel.certiFundLastDate);
                MainClient.BankRPTCY_F = customerModel.bankruptcy ? "Y" : "N";
                if (customerModel.BankruptcyFileDate != null)
                    MainClient.BankEndDate = Utility.Standard.Util.StringUtil.ConvertToDateTime(customerModel.BankruptcyFileDate);
                MainClient.CashOnly_F = customerModel.cashOnly ? "Y" : "N";
            }
            // A missing minimum escrow balance is stored as 0.00.
            MainClient.MinEscrowBalM = customerModel.MinEscrowBalanceAmount == null ? 0.00m : customerModel.MinEscrowBalanceAmount.Value;

            //Document Part                
            if (!Constants.ShowCustomerDocumentsOnAccount)
            {
                string PORDocs = CollectedPORDocument(customerModel);
                String[] docs = PORDocs.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                MainClient.bussClient.setDocsCollected(Utility.Standard.Util.StringUtil.join(docs, ','));
            }

            EntComnDto.EntClientDto ExistingClient = new EntComnDto.EntClientDto();
            EntComnDto.EntClientAddressDto oldDto = null;
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer"))
            {
                // The stored record is looked up by the session's AccountNumber, not by the form's
                // Can. clientType must be copied from it before the service-provider test below,
                // because on update that test reads MainClient.clientType.
                ExistingClient = _entClientQueryService.getEntDetalsByCAN(webContext.AccountNumber);
                clientAppType = ExistingClient.getClientAppType();
                MainClient.setClientType(ExistingClient.clientType);
                List<EntComnDto.EntClientAddressDto> addressList = ExistingClient.getAddress();
                // After the loop, oldDto holds the last address whose type is "M", compared
                // without regard to case; it stays null when there is none. getAddrType() must not
                // return null, or Equals throws.
                foreach (EntComnDto.EntClientAddressDto addDto in addressList)
                {
                    if (addDto.getAddrType().Equals("M", StringComparison.OrdinalIgnoreCase))
                    {
                        oldDto = addDto;
                    }
                }
            }
            // For a new customer this writes the single-space default.
            MainClient.setClientAppType(clientAppType);
            MainClient.setTinType(Utility.Standard.Util.StringUtil.isBlank(customerModel.EntityType) ? string.Empty : customerModel.EntityType);
            MainClient.setClientStatus(customerModel.McsStatusID);

            //Service Provider
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "New Service Provider")
                || (Utility.Standard.Util.StringUtil.equalsIgnoreCase(webContext.IrpFunction, "Update Customer")
                && Utility.Standard.Util.StringUtil.equalsIgnoreCase(MainClient.clientType, Constants.ClientType.ServiceProvider)))
            {
                // Physical address first; its type code is "P" and the mailing address's is "M".
                MainClient.clientType = Constants.ClientType.ServiceProvider;
                clientPhyAddress.addrType = "P";
                clientPhyAddress.setAddrlineOne(customerModel.Addressess[0].AddrLine1 == null ? string.Empty : customerModel.Addressess[0].AddrLine1.ToString());
                clientPhyAddress.setAddrlineTwo(customerModel.Addressess[0].AddrLine2 == null ? string.Empty : customerModel.Addressess[0].AddrLine2.ToString());
                clientPhyAddress.setJuris(customerModel.Addressess[0].Jur == null ? string.Empty : customerModel.Addressess[0].Jur);
                string jurPhyAddress = customerModel.Addressess[0].Jur == null ? string.Empty : customerModel.Addressess[0].Jur;
                // Both branches set city, zip and county the same way, and countyCd stays empty
                // for a service provider's physical address, with no county lookup.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(jurPhyAddress, Constants.UtilSettings.BaseJuris))
                {
                    clientPhyAddress.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
                    clientPhyAddress.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
                    clientPhyAddress.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
                    clientPhyAddress.countyCd = string.Empty;
                }
                else
                {
                    clientPhyAddress.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
                    clientPhyAddress.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
                    clientPhyAddress.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
                    clientPhyAddress.countyCd = string.Empty;
                }
                clientPhyAddress.setCountry(customerModel.Addressess[0].Country == null ? string.Empty : customerModel.Addressess[0].Country);
                // When the form has no validation result, the indicator defaults to "V" here; the
                // carrier branch defaults to "D" instead.
                clientPhyAddress.ValidAddressInd = (customerModel.HdnPhyAddValidate == null) ? "V" : customerModel.HdnPhyAddValidate;
                // When BaseJuris is "ID" and the first address line is the exact placeholder "**NO
                // PHYSICAL ADDRESS**" (compared without regard to case), the indicator is forced
                // to "N", overriding the form value.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && Utility.Standard.Util.StringUtil.equalsIgnoreCase(clientPhyAddress.addrlineOne, "**NO PHYSICAL ADDRESS**"))
                {
                    clientPhyAddress.ValidAddressInd = "N";
                }
                // Effective and expiry dates both get the single timestamp taken at the start of
                // the method.
                clientPhyAddress.setAddEffDate(currentTimeStamp);
                clientPhyAddress.setAddExpDate(currentTimeStamp);
                clientAddressList.Add(clientPhyAddress);

                // The mailing address is built when any of AddrLine1, City, Jur, Zip, County or
                // Country is not blank. For example, only Country filled in still creates an "M"
                // entry; all six blank leaves the list with the physical address alone.
                if (!(!Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].AddrLine1) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].City) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].Jur) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].Zip) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].County)) || Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].Country))
                {
                    clientMailAddress = new EntComnDto.EntClientAddressDto();
                    clientMailAddress.addrType = "M";
                    clientMailAddress.setAddrlineOne(customerModel.Addressess[1].AddrLine1 == null ? string.Empty : customerModel.Addressess[1].AddrLine1.ToString());
                    clientMailAddress.setAddrlineTwo(customerModel.Addressess[1].AddrLine2 == null ? string.Empty : customerModel.Addressess[1].AddrLine2.ToString());
                    string jurMailAddress = customerModel.Addressess[1].Jur == null ? string.Empty : customerModel.Addressess[1].Jur;
                    // Both branches trim city, zip and county and copy AttnTo untrimmed. They
                    // differ only in the starting county code: the first takes the posted
                    // CountyCode, the second starts empty.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(jurMailAddress, Constants.UtilSettings.BaseJuris))
                    {
                        clientMailAddress.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
                        clientMailAddress.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
                        clientMailAddress.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
                        clientMailAddress.countyCd = customerModel.Addressess[1].CountyCode == null ? string.Empty : customerModel.Addressess[1].CountyCode.ToString().Trim();
                        clientMailAddress.AttnTo = customerModel.Addressess[1].AttnTo == null ? string.Empty : customerModel.Addressess[1].AttnTo;
                        if (customerModel.Addressess[1].County != null)
                        {
                            // When a county name is posted, the county lookup by name replaces the
                            // code with the FIPS county code, or with an empty string when no
                            // county matches.
                            EntComnDto.CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
                            if (cdCountyDto != null)
                                clientMailAddress.countyCd = cdCountyDto.FipsCntyCd.ToString();
                            else
                                clientMailAddress.countyCd = string.Empty;
                        }
                    }
                    else
                    {
                        clientMailAddress.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
                        clientMailAddress.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
                        clientMailAddress.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
                        clientMailAddress.countyCd = string.Empty;
                        clientMailAddress.AttnTo = customerModel.Addressess[1].AttnTo == null ? string.Empty : customerModel.Addressess[1].AttnTo;// for setting attention name
                        if (customerModel.Addressess[1].County != null)
                        {
                            EntComnDto.CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
                            if (cdCountyDto != null)
                                clientMailAddress.countyCd = cdCountyDto.FipsCntyCd.ToString();
                            else
                                clientMailAddress.countyCd = string.Empty;
                        }

                    }
                    // Juris is passed as posted, without the null-to-empty substitution used for
                    // the other fields.
                    clientMailAddress.setJuris(customerModel.Addressess[1].Jur);
                    clientMailAddress.setCountry(customerModel.Addressess[1].Country == null ? string.Empty : customerModel.Addressess[1].Country);
                    // Defaults to "V" when the form sent no mail-address validation result.
                    clientMailAddress.ValidAddressInd = (customerModel.HdnMailAddValidate == null) ? "V" : customerModel.HdnMailAddValidate;
                    clientMailAddress.setAddEffDate(currentTimeStamp);
                    clientMailAddress.setAddExpDate(currentTimeStamp);
                    clientAddressList.Add(clientMailAddress);
                }



            }
            else  // Carrier
            {
                // Carrier layout: same address fields as the service-provider branch, but the
                // physical county code is resolved through the county lookup, and missing
                // validation results default to "D".
                clientPhyAddress.addrType = "P";
                clientPhyAddress.setAddrlineOne(customerModel.Addressess[0].AddrLine1 == null ? string.Empty : customerModel.Addressess[0].AddrLine1.ToString());
                clientPhyAddress.setAddrlineTwo(customerModel.Addressess[0].AddrLine2 == null ? string.Empty : customerModel.Addressess[0].AddrLine2.ToString());

                string jurPhyAddress = customerModel.Addressess[0].Jur == null ? string.Empty : customerModel.Addressess[0].Jur;
                clientPhyAddress.setJuris(jurPhyAddress);
                // In the first branch the posted CountyCode is used unless a county name is
                // posted; in that case the lookup result, or an empty string when nothing matches,
                // replaces it. The second branch starts from an empty code and then does the same
                // lookup.
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(jurPhyAddress, Constants.UtilSettings.BaseJuris))
                {
                    clientPhyAddress.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
                    clientPhyAddress.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
                    clientPhyAddress.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
                    clientPhyAddress.countyCd = (customerModel.Addressess[0].CountyCode == null) ? string.Empty : customerModel.Addressess[0].CountyCode.ToString().Trim();
                    if (customerModel.Addressess[0].County != null)
                    {
                        EntComnDto.CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[0].County);
                        if (cdCountyDto != null)
                            clientPhyAddress.countyCd = cdCountyDto.FipsCntyCd.ToString();
                        else
                        {
                            clientPhyAddress.countyCd = string.Empty;
                        }
                    }
                }
                else
                {
                    clientPhyAddress.setCity(customerModel.Addressess[0].City == null ? string.Empty : customerModel.Addressess[0].City.ToString().Trim());
                    clientPhyAddress.setZip(customerModel.Addressess[0].Zip == null ? string.Empty : customerModel.Addressess[0].Zip.ToString().Trim());
                    clientPhyAddress.setCounty(customerModel.Addressess[0].County == null ? string.Empty : customerModel.Addressess[0].County.ToString().Trim());
                    clientPhyAddress.countyCd = string.Empty;
                    if (customerModel.Addressess[0].County != null)
                    {
                        EntComnDto.CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[0].County);
                        if (cdCountyDto != null)
                            clientPhyAddress.countyCd = cdCountyDto.FipsCntyCd.ToString();
                        else
                            clientPhyAddress.countyCd = string.Empty;
                    }
                }
                clientPhyAddress.setCountry(customerModel.Addressess[0].Country == null ? string.Empty : customerModel.Addressess[0].Country);
                // "D" is used only when the form sent no physical-address validation result.
                clientPhyAddress.ValidAddressInd = (customerModel.HdnPhyAddValidate == null) ? "D" : customerModel.HdnPhyAddValidate;
                if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && Utility.Standard.Util.StringUtil.equalsIgnoreCase(clientPhyAddress.addrlineOne, "**NO PHYSICAL ADDRESS**"))
                {
                    clientPhyAddress.ValidAddressInd = "N";
                }
                clientPhyAddress.setAddEffDate(currentTimeStamp);
                clientPhyAddress.setAddExpDate(currentTimeStamp);
                clientAddressList.Add(clientPhyAddress);

                // Same any-field-filled test as the service-provider branch, so the carrier's
                // mailing address is optional under the same rule.
                if (!(!Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].AddrLine1) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].City) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].Jur) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].Zip) && !Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].County)) || Utility.Standard.Util.StringUtil.isNotBlank(customerModel.Addressess[1].Country))
                {
                    clientMailAddress = new EntComnDto.EntClientAddressDto();
                    clientMailAddress.addrType = "M";
                    clientMailAddress.setAddrlineOne(customerModel.Addressess[1].AddrLine1 == null ? string.Empty : customerModel.Addressess[1].AddrLine1.ToString());
                    clientMailAddress.setAddrlineTwo(customerModel.Addressess[1].AddrLine2 == null ? string.Empty : customerModel.Addressess[1].AddrLine2.ToString());
                    string jurMailAddress = customerModel.Addressess[1].Jur == null ? string.Empty : customerModel.Addressess[1].Jur;
                    // Here AttnTo is trimmed, unlike the service-provider branch.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(jurMailAddress, Constants.UtilSettings.BaseJuris))
                    {
                        clientMailAddress.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
                        clientMailAddress.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
                        clientMailAddress.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
                        clientMailAddress.countyCd = (customerModel.Addressess[1].CountyCode == null) ? string.Empty : customerModel.Addressess[1].CountyCode.ToString().Trim();
                        clientMailAddress.AttnTo = (customerModel.Addressess[1].AttnTo == null) ? string.Empty : customerModel.Addressess[1].AttnTo.ToString().Trim();
                        if (customerModel.Addressess[1].County != null)
                        {
                            // In this branch an unmatched county name leaves the posted CountyCode
                            // in place instead of clearing it.
                            EntComnDto.CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
                            if (cdCountyDto != null)
                                clientMailAddress.countyCd = cdCountyDto.FipsCntyCd.ToString();
                        }
                    }
                    else
                    {
                        clientMailAddress.setCity(customerModel.Addressess[1].City == null ? string.Empty : customerModel.Addressess[1].City.ToString().Trim());
                        clientMailAddress.setZip(customerModel.Addressess[1].Zip == null ? string.Empty : customerModel.Addressess[1].Zip.ToString().Trim());
                        clientMailAddress.county = customerModel.Addressess[1].County == null ? string.Empty : customerModel.Addressess[1].County.ToString().Trim();
                        clientMailAddress.countyCd = string.Empty;
                        clientMailAddress.AttnTo = (customerModel.Addressess[1].AttnTo == null) ? string.Empty : customerModel.Addressess[1].AttnTo.ToString().Trim();
                        if (customerModel.Addressess[1].County != null)
                        {
                            EntComnDto.CdCountyDto cdCountyDto = _cdCountyQueryService.getCdCountyDtoByName(customerModel.Addressess[1].County);
                            if (cdCountyDto != null)
                                clientMailAddress.countyCd = cdCountyDto.FipsCntyCd.ToString();
                            else
                                clientMailAddress.countyCd = string.Empty;
                        }
                    }
                    // Juris is passed as posted; a null Jur is not replaced by an empty string
                    // here.
                    clientMailAddress.setJuris(customerModel.Addressess[1].Jur);
                    clientMailAddress.setCountry(customerModel.Addressess[1].Country == null ? string.Empty : customerModel.Addressess[1].Country);
                    clientMailAddress.ValidAddressInd = (customerModel.HdnMailAddValidate == null) ? "D" : customerModel.HdnMailAddValidate;
                    clientMailAddress.setAddEffDate(currentTimeStamp);
                    clientMailAddress.setAddExpDate(currentTimeStamp);
                    clientAddressList.Add(clientMailAddress);
                }

            }
            // The list holds the physical address, followed by the mailing address when one was
            // built, so it always has one or two entries in that order.
            MainClient.setAddress(clientAddressList);

            //documents
            if (webContext.DocumentNameArray.Count > 0)
            {
                showDocument(customerModel);
            }
            logger.debug("Exiting CustomerController.FillFromMainPnl()");
            return MainClient;
        }


        private static string CollectedPORDocument(CustomerDetailsVM customerModel)
        {
            string cmbDocCollected = string.Empty;
            return cmbDocCollected;
        }



        /// <summary>
        /// Sends one document index update for each entry whose DocumentRefNo converts to a number
        /// greater than 0; other entries are passed over. Each call gets its own token. Every
        /// non-empty reply is added to EntErrors, and the loop carries on with the next document,
        /// so one failure does not stop the rest. Nothing is returned.
        /// </summary>
        private void UpdateDMS(
           Utility.Core.Util.WebSessionContext webContext,
           EntComnDto.EntClientDto MainClient,
           List<DocumentsVo> allDocumetVos,
           AppErrors EntErrors)
        {
            string msgDMS = null;


            foreach (DocumentsVo documentsVo in allDocumetVos)
            {
                if (Utility.Standard.Util.StringUtil.ConvertToInt(documentsVo.DocumentRefNo) > 0)
                {
                    string tokenId = _ServiceUtil.getTokenId();
                    // paramNames and paramVals are matched by position, so the two arrays must
                    // keep the same length and order. Each holds ten items, with "can" taking the
                    // session AccountNumber and "name" taking the business name.
                    string[] paramNames = new string[] {
                                     "packageType", "can", "suppAmendNo", "fleet", "supFuel", "tin", "usdot", "name", "returnExpYear", "documentSelectType"};

                    // The business name is cut to its first 30 characters; for example, a
                    // 42-character name sends only its first 30. BussName must not be null, or the
                    // Length check throws.
                    string[] paramVals = new string[] { "IRP", webContext.AccountNumber.ToString(), "0", "0", "NCS",
                        MainClient.tin.ToString(),
                       MainClient.usdotNo.ToString(),
                       MainClient.bussClient.BussName.Length > 30 ? MainClient.bussClient.BussName.Substring(0,30) : MainClient.bussClient.BussName,
                                    "0", documentsVo.DocumentCode};


                    // The user id and password go through getWelvidexEncrypted, and the location id
                    // is Base64-encoded, before being passed to the service.
                    msgDMS = _iDocumentIndexUpdateCommandService.generateUpdateDocumentIndex(
                        Utility.Standard.Util.StringUtil.ConvertToInt(documentsVo.DocumentRefNo), Constants.UtilSettings.BaseJuris,
                        paramNames, paramVals, _ServiceUtil.getWelvidexEncrypted(webContext.UserId),
                        _ServiceUtil.getWelvidexEncrypted(webContext.UserPass),
                        new Utility.Standard.Util.Base64Encoder().getEncoded(webContext.LocId.ToString()),
                        tokenId, webContext.UserLanguagePref
                        );


                    // An empty reply means no error is recorded. Any other reply is added as an
                    // application error prefixed with "Message from DMS : ".
                    if (!Utility.Standard.Util.StringUtil.isEmpty(msgDMS))
                    {
                        EntErrors.addAppError("Message from DMS : " + msgDMS);

                    }

                }

            }
        }


    }
}
