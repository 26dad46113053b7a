using System;
using System.Collections.Generic;
using GenUtil.Dto.OO;
using GenUtil.Util;

namespace PermitServiceLayer.Service
{
    public partial interface ODPermitService
    {
        /// <summary>The permit as it was at the supplement; null when it has no history row.</summary>
        ODPermitHistDto getPermitHistDtoForEnq(int accountNbr, string permitCd, int permitCcyy, int seqNbr, int permitMm, int supNbr);

        /// <summary>The travel days of a single trip: one per started 500 km of its route (at least one).</summary>
        int getSinglePermitDuration(DateTime effectiveDate, McsPermitRouteDto route);

        /// <summary>
        /// The calendar days from the effective date until the trip's travel days are used up, each
        /// true when travel is allowed that day: weekends are not travel days unless weekendTravel.
        /// is2570Permit: the trip is split by a weekend into more than one period.
        /// </summary>
        Dictionary<DateTime, bool> getSinglePermitDurationDates(DateTime effectiveDate, McsPermitOdowLoadDimDto loadDimension, int duration,
            ref bool is2570Permit, bool isBilling, AppErrors appErrors, string laneType, SessionContext context, bool weekendTravel);

        /// <summary>The periods (runs of travel days) of the days: their first and last days.</summary>
        void getSingleTripStartDateEndDateList(Dictionary<DateTime, bool> dates, ref List<DateTime> startDates, ref List<DateTime> endDates);

        /// <summary>Weekend travel is allowed on multi-lane routes (lane type M) for loads within the HTA gross weight.</summary>
        bool SingleTripWeekendEligibleCheck(DateTime startDate, McsPermitOdowLoadDimDto loadDimension, string laneType, SessionContext context);
    }
}
