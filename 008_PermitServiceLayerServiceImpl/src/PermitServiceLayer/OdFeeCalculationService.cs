/*
 * Prices electronic permits by asking the fee engine for the session's permit type and multiplying
 * its ELE amount by the approved days, with one day as the minimum.
 */
using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Util;
using GenUtil.Util.OO;
using OdFeeDllProject;
using OdFeeDllProject.dto;

namespace PermitServiceLayer.Service
{
    /// <summary>
    /// The electronic-permit fee (fee type ELE) of the session's permit type: the fee engine's ELE
    /// amount for the function, per approved day of the electronic term.
    /// </summary>
    public class OdFeeCalculationService
    {
        private const string ELECTRONIC_FEE = "ELE";

        public decimal GetInitialFeeFee(string function, string etermCreditType, int etermApprovedDays)
        {
            return calculateInitialFee(function, etermCreditType, etermApprovedDays);
        }

        public decimal calculateInitialFee(string function, string etermCreditType, int etermApprovedDays)
        {
            // The fee date is now, and days below one count as one. An ELE amount of 5.00 gives
            // 5.00 for 0 days and 15.00 for 3 days.
            return electronicFee(function, DateTime.Now) * Math.Max(etermApprovedDays, 1);
        }

        public decimal calculateRenewalElectronicPermitFee(ODPermitDto permit)
        {
            // Renewals are priced as of the permit's effective date rather than today.
            return electronicFee("RWC", permit.PermitEffDT) * Math.Max(permit.EtermApprovedDays, 1);
        }

        public decimal CalculateCOCElectronicPermitFee(ODPermitDto permit)
        {
            return electronicFee("CPT", DateTime.Now) * Math.Max(permit.EtermApprovedDays, 1);
        }

        /// <summary>A permit can be renewed until it expires.</summary>
        public bool checkPermitRenewalAvailability(ODPermitDto permit)
        {
            // Only dates are compared, so a permit expiring today can still be renewed.
            return permit.PermitExpDT.Date >= DateTime.Today;
        }

        private static decimal electronicFee(string function, DateTime date)
        {
            // The permit code and version come from the shared session context, not from any
            // permit argument, so the session must hold the permit being priced.
            SessionContext context = UtilSettings.SessionContext;
            FeeRequest request = new FeeRequest
            {
                BaseJuris = ODOWSettings.BaseJuris,
                PermitCode = context.PermitCd,
                Function = function,
                FeeEffDt = date,
                PermitDefSeqNbr = context.PermitSeqNbr,
                NoOfLoadsRequested = 1
            };
            Dictionary<string, decimal> fees = new FeeCalculatorImpl().calculateFee(request).FeeMByFeeType;
            // A result without an ELE entry gives 0, which makes the whole product 0.
            return fees.ContainsKey(ELECTRONIC_FEE) ? fees[ELECTRONIC_FEE] : 0;
        }
    }
}
