using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using OdFeeDllProject.dto;
using PermitDataLayer.Dao;

namespace OdFeeDllProject
{
    /// <summary>
    /// The OD fee engine: the fees of one permit from the fee rows of its permit type version
    /// (coo.CD_PERMIT_DEF_FEE) in force on the request's date for its function. A row's amount is per
    /// unit of its basis (P permit, L load, K km, W kg, X fax); a row with no units is not charged. With a previous supplement
    /// (PrevPermitDefSeqNbr set: an amendment or renewal of one), loads, distance and weight are
    /// charged on their increase only, and a weight-class row only when the class is new.
    /// </summary>
    public class FeeCalculatorImpl
    {
        public FeeResponse calculateFee(FeeRequest request)
        {
            bool hasPrevious = request.PrevPermitDefSeqNbr != 0;
            Dictionary<string, decimal> fees = new Dictionary<string, decimal>();
            List<PermitDefFeeDto> rows = odowDaoFactory.getPermitDefFeeDao().getPermitDefFeeDtoList(
                request.BaseJuris, request.PermitCode, request.PermitDefSeqNbr, request.Function, request.FeeEffDt);
            foreach (PermitDefFeeDto row in rows)
            {
                if (!string.IsNullOrEmpty(row.WeightClass) && !weightClassCharged(request, row.WeightClass, hasPrevious))
                {
                    continue;
                }
                decimal units;
                switch (row.FeeBasis)
                {
                    case "L":
                        units = increase(request.NoOfLoadsRequested, hasPrevious ? request.PrevNoOfLoadsRequested : 0);
                        break;
                    case "K":
                        units = increase((decimal)request.TotalDistance, hasPrevious ? (decimal)request.PrevTotalDistance : 0);
                        break;
                    case "W":
                        units = increase((decimal)request.Weight, hasPrevious ? (decimal)request.PrevWeight : 0);
                        break;
                    case "X":
                        units = request.FaxCount;
                        break;
                    default:
                        units = 1;
                        break;
                }
                if (units == 0)
                {
                    continue;
                }
                decimal amount = Math.Round(row.FeeAmt * units, 2, MidpointRounding.AwayFromZero);
                fees[row.FeeType] = (fees.ContainsKey(row.FeeType) ? fees[row.FeeType] : 0) + amount;
            }
            return new FeeResponse { FeeMByFeeType = fees };
        }

        private static decimal increase(decimal current, decimal previous)
        {
            return Math.Max(0, current - previous);
        }

        private static bool weightClassCharged(FeeRequest request, string weightClass, bool hasPrevious)
        {
            string current, previous;
            switch (weightClass)
            {
                case "HTA": current = request.WeightHTA_F; previous = request.PreviousPermitWeightHTA_F; break;
                case "STD": current = request.WeightStandard_F; previous = request.PreviousPermitWeightStandard_F; break;
                case "SPC": current = request.WeightSpecial_F; previous = request.PreviousPermitWeightSpecial_F; break;
                default: current = request.WeightEnhanced_F; previous = request.PreviousPermitWeightEnhanced_F; break;
            }
            return current == "Y" && !(hasPrevious && previous == "Y");
        }
    }
}
