/*
 * Records one cart payment across the payment, escrow, invoice, payment-plan, web-payment, refund
 * and fee-distribution tables, all inside one TransactionScope. The financial payment row is
 * reused or inserted first, and its FinTransId is then stamped on every row written later.
 * Customer credit escrows move in two passes: reserved rows go from available to pending, then
 * pending rows are consumed and rewritten with their new balances. The scope is completed only if
 * card logging did not fail and either an IRP post-payment result or a non-IRP invoice set one of
 * the two print flags; otherwise enlisted writes roll back when the scope is disposed. After the
 * scope closes, activity is logged, credentials are generated and their messages are merged into
 * the returned AppErrors.
 */
using EntServiceLayer.Standard.Service.ICommand;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.OO;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Dto.UIC;
using static Utility.Standard.Util.StringUtil;

namespace EntServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class PaymentCommandService : IPaymentCommandService
    {
        /// <summary>
        /// Returns the collected AppErrors. Any exception is logged and rethrown wrapped with the
        /// method name, and because a throw skips Complete, writes enlisted in the scope roll back.
        /// Several arguments are changed in place: mvFinPayDto gets FinTransId and EscrowNbr,
        /// srvcTransFeeDistList is sorted and its rows are summed into, escrowDto rows are stamped,
        /// and context receives invoice numbers, transaction ids, session numbers and report state.
        /// Steps that read invoiceList[0], suppDto[0] or refundTransDto need those to exist and be
        /// non-null when their branch runs.
        /// </summary>
        public AppErrors insertUpdatePaymentTables(MvFinPayDto mvFinPayDto, List<MvFinPayMethodDto> mvFinPayMethodDtos, MvFinPayMethodDto payMethodDtoForEscrow, List<MvCustCrEscrowDto> escrowDto, MvCustEscrLckDto releaseLockDto,
         MvCartDto cartDto, int lockedEscrowNo, decimal totAmtDue, SessionContext context, List<MvTransFeeDistDto> srvcTransFeeDistList,
         List<EntInvoiceDto> invoiceList, List<MvInvAdjDto> mvInvAdjDtos, Dictionary<string, decimal> escrowMap, decimal totolAmtDueUs,
         McsRefundTransDto refundTransDto, List<MvCustCrEscrowDto> prepaidEscreowDtos, AppErrors appErrorsForTitle,
         List<Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>>> updatePaymentPlanwithCredits,
         bool isCreditCartPayment = false, List<LcsCreditCardDto> lcsCreditCardDto = null, bool isICCBatchProcess = false)
        {
            logger.info("Entering into PaymentCommandService.insertUpdatePaymentTables");

            // Result object. Messages from the O/O prepaid email, card logging, denial updates and
            // credential generation are merged into it, so a normal return can still carry errors.
            AppErrors appErrors = new AppErrors();
            // Shared across the escrow lookups below. Each
            // getMaxAvailableProcessedCustCrEscrowDtoList call overwrites it, so it always holds
            // the result of the most recent query.
            List<MvCustCrEscrowDto> custCrEscrowDtoList = null;
            // Set in the save stage from the IRP denial-update result. Together with
            // isFTAXLicensePrintRequired it decides whether the scope is completed and which
            // post-scope credential steps run.
            bool IsERDPrintRequest = false;
            // Becomes true for any non-IRP invoice in the save stage and is never reset. One such
            // invoice is therefore enough to let the scope complete.
            bool isFTAXLicensePrintRequired = false;
            // The timeout uses the TimeSpan(hours, minutes, seconds) constructor, so a
            // TransactionTimeout setting of 5 gives 00:05:00. Past that limit the scope aborts and
            // the enlisted writes are lost.
            TransactionOptions trxOptions = new TransactionOptions
            {
                IsolationLevel = IsolationLevel.ReadCommitted,
                Timeout = new TimeSpan(0, Constants.UtilSettings.TransactionTimeout, 0)
            };
            // Remember the last web payment row marked paid. The IRP denial-update failure path
            // quotes them in its ENTPAY75 message, and they stay 0 and empty when no row was
            // marked.
            int webPayUid = 0;
            string auth = "";
            // Everything from here to the catch runs under the wrapper below. The whole
            // transaction and the post-scope credential work share one failure path.
            try
            {
                // Required joins an ambient transaction if the caller has one, or starts a new
                // one. Nothing inside commits until Complete is called and the using block ends.
                using (TransactionScope transactionScope = new TransactionScope(TransactionScopeOption.Required, trxOptions))
                {
                    // Rebinds the parameter to a filtered copy. Every later loop in this method
                    // sees only non-zero methods, but the caller's list still holds its zero rows.
                    mvFinPayMethodDtos = mvFinPayMethodDtos.Where(a => a.PayAmt != decimal.Zero).ToList();
                    // Positive methods whose type starts with "UI", excluding rows whose reference
                    // is "Over Payment" in any case. These decide the use-credit and card flags
                    // that control invoice rounding below.
                    List<MvFinPayMethodDto> ccMercPayDtos = mvFinPayMethodDtos.Where(a => a.PayType.StartsWith("UI") && !StringUtil.equalsIgnoreCase(a.PayRefNbr, "Over Payment") && a.PayAmt > decimal.Zero).ToList();
                    MvFinPayMethodDto payMethodDtoForUseCredit = null;
                    bool isCreditCard = false;

                    // A "UICSH" method becomes payMethodDtoForUseCredit, and the last one wins if
                    // there are several. Any other UI method sets isCreditCard. Example: UICSH
                    // plus UICRD gives both a use-credit method and isCreditCard true, which turns
                    // rounding off.
                    for (int i = 0; i < ccMercPayDtos.Count; i++)
                    {
                        if (ccMercPayDtos[i].PayType == "UICSH")
                        {
                            payMethodDtoForUseCredit = ccMercPayDtos[i];

                        }
                        else
                        {
                            isCreditCard = true;
                        }
                    }

                    // Captured once so the escrow rows and the final invoice update written in
                    // this call share the same create and update timestamp.
                    DateTime currentDt = DateTime.Now;
                    // Cleared so that only a use-credit escrow in the loop below can set the
                    // payment's escrow number for this call.
                    mvFinPayDto.EscrowNbr = null;
                    bool isMvFinPayDtoFound = false;

                    // Looks up the payment by PayRefId so a retry with the same reference reuses
                    // the existing row instead of inserting a second one.
                    MvFinPayDto mvFinPayDtoForUpdate = _mvFinPayDao.getMvFinPayDtoByPayRefId(mvFinPayDto.PayRefId);

                    // isMvFinPayDtoFound ends up true when a new row is inserted here, and false
                    // when a row already existed.
                    if (mvFinPayDtoForUpdate == null)
                    {
                        _mvFinPayDao.insertMvFinPayDto(mvFinPayDto);
                        isMvFinPayDtoFound = true;
                    }


                    // Reached when a row already existed. Its FinTransId is copied onto
                    // mvFinPayDto, so every method, escrow, fee and plan row written later links
                    // to that existing financial transaction.
                    if (!(isMvFinPayDtoFound))
                    {
                        mvFinPayDto.FinTransId = mvFinPayDtoForUpdate.FinTransId;
                    }

                    // Updating UseCredit PayType with FinTransId
                    foreach (MvCustCrEscrowDto mvCustCrEscrowDto in escrowDto)
                    {
                        // new decimal(0,0,0,false,1) is zero with one decimal place, and decimal
                        // equality compares value. The test therefore fails only when both
                        // totAmtDue and totolAmtDueUs are zero, and in that case the escrow keeps
                        // the FinTransId it came with.
                        if (!(totAmtDue.Equals(new decimal(0, 0, 0, false, 1)) && totolAmtDueUs.Equals(new decimal(0, 0, 0, false, 1))))
                        {
                            mvCustCrEscrowDto.FinTransId = mvFinPayDto.FinTransId;
                        }

                        // For an escrow with RefundInd "U", its number is written onto the payment
                        // row at once. If several escrows qualify, each one triggers an update and
                        // the last one's number stays.
                        if (StringUtil.equalsIgnoreCase(mvCustCrEscrowDto.RefundInd, "U"))
                        {
                            mvFinPayDto.EscrowNbr = mvCustCrEscrowDto.EscrowNbr;
                            // Updating mvFinPayDto for UseCredit with Latest escrowNbr
                            _mvFinPayDao.updateMvFinPayDto(mvFinPayDto);
                        }
                    }

                    // Program areas and session numbers gathered from the invoices. They later
                    // filter the escrow lookups and select the session fee-distribution rows.
                    List<string> programnAreaList = new List<string>();
                    List<int> sessionNbrList = new List<int>();
                    string progAreaList = "";
                    string[] progArea = progAreaList.Split(',');

                    for (int i = 0; i < progArea.Length; i++)
                    {
                        programnAreaList.Add(progArea[i]);
                    }

                    // Invoice numbers are appended to context.InvoiceNbrs, which is created on
                    // first use and feeds the supplement lookup for payment plans. Program areas
                    // are de-duplicated, but session numbers are added once per invoice, even when
                    // repeated.
                    foreach (EntInvoiceDto entInvoiceDto in invoiceList)
                    {
                        if (context.InvoiceNbrs == null)
                        {
                            context.InvoiceNbrs = new List<int>();
                        }
                        context.InvoiceNbrs.Add(entInvoiceDto.InvoiceNo);
                        if (!(programnAreaList.Contains(entInvoiceDto.getProgramArea())))
                        {
                            programnAreaList.Add(entInvoiceDto.getProgramArea());
                        }
                        sessionNbrList.Add(entInvoiceDto.SessionNbr);
                    }

                    // Reused as a one-element pay-type filter. It is cleared and refilled before
                    // each escrow query, so the queries never see a stale type.
                    List<string> payTypes = new List<string>();
                    foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayMethodDtos)
                    {
                        // Credit-type methods must be backed by customer escrow. This first pass
                        // reserves the matching available escrow rows before anything is consumed.
                        if (StringUtil.equalsIgnoreCaseOr(mvFinPayMethodDto.PayType, "CIISC", "CIOSC", "UIISC", "UIOSC", "CIIPR", "UIIPR", "UIOPR", "CIOPR"))
                        {
                            // Rows whose reference equals the lblNegDue resource text are skipped
                            // and reserve no escrow.
                            if (mvFinPayMethodDto.PayRefNbr != Utility.Standard.Resources.AppResources.lblNegDue)
                            {
                                payTypes.Clear();
                                payTypes.Add(mvFinPayMethodDto.PayType);
                                // Asks for available escrow rows of this single pay type for the
                                // payer, limited to the collected program areas and sessions.
                                custCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan, programnAreaList, sessionNbrList, payTypes, Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE, true, true);
                                // When no escrow is found, a positive amount throws and rolls the
                                // scope back, while a negative amount is let through without any
                                // reservation.
                                if (custCrEscrowDtoList == null || custCrEscrowDtoList.Count == 0)
                                {
                                    if (mvFinPayMethodDto.PayAmt > decimal.Zero)
                                    {
                                        throw new Exception("NoEscroRecordFound Exception ...");
                                    }
                                }
                                else
                                {
                                    // Every returned row is set to PENDING and updated with the
                                    // method's full amount. The consume pass further down looks
                                    // only for PENDING rows of the same type.
                                    foreach (MvCustCrEscrowDto mvCustCrEscrowDto in custCrEscrowDtoList)
                                    {
                                        mvCustCrEscrowDto.EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.PENDING;
                                        decimal crAmtVal = mvFinPayMethodDto.PayAmt;
                                        // Converts the amount to text and back through
                                        // StringUtil.ConvertToDecimal before passing it to the
                                        // update.
                                        decimal amt = StringUtil.ConvertToDecimal(crAmtVal.ToString());
                                        int result = _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(mvCustCrEscrowDto, amt);
                                        // An update that affects no row throws, which stops the
                                        // payment and rolls back everything written so far.
                                        if (result == 0)
                                        {
                                            throw new Exception("Exception ...");
                                        }
                                    }
                                }
                            }
                        }
                    }

                    #region "Update PP Plan"
                    // Supplements for all invoice numbers now in context. Index 0 of this list is
                    // read for every payment plan that is found, so at least one supplement must
                    // exist whenever a plan matches.
                    List<SupplementDto> suppDto = _irpQueryService.getSupplementByInvoiceNbrs(context.InvoiceNbrs);
                    List<Tuple<int, short, short, short, short, short>> paidPlans = new List<Tuple<int, short, short, short, short, short>>();

                    // Each tuple names a payment plan by Items 1 to 6, carries a credit amount in
                    // Item7, and holds in Rest.Item2 the supplement number used for the final
                    // vehicle list.
                    if (updatePaymentPlanwithCredits != null)
                        foreach (Tuple<int, short, short, short, short, short, decimal, Tuple<int, int>> pu in updatePaymentPlanwithCredits)
                        {
                            // The plan lookup takes the tuple items in the order 1, 3, 4, 2, 6, 5,
                            // which differs from the 1 to 5 order used for the vehicle queries
                            // just below.
                            var paymentPlan = _McsPaymentPlanDao.getMcsPaymentPlanDto(pu.Item1, pu.Item3, pu.Item4, pu.Item2, pu.Item6, pu.Item5);
                            if (paymentPlan != null)
                            {
                                // Counts the vehicles that keep this plan open. The plan is marked
                                // paid only when the count stays at zero after the vehicle loop.
                                var paidAmnt = 0;
                                // Vehicles of the plan's supplement, vehicles of the first context
                                // supplement, and vehicles of the supplement named by Rest.Item2.
                                // The loop compares these three lists.
                                var veh_list = _irpQueryService.fetchVehicleSuppDetails(pu.Item1, pu.Item2, pu.Item3, pu.Item4, pu.Item5);
                                var penalty_veh_list = _irpQueryService.fetchVehicleSuppDetails(suppDto[0].AccountNbr, suppDto[0].FltNbr, suppDto[0].FltExpCcYy, suppDto[0].FltExpMm, suppDto[0].SuppNbr);
                                var finalassVehLst = _irpQueryService.fetchVehicleSuppDetails(pu.Item1, pu.Item2, pu.Item3, pu.Item4, Convert.ToInt16(pu.Rest.Item2));
                                // The first invoice is re-read from the database, and its session
                                // selects the service transaction id that both audit rows for this
                                // plan are logged under.
                                var entInvoiceDto = _EntInvoiceDao.fetchInvDtls(invoiceList[0].InvoiceNo, "");

                                var moPayID = _ServiceTransDao.getMaxServiceTransId(entInvoiceDto.SessionNbr);
                                context.setTransectionId(moPayID);
                                foreach (VehicleSupplementDto vehSupDto in veh_list)
                                {


                                    var cmvVehRecord = _irpQueryService.getFleetVehicleDto(vehSupDto.AccountNo, vehSupDto.FleetNo, vehSupDto.FltExpYr, vehSupDto.FltExpM, vehSupDto.VehID);
                                    // The vehicle with the same VehID from the Rest.Item2
                                    // supplement list, or null if that list has no match.
                                    var penaltyveh = finalassVehLst.Any(a => a.VehID == vehSupDto.VehID) ? finalassVehLst.Where(a => a.VehID == vehSupDto.VehID).First() : null;
                                    var registrant = _irpQueryService.fetchRegistrantDetails(vehSupDto.RegId);
                                    var fleetDto = _irpQueryService.getFleet(vehSupDto.AccountNo, vehSupDto.FleetNo, vehSupDto.getFltExpCcYy(), vehSupDto.getFltExpMm());
                                    // Weight passes by default. Only an intrastate fleet whose
                                    // registrant gross weight is below MinimumWeightForInstallment
                                    // fails, and a failing vehicle is never counted under DEV.
                                    bool isWghtMoreThanThreshold = true;

                                    if (StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                                    {
                                        if (registrant.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                            isWghtMoreThanThreshold = false;
                                    }


                                    // For DEV, a vehicle keeps the plan open when it passes the
                                    // weight test and either its fleet record is active ("A") or
                                    // its matching vehicle has BaseJurCreditWaiveF "Y".
                                    if (StringUtil.equalsIgnoreCase(suppDto[0].SuppTypeInd, "DEV"))
                                    {
                                        if (((cmvVehRecord != null && cmvVehRecord.VehStsInd == "A") && isWghtMoreThanThreshold) || ((penaltyveh != null && StringUtil.equalsIgnoreCase(penaltyveh.BaseJurCreditWaiveF, "Y")) && isWghtMoreThanThreshold))
                                        {
                                            paidAmnt++;
                                        }
                                    }
                                    else if (StringUtil.equalsIgnoreCase(suppDto[0].SuppTypeInd, "EOU"))
                                    {
                                        if (veh_list.Count != penalty_veh_list.Count)
                                        {
                                            paidAmnt++;
                                        }
                                    }
                                }
                                // Tuple equality is structural, so Contains detects a plan key
                                // that was already added earlier.
                                if (!paidPlans.Contains(new Tuple<int, short, short, short, short, short>(pu.Item1, pu.Item2, pu.Item3, pu.Item4, pu.Item5, pu.Item6)) && paidAmnt == 0)
                                    paidPlans.Add(new Tuple<int, short, short, short, short, short>(pu.Item1, pu.Item2, pu.Item3, pu.Item4, pu.Item5, pu.Item6));

                                // Insert log 
                                _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, paymentPlan.getString());

                                // Marks the plan paid: it is linked to this financial transaction,
                                // the first invoice and its session, gets status "P" and is
                                // stamped with the current service transaction id.
                                if (paidAmnt == 0)
                                {
                                    paymentPlan.FinancialTrans = mvFinPayDto.FinTransId;
                                    paymentPlan.InvoiceNbr = invoiceList[0].InvoiceNo;
                                    paymentPlan.SessionNbr = entInvoiceDto.SessionNbr;
                                    paymentPlan.PayPlanStatus = "P";
                                    paymentPlan.SrvcTransId = context.TransectionId;
                                    paymentPlan.PayDate = DateTime.Now;
                                }
                                // Credit is added whether or not the plan was marked paid, rounded
                                // to two places away from zero. Example: 12.345 adds 12.35 and
                                // 12.344 adds 12.34.
                                paymentPlan.CreditM += Math.Round(pu.Item7, 2, MidpointRounding.AwayFromZero);
                                paymentPlan.LastUpdTs = DateTime.Now;
                                paymentPlan.LastUpdUserid = context.UserId;
                                paymentPlan.OfficeId = context.OfficeId;
                                // Update Query then close tran
                                _McsPaymentPlanDao.updateMcsPaymentPlanDto(paymentPlan);
                                _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, paymentPlan.getString());
                            }
                        }
                    #endregion

                    // Existing web payments for this reference, read before any method is
                    // inserted. They are used to align each card method's type with the type
                    // already recorded online.
                    var existingWebPayDtos = _MvWebPayDao.getWebPaymentByPayRefNbr(mvFinPayDto.PayRefId);
                    foreach (MvFinPayMethodDto payMethodDto in mvFinPayMethodDtos)
                    {
                        if (payMethodDto.PayAmt != decimal.Zero)
                        {
                            // Each non-zero method is inserted with this FinTransId. Before that,
                            // a card or debit method may be retyped to match an existing web
                            // payment.
                            if (StringUtil.equalsIgnoreCaseOr(payMethodDto.PayType, "CICRD", "CIDEC", "UICRD", "UIDEC"))
                            {
                                // Matches on the first two letters and on the four card and debit
                                // types. Example: a method typed UICRD with a web row typed UIDEC
                                // is stored as UIDEC, while a CI web row is ignored for it.
                                var mvWbPayDto = existingWebPayDtos.Where(a => StringUtil.isNotBlank(a.PayType) && a.PayType.StartsWith(payMethodDto.PayType.Substring(0, 2)) && StringUtil.equalsIgnoreCaseOr(a.PayType, "CICRD", "CIDEC", "UICRD", "UIDEC")).FirstOrDefault();
                                if (mvWbPayDto != null)
                                {
                                    payMethodDto.PayType = mvWbPayDto.PayType;
                                }
                            }

                            // added for multiple invoices payment
                            payMethodDto.FinTransId = mvFinPayDto.FinTransId;
                            _mvFinPayMethodDao.insertMvFinPayMethodDto(payMethodDto);
                        }
                    }

                    // Updating FinTransId in mvInvPayDto
                    if (mvFinPayDto != null)
                    {
                        // Every invoice-payment row for this reference is cloned, linked to the
                        // financial transaction, stamped with the payer's update user, set to
                        // status "P" and written back.
                        List<MvInvPayDto> lstMvInvPayDto = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvFinPayDto.PayRefId);

                        foreach (MvInvPayDto mvInvPayDto in lstMvInvPayDto)
                        {
                            MvInvPayDto mvInvPayDtoForUpdate = (MvInvPayDto)Constants.AppUtil.MakeClone(mvInvPayDto, typeof(MvInvPayDto));
                            mvInvPayDtoForUpdate.FinTransId = mvFinPayDto.FinTransId;
                            mvInvPayDtoForUpdate.LastUpdUserid = mvFinPayDto.LastUpdUserid;
                            mvInvPayDtoForUpdate.LastUpdTs = DateTime.Now;
                            mvInvPayDtoForUpdate.InvPayStat = "P";

                            _MvInvPayDao.updateMvInvPayDto(mvInvPayDtoForUpdate);
                        }
                    }
                    // Holds the rounding adjustment of the last invoice that was rounded, or 0 if
                    // none was. The RUS fee rows below are set to this value.
                    decimal adjAmt = 0;
                    // Updating invoice table
                    foreach (EntInvoiceDto invDto in invoiceList)
                    {
                        invDto.LastUpdUserId = mvFinPayDto.LastUpdUserid;
                        invDto.LastUpdTs = DateTime.Now;

                        // The stored invoice is re-read and updated, so the stamps set on invDto
                        // just above change only the caller's object.
                        EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(invDto.InvoiceNo, "");
                        // The context transaction id is reset for each invoice from its session,
                        // so that invoice's before and after audit rows share one id.
                        var moPayID = _ServiceTransDao.getMaxServiceTransId(entInvoiceDto.SessionNbr);
                        context.setTransectionId(moPayID);


                        #region Round off for USD


                        _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", Utility.Standard.Util.Constants.ProgArea.PAY, entInvoiceDto.getString());
                        // Rounding applies when use-credit is present with no card, or when there
                        // is neither and the USD due lies strictly between 0.00 and 0.50. A card
                        // payment never rounds.
                        if ((payMethodDtoForUseCredit != null && !isCreditCard) || (payMethodDtoForUseCredit == null && !isCreditCard && entInvoiceDto.InvoiceAmtDueUsd < 0.50M && entInvoiceDto.InvoiceAmtDueUsd > 0.00M))
                        {
                            decimal adjAmt2 = 0;
                            decimal roundOfAmt = 0;

                            // Rounds to a whole amount, away from zero at .5. Example: 12.40
                            // becomes 12 with a difference of 0.40, and 12.60 becomes 13 with a
                            // difference of -0.40.
                            roundOfAmt = Math.Round(entInvoiceDto.InvoiceAmtDueUsd, MidpointRounding.AwayFromZero);
                            adjAmt2 = entInvoiceDto.InvoiceAmtDueUsd - roundOfAmt;

                            entInvoiceDto.InvoiceAmtDueUsd = roundOfAmt;

                            // For a positive amount the difference always lies from -0.50 up to
                            // below 0.50, so the else branch stores the negated difference.
                            // Example: 12.40 gives an adjustment of -0.40 and 0.30 gives -0.30.
                            if ((double)adjAmt2 >= 0.50D)
                            {
                                //Adding to AdjAmount
                                entInvoiceDto.InvoiceAdjAmtUsd = adjAmt2;
                                adjAmt = entInvoiceDto.InvoiceAdjAmtUsd;
                            }
                            else
                            {
                                entInvoiceDto.InvoiceAdjAmtUsd = (adjAmt2 * -1);
                                adjAmt = entInvoiceDto.InvoiceAdjAmtUsd;
                            }

                            entInvoiceDto.LastUpdUserId = mvFinPayDto.LastUpdUserid;
                            entInvoiceDto.LastUpdTs = DateTime.Now;

                        }
                        #endregion
                        // Every invoice is written and logged, including those that were not
                        // rounded. Those keep their re-read values plus any stamps above.
                        _EntInvoiceDao.updateEntInv(entInvoiceDto);
                        _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", Utility.Standard.Util.Constants.ProgArea.PAY, entInvoiceDto.getString());

                    }

                    // The session's existing fee-distribution rows are re-stamped with this
                    // payment's ids and inserted under the new FinTransId, unless a row with the
                    // same key already exists.
                    if (sessionNbrList.Count > 0)
                    {
                        // Updating MvTransFeeDist table
                        List<MvTransFeeDistDto> mvTransFeeDtoList = _mvTransFeeDistDao.getMvTransFeeDtobySessionIds(sessionNbrList);
                        for (int i = 0; i < mvTransFeeDtoList.Count; i++)
                        {
                            // Added Fee AmtDue & FTARC Fee srvc table
                            if (mvTransFeeDtoList[i].SrvcFeeType == "RUS")
                            {
                                // RUS rows take the rounding adjustment. The service transaction
                                // fee for RUS is fetched through the first RUS distribution row's
                                // SrvcTransId, so at least one such row must exist.
                                mvTransFeeDtoList[i].SrvcFeeAmt = adjAmt;

                                var mvTransFeeDtoListRUS = _mvTransFeeDistDao.getMvTransFeeDistDtobySessionIdsRUS(sessionNbrList);
                                var mvSrvcTransFeeDto = _MvSrvcTransFeeDao.getMvSrvcTransFeeDto("RUS", mvTransFeeDtoListRUS[0].SrvcTransId);
                                mvSrvcTransFeeDto.SrvcFeeAmt = adjAmt;
                                _MvSrvcTransFeeDao.updateMvSrvcTransFeeDto(mvSrvcTransFeeDto);
                            }
                            // end
                            mvTransFeeDtoList[i].CreateTs = DateTime.Now;
                            mvTransFeeDtoList[i].OfficeId = context.OfficeId;
                            mvTransFeeDtoList[i].WorkstationId = context.WorkstationId;
                            mvTransFeeDtoList[i].CreateUserid = context.UserId;
                            mvTransFeeDtoList[i].LastUpdTs = DateTime.Now;
                            mvTransFeeDtoList[i].LastUpdUserid = context.UserId;
                            mvTransFeeDtoList[i].FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDtoList[i].SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDtoList[i].SrvcTransId = mvFinPayDto.SrvcTransId;

                            // The key is FinTransId, GlCd and SrvcFeeType. An existing row is left
                            // as it is and only logged, so the first insert for a key wins.
                            MvTransFeeDistDto mvTransFeeDist = _mvTransFeeDistDao.getMvTransFeeDistDto(mvTransFeeDtoList[i].FinTransId, mvTransFeeDtoList[i].GlCd, mvTransFeeDtoList[i].SrvcFeeType);
                            if (mvTransFeeDist == null)
                            {
                                _mvTransFeeDistDao.insertMvTransFeeDistDto(mvTransFeeDtoList[i]);
                            }
                            else
                                logger.info("Details already present for : " + mvTransFeeDtoList[i].FinTransId + ", " + mvTransFeeDtoList[i].GlCd + ", " + mvTransFeeDtoList[i].SrvcFeeType);
                        }
                    }


                    // The cart is saved through the cart command service inside the same scope.
                    _CartCommandService.updateMvCartDto(cartDto);

                    List<MvTransFeeDistDto> payTransDto = new List<MvTransFeeDistDto>();
                    MvTransFeeDistDto mvTransPayFeeDistDto = null;
                    //to make Payment assigned in sequence
                    srvcTransFeeDistList.Sort((a, b) => string.Compare(a.SrvcFeeType, b.SrvcFeeType));
                    srvcTransFeeDistList.Sort((a, b) => string.Compare(a.GlCd, b.GlCd));
                    List<MvTransFeeDistDto> sortedSrvcTransFeeDistList = srvcTransFeeDistList;

                    // Rows with the same fee type and GL code, compared without case, are merged
                    // into the first one seen. Example: GL 100 of type X with 10 and then 5
                    // becomes one row of 15.
                    for (int i = 0; i < sortedSrvcTransFeeDistList.Count; i++)
                    {
                        mvTransPayFeeDistDto = sortedSrvcTransFeeDistList[i];
                        bool present = false;
                        foreach (MvTransFeeDistDto mvTransFeeDist in payTransDto)
                        {
                            if (StringUtil.equalsIgnoreCase(mvTransFeeDist.SrvcFeeType, mvTransPayFeeDistDto.SrvcFeeType) && StringUtil.equalsIgnoreCase(mvTransFeeDist.GlCd, mvTransPayFeeDistDto.GlCd))
                            {
                                mvTransFeeDist.SrvcFeeAmt += mvTransPayFeeDistDto.SrvcFeeAmt;
                                mvTransFeeDist.SrvcFeePaid += mvTransPayFeeDistDto.SrvcFeePaid;
                                present = true;
                                break;
                            }
                        }
                        if (!present)
                        {
                            // Only the first row of each group is kept and stamped with
                            // FinTransId. These are the caller's objects, so the summed amounts
                            // are visible to the caller too.
                            mvTransPayFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            payTransDto.Add(mvTransPayFeeDistDto);
                        }
                    }

                    // Merged rows use the same insert-if-absent rule as above, so a key already
                    // written for the session rows is skipped.
                    foreach (MvTransFeeDistDto mvTransPayFeeDistDto1 in payTransDto)
                    {
                        var mvTransFeeDist = _mvTransFeeDistDao.getMvTransFeeDistDto(mvTransPayFeeDistDto1.FinTransId, mvTransPayFeeDistDto1.GlCd, mvTransPayFeeDistDto1.SrvcFeeType);
                        if (mvTransFeeDist == null)
                        {
                            _mvTransFeeDistDao.insertMvTransFeeDistDto(mvTransPayFeeDistDto1);
                        }
                        else
                            logger.info("Details already present for : " + mvTransPayFeeDistDto1.FinTransId + ", " + mvTransPayFeeDistDto1.GlCd + ", " + mvTransPayFeeDistDto1.SrvcFeeType);
                    }

                    #region "Call Web Payment."
                    // Snapshot taken before any manual insert. A row created just below is
                    // therefore not part of the update loop that follows.
                    List<MvWebPayDto> mvWebPayDtoList = _MvWebPayDao.getWebPaymentByPayRefNbr(mvFinPayDto.PayRefId);
                    // The first card or ECH method, if any. It drives both the manual web payment
                    // and the manual completion branch.
                    var secondData = mvFinPayMethodDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.PayType, "UICRD", "UIECH", "CICRD", "CIECH", "CIDEC")).FirstOrDefault();
                    // A manual web payment is created only when none exists for this reference, a
                    // card or ECH method is present and AllowCardPaymentManually is "Y".
                    if (mvWebPayDtoList.Count == 0 && secondData != null && StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowCardPaymentManually, "Y"))
                    {
                        string carrierName = string.Empty;
                        // The carrier name is the business name if it has text, otherwise the
                        // composed individual name. It stays empty when no client record is found.
                        var entDto = _entClientQueryService.getEntDetalsByCAN(Convert.ToInt32(cartDto.PayerCan));
                        if (entDto != null)
                        {
                            if (StringUtil.isNotBlank(entDto.bussClient.BussName))
                                carrierName = entDto.bussClient.BussName;
                            else
                                carrierName = Constants.AppUtil.getIndividualCustomerName(entDto.bussClient.FirstName, entDto.bussClient.MiddleName, entDto.bussClient.LastName, entDto.bussClient.NameSuffix);
                        }
                        // Manual Payment 
                        MvWebPayDto newMvWebPayDto = new MvWebPayDto
                        {
                            Auth = string.Empty,
                            PayAmt = secondData.PayAmt,
                            PayType = secondData.PayType,
                            PayStatInd = "W",
                            WorkstationId = string.Empty,
                            CcMaskNbr = string.Empty,
                            PayRefId = mvFinPayDto.PayRefId,
                            BusinessCode = string.Empty,
                            ProductName = Constants.UtilSettings.LNPSProductName,
                            PostBackCode = Constants.UtilSettings.LNPSPostBack,
                            CarrierName = carrierName,
                            InterfaceType = "LNPS",
                        };

                        // The parent row is inserted first. Its returned uid then links the child
                        // rows built from all the non-zero methods.
                        int mvwebPayUid = insertMvWebPay(newMvWebPayDto, context);

                        insertMvWebPayChild(mvFinPayMethodDtos, mvwebPayUid, context);
                    }
                    // End
                    for (int i = 0; i < mvWebPayDtoList.Count; i++)
                    {
                        var data = lcsCreditCardDto != null && lcsCreditCardDto.Any(x => ((StringUtil.equalsIgnoreCaseOr(x.ProgramCode, "0303", "0308")) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayType, "CICRD", "CIDEC"))
                                        || ((StringUtil.equalsIgnoreCase(x.ProgramCode, "0309")) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayType, "UICRD", "UIDEC")));
                        if (!(data))
                            continue;
                        // A row in status "B" or "V" that has an auth is marked paid ("P"), linked
                        // to the financial transaction, and has its child rows updated.
                        if ((mvWebPayDtoList[i] != null) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayStatInd, "B", "V") && StringUtil.isNotEmpty(mvWebPayDtoList[i].Auth))
                        {
                            mvWebPayDtoList[i].FinTransId = mvFinPayDto.FinTransId;
                            mvWebPayDtoList[i].PayStatInd = "P";
                            mvWebPayDtoList[i].PayRefId = mvFinPayDto.PayRefId;
                            mvWebPayDtoList[i].LastUpdTs = DateTime.Now;
                            mvWebPayDtoList[i].LastUpdUserid = context.UserId;
                            _MvWebPayDao.updateMvWebPayDto(mvWebPayDtoList[i]);
                            webPayUid = mvWebPayDtoList[i].WebPayUid;
                            // Only the last paid row's uid and auth are kept for later error
                            // messages.
                            auth = mvWebPayDtoList[i].Auth;
                            var mvWebpayDtoList = new List<MvWebPayChildDto>();
                            mvWebpayDtoList = _paymentQueryService.getMvWebPayChildDto(mvWebPayDtoList[i].WebPayUid);
                            if (mvWebpayDtoList != null && mvWebpayDtoList.Count > 0)
                            {
                                updateMvWebPayChild(mvWebpayDtoList, mvWebPayDtoList[i]);
                            }
                        }
                        else if ((mvWebPayDtoList[i] != null) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[i].PayStatInd, "W", "D") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.AllowCardPaymentManually, "Y") && secondData != null)
                        {

                            mvWebPayDtoList[i].Auth = secondData.PayRefNbr;
                            mvWebPayDtoList[i].ReceiveTs = DateTime.Today;
                            mvWebPayDtoList[i].TotPayAmt = secondData.PayAmt;
                            mvWebPayDtoList[i].FinTransId = mvFinPayDto.FinTransId;
                            mvWebPayDtoList[i].PayStatInd = "P";
                            mvWebPayDtoList[i].PayRefId = mvFinPayDto.PayRefId;
                            mvWebPayDtoList[i].LastUpdTs = DateTime.Now;
                            mvWebPayDtoList[i].LastUpdUserid = context.UserId;
                            _MvWebPayDao.updateMvWebPayDto(mvWebPayDtoList[i]);
                            webPayUid = mvWebPayDtoList[i].WebPayUid;
                            auth = mvWebPayDtoList[i].Auth;
                            var mvWebpayDtoList = new List<MvWebPayChildDto>();
                            mvWebpayDtoList = _paymentQueryService.getMvWebPayChildDto(mvWebPayDtoList[i].WebPayUid);
                            if (mvWebpayDtoList != null && mvWebpayDtoList.Count > 0)
                            {
                                updateMvWebPayChild(mvWebpayDtoList, mvWebPayDtoList[i]);
                            }
                            // Only the first "W" or "D" row is completed this way. Any later rows
                            // in the snapshot are left unchanged.
                            break;
                        }
                    }
                    #endregion
                    // If Invoices is empty making invoiceList[0] would fail.
                    List<SupplementDto> supDtoList = new List<SupplementDto>();
                    // Supplements are loaded only when the first invoice is IRP. With no invoices
                    // the list stays empty and the audit block is skipped.
                    if (invoiceList.Count() > 0 && invoiceList[0].ProgramArea == "IRP")
                        supDtoList = _irpQueryService.getSupplementByInvoiceNbrs(invoiceList.Select(a => a.InvoiceNo).ToList());

                    // For an AUD supplement where the cart paid a different amount than was due,
                    // the difference goes into a new available escrow row.
                    if (supDtoList.Count > 0 && supDtoList[0].SuppTypeInd == "AUD")
                    {
                        if (invoiceList[0].InvoiceAmtDueUsd != invoiceList[0].CART_PAY_AMT_USD)
                        {
                            // diff is the paid amount minus the due amount. Example: 1000 paid
                            // against 900 due gives 100, and 850 paid gives -50.
                            decimal diff = invoiceList[0].CART_PAY_AMT_USD - invoiceList[0].InvoiceAmtDueUsd;

                            #region Update MV_CUST_CR_ESCROW table
                            // Update MvCustCrEscrowDto table - making escrow Amt to 0 for cancelled action and making current Amt non zero
                            MvCustCrEscrowDto mvCustCrEscrowDto1 = _MvCustCrEscrowDao.getNegativeAvlBalForAudit(mvFinPayDto.PayCan);
                            mvCustCrEscrowDto1.EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.Consumed;
                            mvCustCrEscrowDto1.LastUpdTs = DateTime.Now;
                            mvCustCrEscrowDto1.LastUpdUserid = context.UserId;
                            _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(mvCustCrEscrowDto1, mvCustCrEscrowDto1.CrAmtCur);

                            // Override using last record
                            MvCustCrEscrowDto mvCustCrEscrowDtoForAudit = mvCustCrEscrowDto1;
                            mvCustCrEscrowDtoForAudit.FinTransId = mvFinPayDto.FinTransId;
                            mvCustCrEscrowDtoForAudit.TransDt = DateTime.Now;
                            mvCustCrEscrowDtoForAudit.CrAmtPrev = mvCustCrEscrowDto1.CrAmtCur;
                            mvCustCrEscrowDtoForAudit.CrAmtCur = (diff + mvCustCrEscrowDto1.CrAmtCur);
                            mvCustCrEscrowDtoForAudit.EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE;
                            mvCustCrEscrowDtoForAudit.WorkstationId = context.WorkstationId;
                            mvCustCrEscrowDtoForAudit.CreateTs = currentDt;
                            mvCustCrEscrowDtoForAudit.CreateUserid = context.UserId;
                            mvCustCrEscrowDtoForAudit.LastUpdTs = currentDt;
                            mvCustCrEscrowDtoForAudit.LastUpdUserid = context.UserId;
                            mvCustCrEscrowDtoForAudit.EscrowNbr = 0;
                            mvCustCrEscrowDtoForAudit.PrePaySessionId = 0;
                            mvCustCrEscrowDtoForAudit.CartId = cartDto.CartId.ToString();
                            mvCustCrEscrowDtoForAudit.InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                            mvCustCrEscrowDtoForAudit.EscrowReason = Utility.Standard.Util.Constants.EscrowReasonCodes.AUDIT;
                            mvCustCrEscrowDtoForAudit.SessionNbr = mvFinPayDto.SessionNbr;
                            mvCustCrEscrowDtoForAudit.SrvcTransId = mvFinPayDto.SrvcTransId;
                            _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDtoForAudit);


                            #endregion
                        }
                    }

                    // Inserting MvCustCrEscrowDto with negative amt 
                    foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayMethodDtos)
                    {
                        if (mvFinPayMethodDto.PayAmt != decimal.Zero)
                        {


                            if (StringUtil.equalsIgnoreCaseOr(mvFinPayMethodDto.PayType, "CIISC", "CIOSC", "UIISC", "UIOSC", "CIIPR", "UIIPR", "UIOPR", "CIOPR"))
                            {
                                payTypes.Clear();
                                payTypes.Add(mvFinPayMethodDto.PayType);
                                // Only IPR types filter by session. The other types pass an empty
                                // session list, and the query looks for PENDING rows.
                                custCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan, programnAreaList, StringUtil.equalsIgnoreCaseOr(mvFinPayMethodDto.PayType, "UIIPR", "CIIPR") ? sessionNbrList : new List<int>(), payTypes, Utility.Standard.Util.Constants.paymentStatusInd.PENDING, true, false);
                                if (custCrEscrowDtoList == null || custCrEscrowDtoList.Count == 0)
                                {
                                    // A positive method that finds no pending row throws, which
                                    // rolls back the scope.
                                    if (mvFinPayMethodDto.PayAmt > decimal.Zero)
                                    {
                                        throw new Exception("exception");
                                    }
                                }
                                else
                                {
                                    // The first pending row is consumed and updated. The same
                                    // object then becomes the new row, so the update above
                                    // captures its state before these changes.
                                    custCrEscrowDtoList[0].EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.Consumed;
                                    decimal crAmtVal = mvFinPayMethodDto.PayAmt;
                                    decimal amt = StringUtil.ConvertToDecimal(crAmtVal.ToString());
                                    _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(custCrEscrowDtoList[0], amt);

                                    MvCustCrEscrowDto mvCustCrEscrowDtoForPayment = custCrEscrowDtoList[0];
                                    mvCustCrEscrowDtoForPayment.FinTransId = mvFinPayDto.FinTransId;
                                    mvCustCrEscrowDtoForPayment.TransDt = DateTime.Now;
                                    mvCustCrEscrowDtoForPayment.CrAmtPrev = custCrEscrowDtoList[0].CrAmtCur;
                                    // Example: a balance of 500 with a payment of 120 gives
                                    // CrAmtPrev 500 and CrAmtCur 380 on the inserted row.
                                    mvCustCrEscrowDtoForPayment.CrAmtCur = (custCrEscrowDtoList[0].CrAmtCur - mvFinPayMethodDto.PayAmt);
                                    mvCustCrEscrowDtoForPayment.EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE;
                                    mvCustCrEscrowDtoForPayment.WorkstationId = context.WorkstationId;
                                    mvCustCrEscrowDtoForPayment.CreateTs = currentDt; ;
                                    mvCustCrEscrowDtoForPayment.CreateUserid = context.UserId;
                                    mvCustCrEscrowDtoForPayment.LastUpdTs = currentDt;
                                    mvCustCrEscrowDtoForPayment.LastUpdUserid = context.UserId;
                                    mvCustCrEscrowDtoForPayment.EscrowNbr = 0;
                                    mvCustCrEscrowDtoForPayment.PrePaySessionId = 0;
                                    mvCustCrEscrowDtoForPayment.EscrowReason = Utility.Standard.Util.Constants.EscrowReasonCodes.PAYMENT_COLLECTION_CONSUME;
                                    mvCustCrEscrowDtoForPayment.InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                                    _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDtoForPayment);

                                    // The notification threshold is the O/O account's
                                    // PrepaidThreshold. For other areas, or when the account is
                                    // missing, it is 0.
                                    var updatedacc = (ODAccountDto)null;
                                    var threshold_amt = (decimal)0;
                                    if (invoiceList[0].ProgramArea == "O/O")
                                    {
                                        updatedacc = _ooQueryService.getAccountDto(mvCustCrEscrowDtoForPayment.Can);
                                        if (updatedacc != null)
                                            threshold_amt = updatedacc.PrepaidThreshold;
                                    }

                                    // Example: a threshold of 100 and a new balance of 80 enters
                                    // the notification path. With a threshold of 0, only a balance
                                    // of 0 or less does.
                                    if (mvCustCrEscrowDtoForPayment.CrAmtCur <= threshold_amt)
                                    {

                                        EmailVo mailVo = new EmailVo();
                                        mailVo.PrepaidThreshold = updatedacc != null ? updatedacc.PrepaidThreshold : 0;
                                        // Send Email here 
                                        if (StringUtil.equalsIgnoreCaseOr(mvCustCrEscrowDtoForPayment.EscrowPayType, "CIIPR", "CIOPR", "UIOPR", "UIIPR"))
                                        {
                                            var canNo = mvCustCrEscrowDtoForPayment.Can;
                                            if (invoiceList.Count > 0)
                                            {
                                                if (StringUtil.equalsIgnoreCaseOr(mvCustCrEscrowDtoForPayment.EscrowPayType, "CIIPR", "CIOPR"))
                                                {
                                                    mailVo.Subject = "CA Pre-Paid";
                                                }
                                                else
                                                {
                                                    mailVo.Subject = "US Pre-Paid";
                                                }

                                                mailVo.AccountNbr = canNo;
                                                if (invoiceList[0].ProgramArea == "IRP")
                                                {
                                                    SupplementDto suppDto1 = _paymentQueryService.getSupplementDto(invoiceList[0].InvoiceNo);
                                                    if (suppDto1 != null)
                                                    {
                                                        string email = "";
                                                        var fleetList = _irpQueryService.getFleetDtosByAccount(invoiceList[0].AccountNo);
                                                        // Keeps the account's fleets that match the
                                                        // supplement's account, fleet number and expiry year
                                                        // and month. The first match gives the email and
                                                        // registrant name.
                                                        fleetList = fleetList.Where(a => a.AccountNbr == suppDto1.AccountNbr && a.FleetNbr == suppDto1.FltNbr && a.FltExpYear == suppDto1.FltExpCcYy && a.FltExpMonth == suppDto1.FltExpMm).ToList();
                                                        if (fleetList.Count > 0)
                                                        {
                                                            email = fleetList[0].EMailID;
                                                        }

                                                        if (StringUtil.isNotBlank(email))
                                                        {
                                                            mailVo.LegalName = fleetList[0].RegistrantName;
                                                        }
                                                        else
                                                        {
                                                            var entClientDto = _entClientQueryService.getEntDetalsByCAN(invoiceList[0].AccountNo);
                                                            if (entClientDto.bussClient != null)
                                                                if (StringUtil.isNotBlank(entClientDto.bussClient.emailId))
                                                                {
                                                                }
                                                        }
                                                    }
                                                    else
                                                    {
                                                        var entClientDto = _entClientQueryService.getEntDetalsByCAN(invoiceList[0].AccountNo);
                                                        if (entClientDto.bussClient != null)
                                                            if (StringUtil.isNotBlank(entClientDto.bussClient.emailId))
                                                            {
                                                            }
                                                    }
                                                }

                                                else if (invoiceList[0].ProgramArea == "O/O")
                                                {
                                                    var entClientDto = _entClientQueryService.getEntDetalsByCAN(invoiceList[0].AccountNo);
                                                    if (entClientDto.bussClient != null)
                                                        if (StringUtil.isNotBlank(entClientDto.bussClient.emailId))
                                                        {
                                                            mailVo.LegalName = entClientDto.bussClient.BussName;
                                                            mailVo.MTOContactNo = Constants.UtilSettings.TelNoHelp;
                                                            mailVo.MTOContactNo_Fr = Constants.UtilSettings.TelNoHelp_Fr;
                                                            mailVo.ApplUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                                                            var prepaidNotificationType = string.Empty;
                                                            if (mvCustCrEscrowDtoForPayment.CrAmtCur == decimal.Zero)
                                                            {
                                                                prepaidNotificationType = Constants.NotificationType.PrePaid;
                                                            }
                                                            else
                                                            {
                                                                prepaidNotificationType = Constants.NotificationType.PrePaidForOO;
                                                            }
                                                            appErrors.addAppErrors(_CorrespondenceQueryService.sendEmail(prepaidNotificationType, "ENT", null, mailVo, entClientDto.bussClient.emailId));
                                                        }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }


                    // When prepaid escrows are supplied, pending prepaid escrow rows are turned
                    // back to available and linked to this payment.
                    if (prepaidEscreowDtos != null && prepaidEscreowDtos.Count > 0)
                    {
                        // Adding Prepaid to escroDtos.
                        List<int> lstSessionNbr = new List<int>();
                        List<string> appTypes = new List<string>();
                        List<string> escrowTypeCI = new List<string>();
                        List<string> escrowTypeUI = new List<string>();
                        bool isPrePaid = false;
                        foreach (var invDto in invoiceList)
                        {
                            if (!(appTypes.Contains(invDto.getProgramArea())))
                            {
                                appTypes.Add(invDto.getProgramArea());
                            }
                            // An invoice whose upper-cased description contains "PRE-PAID" marks
                            // the whole cart as prepaid.
                            if (invDto.Description.ToUpper().Contains("PRE-PAID"))
                            {
                                isPrePaid = true;
                            }
                        }

                        // IRP in any invoice selects the IPR escrow types. Otherwise the OPR types
                        // are used.
                        if (appTypes.Contains("IRP"))
                        {
                            escrowTypeCI.Add("CIIPR");
                            escrowTypeUI.Add("UIIPR");
                        }

                        else
                        {
                            escrowTypeUI.Add("UIOPR");
                            escrowTypeCI.Add("CIOPR");
                        }

                        // lstSessionNbr is always empty here, so both queries filter only by
                        // payer, program area, type and PENDING status.
                        List<MvCustCrEscrowDto> ciCustCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan, appTypes, lstSessionNbr, escrowTypeCI, Utility.Standard.Util.Constants.paymentStatusInd.PENDING, true, false);
                        List<MvCustCrEscrowDto> uiCustCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan, appTypes, lstSessionNbr, escrowTypeUI, Utility.Standard.Util.Constants.paymentStatusInd.PENDING, true, false);

                        if (isPrePaid)
                        {
                            // For each prepaid escrow with a positive balance, the first UI and
                            // the first CI pending rows are set to available and updated. With
                            // several prepaid escrows the same rows are updated again.
                            foreach (MvCustCrEscrowDto mvCustCrEscrowDto in prepaidEscreowDtos)
                            {
                                //UI
                                if (mvCustCrEscrowDto.CrAmtCur > 0)
                                {
                                    if (uiCustCrEscrowDtoList.Count > 0)
                                    {
                                        var mvCustCrEsrow = uiCustCrEscrowDtoList.Where(a => a.EscrowPayType.StartsWith("UI")).FirstOrDefault();
                                        mvCustCrEsrow.FinTransId = mvFinPayDto.FinTransId;
                                        mvCustCrEsrow.SessionNbr = mvFinPayDto.SessionNbr;
                                        mvCustCrEsrow.SrvcTransId = mvFinPayDto.SrvcTransId;
                                        mvCustCrEsrow.EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE;
                                        if (appTypes.Contains("IRP"))
                                        {
                                            mvCustCrEsrow.AppType = "IRP";
                                            mvCustCrEsrow.EscrowPayType = "UIIPR";
                                        }
                                        else
                                        {
                                            mvCustCrEsrow.AppType = "O/O";
                                            mvCustCrEsrow.EscrowPayType = "UIOPR";
                                        }

                                        mvCustCrEsrow.LastUpdTs = currentDt;
                                        mvCustCrEsrow.LastUpdUserid = context.UserId;
                                        decimal crAmtVal = mvCustCrEsrow.CrAmtCur;
                                        decimal amt = StringUtil.ConvertToDecimal(crAmtVal.ToString());

                                        _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(mvCustCrEsrow, amt);
                                    }
                                }
                                //US
                                if (mvCustCrEscrowDto.CrAmtCur > 0)
                                {
                                    if (ciCustCrEscrowDtoList.Count > 0)
                                    {
                                        var mvCustCrEsrow = ciCustCrEscrowDtoList.Where(a => a.EscrowPayType.StartsWith("CI")).FirstOrDefault();
                                        mvCustCrEsrow.FinTransId = mvFinPayDto.FinTransId;
                                        mvCustCrEsrow.SessionNbr = mvFinPayDto.SessionNbr;
                                        mvCustCrEsrow.SrvcTransId = mvFinPayDto.SrvcTransId;
                                        mvCustCrEsrow.EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE;
                                        if (appTypes.Contains("IRP"))
                                        {
                                            mvCustCrEsrow.AppType = "IRP";
                                            mvCustCrEsrow.EscrowPayType = "CIIPR";
                                        }
                                        else
                                        {
                                            mvCustCrEsrow.AppType = "O/O";
                                            mvCustCrEsrow.EscrowPayType = "CIOPR";
                                        }

                                        mvCustCrEsrow.LastUpdTs = currentDt;
                                        mvCustCrEsrow.LastUpdUserid = context.UserId;
                                        decimal crAmtVal = mvCustCrEsrow.CrAmtCur;
                                        decimal amt = StringUtil.ConvertToDecimal(crAmtVal.ToString());
                                        _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(mvCustCrEsrow, amt);


                                    }
                                }
                            }
                        }
                    }

                    // Each incoming escrow is added to the payer's available credit of its type,
                    // or inserted as a new row if the payer has none.
                    foreach (MvCustCrEscrowDto mvCustCrEscrowDto in escrowDto)
                    {
                        payTypes.Clear();
                        payTypes.Add(mvCustCrEscrowDto.EscrowPayType);
                        var entDto = (MvCartDto)null;
                        var cartNo = cartDto.PayerCan;
                        var ooPayment = false;
                        // The first invoice's description is split on ';'. Field 0 equal to "O/O"
                        // with field 5 containing "CANCEL" marks an O/O cancellation, and in that
                        // case the description needs at least six fields.
                        var descArray = invoiceList[0].Description.Split(';');

                        if (StringUtil.equalsIgnoreCase(descArray[0], "O/O") && (descArray[5]).Contains("CANCEL"))
                        {
                            ooPayment = true;
                        }

                        if (ooPayment == true)
                        {
                            var suppDtoForInv = _ooQueryService.getSupplementByInvoiceNo(Convert.ToInt32(invoiceList[0].InvoiceNo));
                            var invpayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvId(suppDtoForInv.InvoiceNbr);
                            entDto = _CartQueryService.getMvCartDto(invpayDto.CartId);
                        }
                        if (ooPayment == true && entDto != null)
                        {
                            cartNo = entDto.PayerCan;
                        }

                        // Available rows of this escrow type for the cart payer, with no session
                        // filter.
                        custCrEscrowDtoList = _MvCustCrEscrowDao.getMaxAvailableProcessedCustCrEscrowDtoList(cartDto.PayerCan, programnAreaList, new List<int>(), payTypes, Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE, true, false);

                        // Set FinTransId, SessionNbr, Srvc Tans Id in custcrEscrowDto.
                        if (custCrEscrowDtoList == null || custCrEscrowDtoList.Count == 0)
                        {
                            mvCustCrEscrowDto.FinTransId = mvFinPayDto.FinTransId;
                            mvCustCrEscrowDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvCustCrEscrowDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            mvCustCrEscrowDto.EscrowNbr = 0;
                            // A non-blank reason is kept. Otherwise the reason is NEGATIVE_PAYMENT
                            // when the invoices' USD due adds up below zero, and
                            // PAYMENT_COLLECTION when it does not. Example: dues of -20 and 5 give
                            // NEGATIVE_PAYMENT.
                            mvCustCrEscrowDto.EscrowReason = invoiceList.Count > 0 && invoiceList.Sum(x => x.InvoiceAmtDueUsd) < 0 ? isNotBlank(mvCustCrEscrowDto.EscrowReason) ? mvCustCrEscrowDto.EscrowReason : Utility.Standard.Util.Constants.EscrowReasonCodes.NEGATIVE_PAYMENT : isNotBlank(mvCustCrEscrowDto.EscrowReason) ? mvCustCrEscrowDto.EscrowReason : Utility.Standard.Util.Constants.EscrowReasonCodes.PAYMENT_COLLECTION;
                            mvCustCrEscrowDto.InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                            _MvCustCrEscrowDao.insertMvCustCrEscrowDto(mvCustCrEscrowDto);
                        }
                        else
                        {
                            // Update existing record with available Escrow Status to 'C'                        
                            custCrEscrowDtoList[0].EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.Consumed;
                            decimal crAmtVal = custCrEscrowDtoList[0].CrAmtCur;
                            decimal amt = StringUtil.ConvertToDecimal(crAmtVal.ToString());
                            _MvCustCrEscrowDao.updateMvCustCrEscrowDtobyCrAmtCurr(custCrEscrowDtoList[0], amt);

                            custCrEscrowDtoList[0].EscrowStatInd = Utility.Standard.Util.Constants.paymentStatusInd.AVIALABLE;
                            custCrEscrowDtoList[0].CrAmtPrev = custCrEscrowDtoList[0].CrAmtCur;
                            custCrEscrowDtoList[0].CrAmtCur += mvCustCrEscrowDto.CrAmtCur;
                            custCrEscrowDtoList[0].EscrowNbr = 0;
                            custCrEscrowDtoList[0].FinTransId = mvFinPayDto.FinTransId;
                            custCrEscrowDtoList[0].TransDt = DateTime.Now;
                            custCrEscrowDtoList[0].CreateTs = currentDt;
                            custCrEscrowDtoList[0].CreateUserid = context.UserId;
                            custCrEscrowDtoList[0].LastUpdTs = currentDt;
                            custCrEscrowDtoList[0].LastUpdUserid = context.UserId;
                            custCrEscrowDtoList[0].InvoiceId = invoiceList.Count > 0 ? invoiceList[0].InvoiceNo : 0;
                            custCrEscrowDtoList[0].EscrowReason = invoiceList.Count > 0 && invoiceList.Sum(x => x.InvoiceAmtDueUsd) < 0 ? isNotBlank(mvCustCrEscrowDto.EscrowReason) ? mvCustCrEscrowDto.EscrowReason : Utility.Standard.Util.Constants.EscrowReasonCodes.NEGATIVE_PAYMENT : isNotBlank(mvCustCrEscrowDto.EscrowReason) ? mvCustCrEscrowDto.EscrowReason : Utility.Standard.Util.Constants.EscrowReasonCodes.PAYMENT_COLLECTION;
                            custCrEscrowDtoList[0].WorkstationId = context.WorkstationId;
                            custCrEscrowDtoList[0].SessionNbr = mvFinPayDto.SessionNbr;
                            custCrEscrowDtoList[0].SrvcTransId = mvFinPayDto.SrvcTransId;
                            _MvCustCrEscrowDao.insertMvCustCrEscrowDto(custCrEscrowDtoList[0]);
                        }
                    }

                    // Save Refund transaction
                    if (refundTransDto.RefundMCad > 0 || refundTransDto.RefundMUsd > 0)
                    {
                        // The invoice-payment rows of this reference are processed newest InvId
                        // first.
                        List<MvInvPayDto> mvInvPayDtoList = _MvInvPayDao.getInvPayDtosGivenPayRefId(mvFinPayDto.PayRefId).OrderByDescending(x => x.InvId).ToList();
                        refundTransDto.FinancialTrans = mvFinPayDto.FinTransId;

                        // Multiple Invoices
                        if (mvInvPayDtoList.Count > 0)
                        {
                            bool refundDone = false;
                            foreach (MvInvPayDto mvInvPayDto in mvInvPayDtoList)
                            {
                                // The invoice comes from the passed list, or from the database
                                // when it is not in the list. An invoice that is found in neither
                                // place gets no refund row.
                                EntInvoiceDto inv = invoiceList.FirstOrDefault(a => a.InvoiceNo == mvInvPayDto.InvId) ?? _EntInvoiceQueryService.fetchInvDtls(mvInvPayDto.InvId);

                                if (inv == null) continue;

                                // Each invoice gets its own clone of the refund request, with the
                                // invoice number stored in Escrow_Nbr.
                                McsRefundTransDto refundDto = (McsRefundTransDto)Constants.AppUtil.MakeClone(refundTransDto, typeof(McsRefundTransDto));
                                refundDto.FinancialTrans = mvFinPayDto.FinTransId;
                                refundDto.Escrow_Nbr = inv.InvoiceNo;
                                if (refundDto.RefundMCad == decimal.Zero && refundDto.RefundMUsd == decimal.Zero)
                                {
                                    continue;
                                }
                                // Among IRP invoices, only the first one handled gets a refund
                                // row. Its type is "DEV" for DEV, "EC" for EOD or EOU, REFUND when
                                // either amount due is negative, and "OP" otherwise or when there
                                // is no supplement.
                                if (inv.getProgramArea().Contains("IRP"))
                                {
                                    if (refundDone) { continue; }
                                    var irpSuppDto = _irpCancelPaymentQueryService.getSupplemtDto(mvInvPayDto.InvId);
                                    if (irpSuppDto != null)
                                    {
                                        refundDone = true;

                                        if (StringUtil.equalsIgnoreCaseOr(irpSuppDto.SuppTypeInd, "DEV"))
                                        {
                                            refundDto.TransTypeInd = "DEV";
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(irpSuppDto.SuppTypeInd, "EOD", "EOU"))
                                        {
                                            refundDto.TransTypeInd = "EC";
                                        }
                                        else if (inv.InvoiceAmtDueCad < decimal.Zero || inv.InvoiceAmtDueUsd < decimal.Zero)
                                        {
                                            refundDto.TransTypeInd = Constants.RefundTransType.REFUND;
                                        }
                                        else
                                        {
                                            refundDto.TransTypeInd = "OP";
                                        }
                                    }
                                    else
                                    {
                                        refundDone = true;
                                        refundDto.TransTypeInd = "OP";
                                    }

                                }
                                else if (inv.getProgramArea().Contains("O/O"))
                                {
                                    var ooSuppDto = _ooQueryService.getSupplementByInvoiceNo(mvInvPayDto.InvId);
                                    if (ooSuppDto != null)
                                    {
                                        if (StringUtil.equalsIgnoreCaseOr(ooSuppDto.SuppTypeInd, "CPT"))
                                        {
                                            refundDto.TransTypeInd = "CPT";
                                            refundDto.RefundMCad = Math.Abs(inv.InvoiceAmtDueCad);
                                            refundDto.RefundMUsd = Math.Abs(inv.InvoiceAmtDueUsd);
                                        }
                                        else
                                        {
                                            refundDto.TransTypeInd = "OP";
                                            refundDto.RefundMCad = refundTransDto.RefundMCad;
                                            refundDto.RefundMUsd = refundTransDto.RefundMUsd;
                                        }
                                    }
                                    else
                                    {
                                        refundDto.TransTypeInd = "OP";
                                        refundDto.RefundMCad = refundTransDto.RefundMCad;
                                        refundDto.RefundMUsd = refundTransDto.RefundMUsd;
                                    }
                                }

                                // Status is DEN when both currencies are at or below
                                // MinimumRefundAmount, and PEN otherwise. Example: a USD of 0 and
                                // a CAD equal to the minimum gives DEN.
                                if (refundDto.RefundMUsd <= Constants.IrpSettings.MinimumRefundAmount && refundDto.RefundMCad <= Constants.IrpSettings.MinimumRefundAmount)
                                {
                                    refundDto.RefundStatusInd = "DEN";
                                }
                                else
                                {
                                    refundDto.RefundStatusInd = "PEN";
                                }
                                // Each refund row gets a fresh refund transaction id.
                                refundDto.RefundTrans = _McsRefundTransDao.getNewRefundTransId();
                                refundDto.LastUpdTs = DateTime.Now;
                                refundDto.WorkStationId = context.WorkstationId;
                                _McsRefundTransDao.insertMcsRefundTransDto(refundDto);
                            }
                        }
                        else
                        {
                            // With no invoice-payment rows, the original request is inserted once
                            // as it is, already linked to the financial transaction above.
                            refundTransDto.RefundTrans = _McsRefundTransDao.getNewRefundTransId();
                            refundTransDto.LastUpdTs = DateTime.Now;
                            refundTransDto.WorkStationId = context.WorkstationId;
                            _McsRefundTransDao.insertMcsRefundTransDto(refundTransDto);
                        }

                    }

                    // Collects every fee-distribution row built from here on. They are inserted
                    // together near the end under the insert-if-absent rule.
                    List<MvTransFeeDistDto> srvcTransFeeDist = new List<MvTransFeeDistDto>();
                    List<MvTransFeeDistDto> lstTransFeeDist = new List<MvTransFeeDistDto>();

                    //getting MvTransFeeDtoList by SessionNbrs
                    if (sessionNbrList != null && sessionNbrList.Count > 0)
                        lstTransFeeDist = _mvTransFeeDistDao.getMvTransFeeDtobySessionIds(sessionNbrList);

                    // Only IFTA and FTAX invoices contribute cart service fees.
                    List<MvCartSrvcFeeDto> lstCartSrvcFeeDto = _MvCartSrvcFeeDao.getMvCartSrvcFeesByMaxSrvcTransId(invoiceList.Where(a => (a.ProgramArea.Contains("IFTA") || a.ProgramArea.Contains("FTAX"))).Select(b => b.InvoiceNo).ToArray());
                    //group by FeeName and sum FeeAmt
                    var groupedMvCartSrvcFeeDtoList = lstCartSrvcFeeDto
                                  .GroupBy(m => m.SrvcTransFeeNm)
                                  .Select(b => new MvCartSrvcFeeDto
                                  {
                                      FeeM = b.Sum(a => a.FeeM),
                                      SrvcTransFeeNm = b.First().SrvcTransFeeNm,
                                      SrvcTransGlCd = b.First().SrvcTransGlCd,
                                      SrvcTransId = b.First().SrvcTransId
                                  });
                    foreach (var sFeeDto in groupedMvCartSrvcFeeDtoList)
                    {
                        insertMvSrvcTransDistDto(invoiceList, sFeeDto, mvFinPayDto, context, sessionNbrList);
                        // When third-party split is on, each fee is spread across its GL codes by
                        // DistPercentage, and the last code takes the remainder so the parts add
                        // up to the fee exactly.
                        if (Constants.ShowThirdPartyGlCodeDistribution)
                        {
                            var cdGlCodeSrvcTypeDtoList = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(sFeeDto.SrvcTransFeeNm);
                            decimal prevAmt = 0.00M, currAmt = 0.00M, totAmt = sFeeDto.FeeM;

                            for (int i = 0; i < cdGlCodeSrvcTypeDtoList.Count; i++)
                            {
                                currAmt = 0.00M;

                                if (i == cdGlCodeSrvcTypeDtoList.Count - 1)
                                {
                                    // Example: a fee of 10.00 split at 0.333, 0.333 and 0.334
                                    // gives 3.33, 3.33 and then 10.00 - 6.66 = 3.34. The last
                                    // code's own percentage is not used.
                                    currAmt = totAmt - prevAmt;
                                }
                                else
                                {
                                    currAmt = sFeeDto.FeeM * cdGlCodeSrvcTypeDtoList[i].DistPercentage;
                                    prevAmt += currAmt;
                                }

                                MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                                mvTransFeeDistDto.SrvcFeeAmt = currAmt;
                                mvTransFeeDistDto.GlCd = cdGlCodeSrvcTypeDtoList[i].GlCd;
                                mvTransFeeDistDto.SrvcFeeType = sFeeDto.SrvcTransFeeNm;
                                mvTransFeeDistDto.CreateTs = DateTime.Now;
                                mvTransFeeDistDto.OfficeId = context.OfficeId;
                                mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                                mvTransFeeDistDto.CreateUserid = context.UserId;
                                mvTransFeeDistDto.LastUpdTs = DateTime.Now;
                                mvTransFeeDistDto.LastUpdUserid = context.UserId;
                                mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                                mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                                mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                                srvcTransFeeDist.Add(mvTransFeeDistDto);
                            }
                        }
                        else
                        {
                            // Without the split, one row carries the whole fee under the fee's own
                            // GL code.
                            MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                            mvTransFeeDistDto.SrvcFeeAmt = sFeeDto.FeeM;
                            mvTransFeeDistDto.GlCd = sFeeDto.SrvcTransGlCd;
                            mvTransFeeDistDto.SrvcFeeType = sFeeDto.SrvcTransFeeNm;
                            mvTransFeeDistDto.CreateTs = DateTime.Now;
                            mvTransFeeDistDto.OfficeId = context.OfficeId;
                            mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                            mvTransFeeDistDto.CreateUserid = context.UserId;
                            mvTransFeeDistDto.LastUpdTs = DateTime.Now;
                            mvTransFeeDistDto.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            srvcTransFeeDist.Add(mvTransFeeDistDto);
                        }
                    }

                    // The session's fee-distribution rows go through the same split or copy as the
                    // cart fees above, re-stamped with this payment's ids.
                    for (int i = 0; i < lstTransFeeDist.Count; i++)
                    {
                        insertMvSrvcTransDistDto(invoiceList, lstTransFeeDist[i], mvFinPayDto, context, sessionNbrList);
                        if (Constants.ShowThirdPartyGlCodeDistribution)
                        {
                            var cdGlCodeSrvcTypeDtoList = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(lstTransFeeDist[i].SrvcFeeType);
                            decimal prevAmt = 0.00M, currAmt = 0.00M, totAmt = lstTransFeeDist[i].SrvcFeeAmt;

                            for (int j = 0; j < cdGlCodeSrvcTypeDtoList.Count; j++)
                            {
                                currAmt = 0.00M;

                                if (j == cdGlCodeSrvcTypeDtoList.Count - 1)
                                {
                                    currAmt = totAmt - prevAmt;
                                }
                                else
                                {
                                    currAmt = lstTransFeeDist[i].SrvcFeeAmt * cdGlCodeSrvcTypeDtoList[j].DistPercentage;
                                    prevAmt += currAmt;
                                }

                                MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                                mvTransFeeDistDto.SrvcFeeAmt = currAmt;
                                mvTransFeeDistDto.GlCd = cdGlCodeSrvcTypeDtoList[j].GlCd;
                                mvTransFeeDistDto.SrvcFeeType = lstTransFeeDist[i].SrvcFeeType;
                                mvTransFeeDistDto.CreateTs = DateTime.Now;
                                mvTransFeeDistDto.OfficeId = context.OfficeId;
                                mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                                mvTransFeeDistDto.CreateUserid = context.UserId;
                                mvTransFeeDistDto.LastUpdTs = DateTime.Now;
                                mvTransFeeDistDto.LastUpdUserid = context.UserId;
                                mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                                mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                                mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                                srvcTransFeeDist.Add(mvTransFeeDistDto);
                            }
                        }
                        else
                        {
                            MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                            mvTransFeeDistDto.SrvcFeeAmt = lstTransFeeDist[i].SrvcFeeAmt;
                            mvTransFeeDistDto.GlCd = lstTransFeeDist[i].GlCd;
                            mvTransFeeDistDto.SrvcFeeType = lstTransFeeDist[i].SrvcFeeType;
                            mvTransFeeDistDto.CreateTs = DateTime.Now;
                            mvTransFeeDistDto.OfficeId = context.OfficeId;
                            mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                            mvTransFeeDistDto.CreateUserid = context.UserId;
                            mvTransFeeDistDto.LastUpdTs = DateTime.Now;
                            mvTransFeeDistDto.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            srvcTransFeeDist.Add(mvTransFeeDistDto);
                        }
                    }

                    // The methods are grouped by pay type with their amounts summed, and each
                    // type's total is spread over its GL codes as negative amounts.
                    foreach (KeyValuePair<string, decimal> kvp in mvFinPayMethodDtos.GroupBy(a => a.PayType).Select(b => new KeyValuePair<string, decimal>(b.Key, b.Sum(i => i.PayAmt))))
                    {
                        var gList = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(kvp.Key);
                        foreach (var g in gList)
                        {
                            var mvTransFeeDistDto = new MvTransFeeDistDto();
                            // Amount and paid amount are both set to the total times the
                            // percentage, negated. Example: 100 at 0.6 gives -60.
                            mvTransFeeDistDto.SrvcFeeAmt = mvTransFeeDistDto.SrvcFeePaid = kvp.Value * g.DistPercentage * -1;
                            mvTransFeeDistDto.GlCd = g.GlCd;
                            mvTransFeeDistDto.SrvcFeeType = kvp.Key;
                            mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto.CreateTs = DateTime.Now;
                            mvTransFeeDistDto.CreateUserid = context.UserId;
                            mvTransFeeDistDto.LastUpdTs = DateTime.Now;
                            mvTransFeeDistDto.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto.OfficeId = context.OfficeId;
                            mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                            srvcTransFeeDist.Add(mvTransFeeDistDto);
                        }
                    }

                    //For Refund
                    if (refundTransDto.RefundMUsd > decimal.Zero)
                    {
                        MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                        mvTransFeeDistDto.SrvcFeeAmt = mvTransFeeDistDto.SrvcFeePaid = refundTransDto.RefundMUsd * 1;
                        mvTransFeeDistDto.GlCd = " ";
                        mvTransFeeDistDto.SrvcFeeType = "REFUND";
                        mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                        mvTransFeeDistDto.CreateTs = DateTime.Now;
                        mvTransFeeDistDto.CreateUserid = context.UserId;
                        mvTransFeeDistDto.LastUpdTs = DateTime.Now;
                        mvTransFeeDistDto.LastUpdUserid = context.UserId;
                        mvTransFeeDistDto.OfficeId = context.OfficeId;
                        mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                        mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                        mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                        srvcTransFeeDist.Add(mvTransFeeDistDto);
                    }

                    //For Overpayment
                    if (escrowDto.Count > 0)
                    {
                        var cdList = _CdGlCodeSrvcTypeDao.getCdGlCodeSrvcTypeDtoList(getSrvcFeeTypeForOverPayment(escrowDto[0].AppType));
                        foreach (var cd in cdList)
                        {
                            MvTransFeeDistDto mvTransFeeDistDto = new MvTransFeeDistDto();
                            mvTransFeeDistDto.SrvcFeeAmt = mvTransFeeDistDto.SrvcFeePaid = escrowDto[0].CrAmtCur * cd.DistPercentage;
                            mvTransFeeDistDto.GlCd = cd.GlCd;
                            mvTransFeeDistDto.SrvcFeeType = cd.SrvcFeeType;
                            mvTransFeeDistDto.FinTransId = mvFinPayDto.FinTransId;
                            mvTransFeeDistDto.CreateTs = DateTime.Now;
                            mvTransFeeDistDto.CreateUserid = context.UserId;
                            mvTransFeeDistDto.LastUpdTs = DateTime.Now;
                            mvTransFeeDistDto.LastUpdUserid = context.UserId;
                            mvTransFeeDistDto.OfficeId = context.OfficeId;
                            mvTransFeeDistDto.SessionNbr = mvFinPayDto.SessionNbr;
                            mvTransFeeDistDto.SrvcTransId = mvFinPayDto.SrvcTransId;
                            mvTransFeeDistDto.WorkstationId = context.WorkstationId;
                            srvcTransFeeDist.Add(mvTransFeeDistDto);
                        }
                    }

                    // A row whose FinTransId, GlCd and SrvcFeeType match a row already written, by
                    // this method or before it, is only logged and not inserted.
                    foreach (MvTransFeeDistDto mvTransFeeDistDto1 in srvcTransFeeDist)
                    {
                        var transFeesDist = _mvTransFeeDistDao.getMvTransFeeDistDto(mvTransFeeDistDto1.FinTransId, mvTransFeeDistDto1.GlCd, mvTransFeeDistDto1.SrvcFeeType);
                        if (transFeesDist == null)
                        {
                            _mvTransFeeDistDao.insertMvTransFeeDistDto(mvTransFeeDistDto1);
                        }
                        else
                            logger.info("Details already present for : " + mvTransFeeDistDto1.FinTransId + ", " + mvTransFeeDistDto1.GlCd + ", " + mvTransFeeDistDto1.SrvcFeeType);
                    }

                    // A user activity row for "Payment" is written inside the transaction.
                    _userActivityLogCommandService.insertUserActivity(context.getUserId(), 0, 0, "Payment", "Payment", context.UserType, context.WorkstationId, null, context.getUserId());

                    // Invoices whose supplement is DEV or EOU are skipped here, since their plans
                    // were handled in the credit block. Every plan of the other invoices is marked
                    // paid.
                    foreach (EntInvoiceDto entinvoiceDto in invoiceList)
                    {

                        var payTypeIsTransferQTR = true;
                        List<McsPaymentPlanDto> mcsPaymentPlanDtoList = _McsPaymentPlanDao.getMcsPaymentPlanDto(entinvoiceDto.InvoiceNo);
                        var suppDtoForPayTransferQTR = _irpQueryService.getSupplementByInvoiceNbrs(new List<int> { entinvoiceDto.InvoiceNo }).ToList();
                        if (suppDtoForPayTransferQTR.Count > 0)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(suppDtoForPayTransferQTR[0].SuppTypeInd, "DEV", "EOU"))
                            {
                                payTypeIsTransferQTR = false;
                            }
                        }
                        if (payTypeIsTransferQTR == true)
                        {
                            foreach (var mcsPaymentPlan in mcsPaymentPlanDtoList)
                            {
                                _TransLog.insertTransLog(context, mcsPaymentPlan.SrvcTransId, DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlan.getString());

                                // AmtPaid is set to the invoice's USD amount due, and the before
                                // and after images are logged under the plan's own service
                                // transaction id.
                                mcsPaymentPlan.AmtPaid = entinvoiceDto.InvoiceAmtDueUsd;
                                mcsPaymentPlan.PayPlanStatus = Constants.InvoiceStatus.PAID;
                                mcsPaymentPlan.LastUpdTs = DateTime.Now;
                                mcsPaymentPlan.LastUpdUserid = context.UserId;
                                mcsPaymentPlan.OfficeId = context.OfficeId;
                                mcsPaymentPlan.PayDate = DateTime.Now.Date;
                                mcsPaymentPlan.FinancialTrans = mvFinPayDto.FinTransId;
                                _McsPaymentPlanDao.updateMcsPaymentPlanDto(mcsPaymentPlan);

                                _TransLog.insertTransLog(context, mcsPaymentPlan.SrvcTransId, DBTablesNames.MCS_IR_PAYMENT_PLAN, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, mcsPaymentPlan.getString());
                            }
                            if (mcsPaymentPlanDtoList.Count > 0)
                            {
                                // One PAYMENT-QTR activity entry per invoice, keyed by the first
                                // plan's account, fleet, expiry and supplement.
                                _ActivityLog.addActivityToLog('E', context.getUserId(), context.WorkstationId, "PAYMENT-QTR", mcsPaymentPlanDtoList[0].AccountNbr, mcsPaymentPlanDtoList[0].FlNbr, mcsPaymentPlanDtoList[0].FlExpCcyy, mcsPaymentPlanDtoList[0].FlExpMm, mcsPaymentPlanDtoList[0].SupNbr, "", 0, context.IsInternal, context);
                            }
                        }
                    }

                    #region call E26 Batch Transaction.
                    // isSave becomes false only when a card-logging call returns nothing usable.
                    // appErrors1 is handed to the outgoing requests, which collect their errors in
                    // it.
                    bool isSave = true; AppErrors appErrors1 = new AppErrors();
                    if (Constants.UtilSettings.CallE26.Equals("Y"))
                    {
                        // Card logging runs only when card records were supplied and web payment
                        // rows exist for this reference.
                        if (lcsCreditCardDto?.Count > 0 && mvWebPayDtoList.Count() > 0)
                        {
                            var cartDtoE26 = _CartQueryService.getMvCartDto(context.CartId);
                            bool callCardInquiryAPI = false;
                            // Declared outside the card loop. A card with no matching row keeps
                            // the row chosen for an earlier card, or the empty instance created
                            // here.
                            MvWebPayDto mvWebPayDto = new MvWebPayDto();

                            foreach (LcsCreditCardDto creditCard in lcsCreditCardDto)
                            {
                                for (int p = 0; p < mvWebPayDtoList.Count; p++)
                                {
                                    // A row matches when its amount equals the card amount and its
                                    // type fits the card's program code. The last matching row
                                    // wins.
                                    if (StringUtil.ConvertToDecimal(creditCard.Amount) == mvWebPayDtoList[p].PayAmt)
                                    {
                                        var isYes = ((StringUtil.equalsIgnoreCaseOr(creditCard.ProgramCode, "0303", "0308")) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[p].PayType, "CICRD", "CIDEC"))
                                        || ((StringUtil.equalsIgnoreCase(creditCard.ProgramCode, "0309")) && StringUtil.equalsIgnoreCaseOr(mvWebPayDtoList[p].PayType, "UICRD", "UIDEC"));

                                        if (isYes)
                                        {
                                            mvWebPayDto = mvWebPayDtoList[p];
                                        }
                                    }
                                }

                                // A "B" audit row with no image is inserted first. Its uid is
                                // later used to attach the web payment image or to mark the row as
                                // an error.
                                long backOutTransId = _TransLog.insertTransLog(context, context.TransectionId, DBTablesNames.CARDPAYMENTUPDATE, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");
                                if (StringUtil.isNotBlank(mvWebPayDto.TransactionId))
                                {
                                    var mcsOnMPGRes = _mcsOnMpgResponseDao.getMcsOnMpgResponseDto(mvWebPayDto.TransactionId);
                                    var TransCardType = mcsOnMPGRes != null ? mcsOnMPGRes.CardType : "";
                                    // The reference number is taken only when it converts to a
                                    // positive long. Otherwise it is empty.
                                    var RefNbr = mcsOnMPGRes != null && StringUtil.ConvertToLongInt(mcsOnMPGRes.RefNbr) > 0 ? mcsOnMPGRes.RefNbr : "";

                                    Dictionary<string, string> cardCodes = new Dictionary<string, string>
                                    {
                                        {"VISA", "VI"},
                                        {"VI", "VI"},
                                        {"AMEX", "AX"},
                                        {"AX", "AX"},
                                        {"MASTERCARD", "MC"},
                                        {"MC", "MC"},
                                        {"DEBITMASTERCARD", "MD"},
                                        {"MD", "MD"},
                                        {"VISADEBIT", "PV"},
                                        {"PV", "PV"}
                                    };

                                    // The dictionary uses the default ordinal, case-sensitive
                                    // comparer. "VISA" and "VI" both map to "VI", while an
                                    // unlisted or differently cased type gives an empty code.
                                    creditCard.MPGCardType = cardCodes.TryGetValue(TransCardType, out string Type) ? Type : string.Empty;
                                    creditCard.TerminalId = mvWebPayDto.WorkstationId;
                                    creditCard.ReferenceNumber = RefNbr;
                                }
                                else
                                {
                                    // Without a transaction id, the inquiry path is used. Example:
                                    // a workstation id of "ABCDEF1234" gives terminal id "1234"
                                    // and reference "001ABCDEF", and ids of six characters or
                                    // fewer are used as they are.
                                    callCardInquiryAPI = true;
                                    creditCard.TerminalId = mvWebPayDto.WorkstationId.Length > 6
                                                                ? mvWebPayDto.WorkstationId.Substring(6)
                                                                : mvWebPayDto.WorkstationId;
                                    creditCard.ReferenceNumber = mvWebPayDto.WorkstationId.Length > 6
                                                                     ? Convert.ToString(string.Concat("001", mvWebPayDto.WorkstationId.Substring(0, 6)))
                                                                     : mvWebPayDto.WorkstationId;
                                    creditCard.TraceNumber = isBlank(mvWebPayDto.TraceNumber)
                                                                 ? ""
                                                                 : mvWebPayDto.TraceNumber;
                                    creditCard.MPGCardType = isBlank(mvWebPayDto.CardType)
                                                                 ? ""
                                                                 : mvWebPayDto.CardType.Trim();
                                }
                                // The order number is the cart id. The currency is USD for program
                                // code "0309" and CAD for any other code.
                                creditCard.OrderNumber = cartDto.CartId.ToString();
                                creditCard.TranDate = StringUtil.DateTimeToString(mvWebPayDto.LastUpdTs);
                                creditCard.TranTime = Convert.ToString(mvWebPayDto.LastUpdTs.TimeOfDay);
                                creditCard.Currency = StringUtil.equalsIgnoreCase(creditCard.ProgramCode, "0309") ? "USD" : "CAD";

                                // For the batch user, the mainframe user id is taken from the user
                                // who created the web payment.
                                if (StringUtil.equalsIgnoreCase(context.UserId, "BATCHPROC"))
                                {
                                    var userIdCmvs = _MvUserQueryService.getMvUserDto(mvWebPayDto.CreateUserid).MainframeUserId;
                                    context.MainFrameUserId = userIdCmvs;
                                }
                                // BackoutType carries the trace number only on the inquiry path.
                                // Otherwise it stays null.
                                var logCardPaymentRequest = new LogCardPaymentRequest
                                {
                                    creditCardInfo = creditCard,
                                    appErrors = appErrors1,
                                    BackoutType = callCardInquiryAPI ? mvWebPayDto.TraceNumber : null,
                                    backOut = false
                                };
                                var uicInput = new UICInput
                                {
                                    InterfaceName = "IMSService",
                                    OperationName = "LogCardPayment",
                                    ParameterDto = logCardPaymentRequest,
                                    UNAME = context.UserId
                                };
                                // Context workstation and office are filled from the web payment
                                // only when they are null, so values already set are kept.
                                if (context.WorkstationId == null)
                                {
                                    context.WorkstationId = mvWebPayDto.WorkstationId;
                                }
                                if (context.OfficeId == null)
                                {
                                    context.OfficeId = mvWebPayDto.OfficeId;
                                }

                                UICOutput dataFrmUIC = _iUICConnectorQueryService.execute(uicInput, context);

                                // With a response, any errors or messages are passed on with
                                // ENTPAY82. A provider timestamp sets SettleDt to ReceiveTs, or to
                                // SendTs when ReceiveTs is unset.
                                if (dataFrmUIC != null && dataFrmUIC.ResponseDto != null)
                                {
                                    if (Constants.AppUtil.extractErrors(dataFrmUIC.AppErrors) != null || Constants.AppUtil.extractMessages(dataFrmUIC.AppErrors) != null)
                                    {
                                        appErrors.addAppErrors(dataFrmUIC.AppErrors);
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY82"));
                                    }

                                    var responseDto = (LcsResponse)dataFrmUIC.ResponseDto;

                                    if (responseDto != null && isNotBlank(responseDto.ServiceProviderTimestamp))
                                    {
                                        mvWebPayDto.SettleDt = mvWebPayDto.ReceiveTs != DateTime.MinValue ? mvWebPayDto.ReceiveTs : mvWebPayDto.SendTs;
                                        _MvWebPayDao.updateMvWebPayDto(mvWebPayDto);
                                    }

                                    // The placeholder audit row gets the web payment's image.
                                    var trDto = _TransLogQueryService.getTanslogDto(backOutTransId, context.TransectionId);
                                    trDto.Row_Image_Text = mvWebPayDto.getString();
                                    _TransLogCommandService.updateTransLogDto(trDto);
                                }
                                else
                                {
                                    // Without a response, the audit row is marked as an error and
                                    // isSave is cleared. The scope is then never completed and its
                                    // writes roll back, although the remaining cards are still
                                    // sent.
                                    _TransLogCommandService.UpdateTranlogForError(context.TransectionId, backOutTransId, context.UserId, "");

                                    isSave = false;

                                    if (context.IsInternal)
                                    {
                                        // Internal users get ENTPAY75 and others get ENTPAY203,
                                        // both quoting the web payment uid and auth.
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY75", mvWebPayDto.WebPayUid.ToString(), mvWebPayDto.Auth));
                                    }
                                    else
                                    {
                                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY203, mvWebPayDto.WebPayUid.ToString(), mvWebPayDto.Auth));
                                    }
                                    if (dataFrmUIC != null)
                                    {

                                        if (Constants.AppUtil.extractErrors(dataFrmUIC.AppErrors) != null || Constants.AppUtil.extractMessages(dataFrmUIC.AppErrors) != null)
                                        {

                                            appErrors.addAppErrors(dataFrmUIC.AppErrors);
                                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY82"));
                                        }

                                    }
                                }
                            }
                        }

                    }

                    #endregion

                    // Invoice finalisation, denial updates and the decision to complete all happen
                    // only if card logging did not fail.
                    if (isSave)
                    {
                        foreach (EntInvoiceDto entinvoiceDto in invoiceList)
                        {
                            EntInvoiceDto entInvoiceDto = _EntInvoiceDao.fetchInvDtls(entinvoiceDto.InvoiceNo, "");
                            var moPayID = _ServiceTransDao.getMaxServiceTransId(entinvoiceDto.SessionNbr);
                            context.setTransectionId(moPayID);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, entInvoiceDto.getString());
                            // The cart-invoice-payment row with the highest cart id for this
                            // invoice supplies the amounts actually paid.
                            var cartInvPayDto = _MvCartInvPayDao.getMvCartInvPayDtobyInvIdAndMaxCartId(entinvoiceDto.getInvoiceNo());

                            //roll back to US/CAD amounts
                            if (StringUtil.equalsIgnoreCaseOr(entinvoiceDto.ProgramArea, "IFTA", "FTAX"))
                            {
                                decimal totMVInvPayAmt = cartInvPayDto.CartPayAmtUsd + cartInvPayDto.CartPayAmtCad;
                                if (totMVInvPayAmt < (entinvoiceDto.InvoiceAmtDueUsd + entinvoiceDto.InvoiceAmtDueCad))
                                {
                                    // Example: outside Canada, a USD due of 300 with 200 paid
                                    // leaves 100 due. Both currencies' payments are added together
                                    // before the comparison.
                                    var invAmt = Constants.IsCanadianJurisdiction == true ? entinvoiceDto.InvoiceAmtDueCad - totMVInvPayAmt : entinvoiceDto.InvoiceAmtDueUsd - totMVInvPayAmt;

                                    if (Constants.IsCanadianJurisdiction)
                                    {
                                        entInvoiceDto.InvoiceAmtDueCad = invAmt;
                                    }
                                    else
                                    {
                                        entInvoiceDto.InvoiceAmtDueUsd = invAmt;

                                    }
                                }
                                else
                                    entInvoiceDto.InvoiceStatus = "P";
                            }
                            else
                                entInvoiceDto.InvoiceStatus = "P";

                            entInvoiceDto.setLastUpdTs(currentDt);
                            entInvoiceDto.setLastUpdUserId(context.UserId);
                            entInvoiceDto.OfficeId = context.OfficeId;
                            entInvoiceDto.WorkStationId = context.WorkstationId;
                            _EntInvoiceDao.updateEntInv(entInvoiceDto);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, entInvoiceDto.getString());
                            int denialRin = 0;
                            decimal tntalDenialAmt = 0;
                            // IRP invoices check for denial amounts. getDenialInfoFromIRP returns
                            // the total and fills denialRin through the ref argument.
                            if (entinvoiceDto.ProgramArea.Equals("IRP"))
                            {
                                tntalDenialAmt = _irpPostPaymentQueryService.getDenialInfoFromIRP(entinvoiceDto.InvoiceNo, ref denialRin);
                                if (tntalDenialAmt > 0)
                                {
                                    // A placeholder "B" audit row is written, and its uid travels
                                    // with the UpdateDenialInfo request so the outcome can be
                                    // recorded on it.
                                    long transLogUid = _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.DENIALINFOUPDATE, "U", "B", GenServiceLayer.Standard.Util.TransLog.MICRO_PAYMENT_PROCESS, "");
                                    LcsResponse responseDto = null;
                                    UICInput uicInput = null;
                                    UICOutput dataFrmUic = null;
                                    var logCardPaymentRequest = new UpdateDenialInfoRequest
                                    {
                                        parentRin = denialRin,
                                        totalDenialAmount = tntalDenialAmt.ToString(),
                                        transLogUid = transLogUid,
                                        appErrors = appErrors1
                                    };
                                    uicInput = new UICInput
                                    {
                                        ParameterDto = logCardPaymentRequest,
                                        InterfaceName = "IMSService",
                                        UNAME = context.UserId,
                                        OperationName = "UpdateDenialInfo"
                                    };

                                    dataFrmUic = _iUICConnectorQueryService.execute(uicInput, context);
                                    // The null-conditional lets a null result reach extractErrors.
                                    // An error result marks the audit row as failed and copies the
                                    // errors into appErrors1.
                                    if (Constants.AppUtil.extractErrors(dataFrmUic?.AppErrors) != null)
                                    {
                                        _transLogDao.updateTransLogForError(context.getTransectionId(), transLogUid, context.UserId, "");

                                        appErrors1.addAppErrors(dataFrmUic.AppErrors);
                                    }
                                    if (dataFrmUic != null)
                                    {
                                        // A provider timestamp in the response is written onto the
                                        // audit row and allows the print flag.
                                        if (dataFrmUic.ResponseDto != null)
                                        {
                                            responseDto = (LcsResponse)dataFrmUic.ResponseDto;
                                            if (responseDto != null && responseDto.ServiceProviderTimestamp != null)
                                            {
                                                TransLogDto trDto = _transLogDao.getTanslogDtobyUID(transLogUid, context.getTransectionId());
                                                trDto.Row_Image_Text = responseDto.ServiceProviderTimestamp;
                                                _transLogDao.updateTransLogDto(trDto);

                                                IsERDPrintRequest = true;
                                            }
                                        }
                                        else
                                        {
                                            // With no response body, messages mark the audit row
                                            // failed, add ENTPAY75 when an auth was remembered,
                                            // add ENTPAY206 and ENTPAY82, and clear the flag.
                                            // Without messages the flag is set.
                                            if (Constants.AppUtil.extractMessages(dataFrmUic.AppErrors) != null)
                                            {
                                                _transLogDao.updateTransLogForError(context.getTransectionId(), transLogUid, context.UserId, "");

                                                if (isNotBlank(auth))
                                                {
                                                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY75", webPayUid.ToString(), auth));
                                                }

                                                appErrors.addAppErrors(dataFrmUic.AppErrors);
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.ENTPAY206));
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY82"));
                                                IsERDPrintRequest = false;
                                            }
                                            else
                                            {
                                                IsERDPrintRequest = true;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // With no result at all, any messages in appErrors1 add
                                        // ENTPAY114, go to context.AppErrors and clear the flag.
                                        if (Constants.AppUtil.extractMessages(appErrors1) != null)
                                        {
                                            _transLogDao.updateTransLogForError(context.getTransectionId(), transLogUid, context.UserId, "");

                                            appErrors1.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY114"));
                                            context.AppErrors.addAppErrors(appErrors1);
                                            IsERDPrintRequest = false;
                                        }
                                        else
                                        {
                                            IsERDPrintRequest = true;
                                        }
                                    }
                                }
                                else { IsERDPrintRequest = true; }
                            }
                            else
                            {
                                isFTAXLicensePrintRequired = true;
                            }
                        }

                        if (IsERDPrintRequest || isFTAXLicensePrintRequired)
                        {
                            // Marks the scope for commit. The commit itself happens when the using
                            // block disposes the scope, and without this call every enlisted write
                            // rolls back.
                            transactionScope.Complete();
                        }
                    }
                }

                // Runs after the scope has closed, whether or not it committed.
                _ActivityLog.addActivityToLog('E', context.getUserId(), context.WorkstationId, "PAYMENT", context.AccountNumber, Convert.ToInt32(context.getFleetNumber()), Convert.ToInt32(context.getFleetExpCcYy()), Convert.ToInt32(context.getFleetExpMm()), Convert.ToInt32(context.getSupplementNbr()), "", (short)0, context.IsInternal, context);
                // Credentials are generated here only after an IRP post-payment result, and never
                // for a credit card payment.
                if ((IsERDPrintRequest) && !isCreditCartPayment)
                {
                    logger.info("(callIrpPostPayment && !isCreditCartPayment) : " + IsERDPrintRequest + ", " + context.IsInternal + ", " + isCreditCartPayment);
                    List<MvCartInvPayDto> cartInvPayDtoList = _CartQueryService.getMvCartInvPayDtosbyCartIdOrInvId(cartDto.CartId, 0);
                    // Cart invoices are processed in PriorityId order. context.Reports is reset
                    // before the loop.
                    cartInvPayDtoList = cartInvPayDtoList.OrderBy(a => a.PriorityId).ToList();
                    AppErrors appErro = new AppErrors();
                    context.Reports = new List<string>();
                    foreach (MvCartInvPayDto cartInvPayDto in cartInvPayDtoList)
                    {
                        EntInvoiceDto entinvDto1 = _EntInvoiceQueryService.fetchInvDtls(cartInvPayDto.InvId);

                        if (entinvDto1 != null)
                        {
                            context.setSessionNbr(entinvDto1.SessionNbr);

                            // Escrow, bond and prepay program transactions get no credentials.
                            if (!StringUtil.containsIgnoreCase(entinvDto1.getProgramTxn(), Constants.PayTypedESC.ESCROW) && !StringUtil.containsIgnoreCase(entinvDto1.getProgramTxn(), Constants.PayTypedESC.BOND) && !StringUtil.containsIgnoreCase(entinvDto1.getProgramTxn(), Constants.PayTypedESC.PRE_PAY))
                            {
                                appErro.addAppErrors(generateCredentials(entinvDto1.InvoiceNo, mvFinPayDto.FinTransId, entinvDto1.ProgramArea, context, mvFinPayDto.CashDrId, false, false, false, ""));
                            }
                        }
                        else
                        {
                            // Thrown after the scope has already closed, so a committed payment
                            // remains. The catch below logs the exception and rethrows it.
                            throw new Exception("EntInvoiceDto is null.");
                        }
                    }
                    appErrors.addAppErrors(appErro);
                }
                else
                {
                    logger.info("(callIrpPostPayment && !isCreditCartPayment) : not inside");
                }
                // Post-payment pass over the invoices, run when either print flag is set.
                if ((IsERDPrintRequest) || (isFTAXLicensePrintRequired))
                {
                    AppErrors appErr = new AppErrors();
                    int j = 0;
                    foreach (EntInvoiceDto entInvoiceDto in invoiceList)
                    {
                        j++;
                        context.setSessionNbr(entInvoiceDto.SessionNbr);
                        // A "PRE-PAID" invoice is set to status "P" with before and after audit
                        // rows. Its success text is added to the result as a message entry.
                        if (StringUtil.equalsIgnoreCase(entInvoiceDto.getProgramTxn(), "PRE-PAID"))
                        {
                            _ActivityLog.addActivityToLog('E', context.getUserId(), context.WorkstationId, "PRE PAID PAYMENT", context.AccountNumber, Convert.ToInt32(context.getFleetNumber()), Convert.ToInt32(context.getFleetExpCcYy()), Convert.ToInt32(context.getFleetExpMm()), Convert.ToInt32(context.getSupplementNbr()), "", (short)0, context.IsInternal, context);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "B", Constants.ProgArea.PAY, entInvoiceDto.getString());
                            entInvoiceDto.InvoiceStatus = "P";
                            _EntInvoiceDao.updateEntInv(entInvoiceDto);
                            _TransLog.insertTransLog(context, context.getTransectionId(), DBTablesNames.MCS_INVOICE, "U", "A", Constants.ProgArea.PAY, entInvoiceDto.getString());
                            PostPaymentActivityResponse response = new PostPaymentActivityResponse();
                            response.ErrorMessage = "Post Payment is done successfully.";
                            appErr.addAppError(response.ErrorMessage);
                        }
                        else
                        {
                            // IsLastInvRecord is true only for the last invoice in the list.
                            if (j == invoiceList.Count)
                            {
                                context.IsLastInvRecord = true;
                            }
                            else
                            {
                                context.IsLastInvRecord = false;
                            }

                            // O/O invoices generate credentials under the user who created the
                            // first web payment for the invoice's payment reference, or an empty
                            // user when there is none.
                            if (StringUtil.equalsIgnoreCase(entInvoiceDto.getProgramArea(), "O/O"))
                            {
                                var mvinpayidpayrefid = _MvInvPayDao.getMvInvPayByInvoiceID(entInvoiceDto.InvoiceNo);
                                var usrdata = _MvWebPayDao.getWebPaymentByPayRefNbr(mvinpayidpayrefid.PayRefId).FirstOrDefault();
                                var userid = usrdata != null ? usrdata.CreateUserid : string.Empty;
                                appErr.addAppErrors(generateCredentials(entInvoiceDto.InvoiceNo, mvFinPayDto.FinTransId, entInvoiceDto.ProgramArea, context, mvFinPayDto.CashDrId, isICCBatchProcess, false, false, userid));
                            }
                        }
                    }
                    appErrors.addAppErrors(appErr);
                }
            }
            catch (Exception e)
            {
                // Logs the failure and rethrows with the original exception as the inner
                // exception, so callers see the method name and the cause.
                logger.fatal(" Exception in PaymentCommandService.insertUpdatePaymentTables(): ", e);
                throw new Exception("Exception in PaymentCommandService.insertUpdatePaymentTables(): " + e.Message, e);
            }
            logger.info("Existing from PaymentCommandService.insertUpdatePaymentTables");
            // Reached only when no exception escaped. Collected errors and messages come back to
            // the caller here.
            return appErrors;
        }
    }
}
