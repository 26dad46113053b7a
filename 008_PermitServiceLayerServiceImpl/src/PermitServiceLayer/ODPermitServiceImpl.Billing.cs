/*
 * Works out the days of a single-trip permit and whether it falls into more than one travel
 * period. getSinglePermitDuration turns the route's distance into a number of travel days.
 * getSinglePermitDurationDates walks calendar days from the effective date, marking each as a
 * travel day or not, until that many travel days are counted. It then hands the days to
 * getSingleTripStartDateEndDateList, which groups unbroken runs of travel days into periods.
 * getPermitHistDtoForEnq reuses the enquiries' history lookup.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using GenUtil.Dto.OO;
using GenUtil.Util;
using PermitDataLayer.Dao;

namespace PermitServiceLayer.Service.Impl
{
    public partial class ODPermitServiceImpl
    {
        public ODPermitHistDto getPermitHistDtoForEnq(int accountNbr, string permitCd, int permitCcyy, int seqNbr, int permitMm, int supNbr)
        {
            // The permit as it was at the supplement: its latest history row (the enquiries' history, latest first).
            return getPermitHistDtos(accountNbr, permitCd, (short)permitCcyy, seqNbr, (short)permitMm, (short)supNbr).FirstOrDefault();
        }

        public int getSinglePermitDuration(DateTime effectiveDate, McsPermitRouteDto route)
        {
            double distance;
            // The distance is parsed with the invariant culture, so "1,250.5" reads as 1250.5 on
            // any server; a missing route, text that does not parse or a distance of zero or less
            // gives the minimum of one day.
            if (route == null || !double.TryParse(route.TotalDist, NumberStyles.Number, CultureInfo.InvariantCulture, out distance) || distance <= 0)
            {
                return 1;
            }
            // Each started 500 km counts as a day: 1200 km gives 2.4, rounded up to 3; 500 km
            // gives 1; 501 km gives 2.
            return (int)Math.Ceiling(distance / 500);
        }

        public Dictionary<DateTime, bool> getSinglePermitDurationDates(DateTime effectiveDate, McsPermitOdowLoadDimDto loadDimension, int duration,
            ref bool is2570Permit, bool isBilling, AppErrors appErrors, string laneType, SessionContext context, bool weekendTravel)
        {
            Dictionary<DateTime, bool> dates = new Dictionary<DateTime, bool>();
            int travelDays = 0;
            // Math.Max makes a duration of zero or less still count one travel day, and the loop
            // stops on the day that reaches the count. Example: a Friday start with duration 2 and
            // no weekend travel gives Friday true, Saturday false, Sunday false and Monday true.
            for (DateTime day = effectiveDate.Date; travelDays < Math.Max(duration, 1); day = day.AddDays(1))
            {
                bool travel = weekendTravel || (day.DayOfWeek != DayOfWeek.Saturday && day.DayOfWeek != DayOfWeek.Sunday);
                dates.Add(day, travel);
                if (travel)
                {
                    travelDays++;
                }
            }
            List<DateTime> starts = new List<DateTime>();
            List<DateTime> ends = new List<DateTime>();
            getSingleTripStartDateEndDateList(dates, ref starts, ref ends);
            // Two or more periods mean non-travel days split the trip; with weekendTravel every
            // day is a travel day, so there is one period and the flag is false.
            is2570Permit = starts.Count > 1;
            return dates;
        }

        public void getSingleTripStartDateEndDateList(Dictionary<DateTime, bool> dates, ref List<DateTime> startDates, ref List<DateTime> endDates)
        {
            // start holds the first day of the run being read, and last holds the day before the
            // current one, so a run closed by a non-travel day ends on the travel day before it.
            DateTime? start = null;
            DateTime last = DateTime.MinValue;
            foreach (KeyValuePair<DateTime, bool> day in dates)
            {
                if (day.Value && start == null)
                {
                    start = day.Key;
                }
                else if (!day.Value && start != null)
                {
                    startDates.Add(start.Value);
                    endDates.Add(last);
                    start = null;
                }
                last = day.Key;
            }
            // Closes a run that lasts to the last date. The lists are only appended to. For Friday
            // true, Saturday false, Sunday false, Monday true, the starts are Friday and Monday
            // and the ends are Friday and Monday.
            if (start != null)
            {
                startDates.Add(start.Value);
                endDates.Add(last);
            }
        }

        public bool SingleTripWeekendEligibleCheck(DateTime startDate, McsPermitOdowLoadDimDto loadDimension, string laneType, SessionContext context)
        {
            // Only lane type "M" qualifies, in any letter case, and only when there is no load
            // dimension or its GrossWeightHtaF flag is not Constants.YES.
            return StringUtil.equalsIgnoreCase(laneType, "M") && (loadDimension == null || loadDimension.GrossWeightHtaF != Constants.YES);
        }
    }
}
