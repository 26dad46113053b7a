using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace com.welvidex.feecalc.juris
{
    /// <summary>
    /// Base of every jurisdiction fee calculator. It holds the rate lookup and the rounding rules
    /// that the calculators share. Rates come from the rate table shipped with the library
    /// (data/FeeRates.csv), which is read once.
    /// </summary>
    public abstract class FeeCalculator
    {
        private const string RATE_TABLE = "com.welvidex.feecalc.FeeRates.csv";

        private static readonly Lazy<Dictionary<string, SortedList<int, double>>> rates = new Lazy<Dictionary<string, SortedList<int, double>>>(readRates);

        /// <summary>
        /// Writes the fees owed for the new registration into the response.
        /// </summary>
        public abstract void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response);

        /// <summary>
        /// Writes the fees already paid, which are credited back, into the response.
        /// </summary>
        public abstract void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response);

        /// <summary>
        /// Looks up the rate row whose other key columns equal the arguments and whose quantity is
        /// the quantity's bracket: the smallest at or above it. The quantity is a weight, a number
        /// of years or a number of seats, as the fee type needs; the months are the term the amount
        /// is for and match exactly. A missing row is an error in the table, not a zero fee.
        /// </summary>
        protected double getFeeRate(string jurisdiction, string feeType, string vehicleType, int axles, string carrierType, string commodityClass, int rateCode, string feeComputationDate, int quantity, int months, bool flag)
        {
            SortedList<int, double> brackets;
            if (rates.Value.TryGetValue(rateKey(jurisdiction, feeType, vehicleType, axles, carrierType, commodityClass, rateCode, feeComputationDate, months, flag), out brackets))
                foreach (KeyValuePair<int, double> row in brackets)
                    if (row.Key >= quantity)
                        return row.Value;
            throw new KeyNotFoundException("No fee rate in " + RATE_TABLE + " for " + string.Join("|", jurisdiction, feeType, vehicleType, axles, carrierType, commodityClass, rateCode, feeComputationDate, quantity, months, flag));
        }

        /// <summary>
        /// Fees are rounded to the cent, halves away from zero.
        /// </summary>
        protected double roundFee(double fee)
        {
            return (double)Math.Round((decimal)fee, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// A percentage of travel is rounded to two decimals of a percent (37.499 becomes 37.5).
        /// </summary>
        protected double roundPercentageTravel(double percentTravel)
        {
            return (double)Math.Round((decimal)percentTravel, 2, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// The text that every log line of one calculation carries.
        /// </summary>
        protected string debugKey(VehicleBase vehicle, Jurisdiction jurisdiction)
        {
            return " [" + jurisdiction.getJurisdiction() + ", weight group " + vehicle.getWeightGroupNumber() + "]";
        }

        /// <summary>
        /// The key of the rows that differ only in their quantity.
        /// </summary>
        private static string rateKey(string jurisdiction, string feeType, string vehicleType, int axles, string carrierType, string commodityClass, int rateCode, string feeComputationDate, int months, bool flag)
        {
            return string.Join("|", jurisdiction, feeType, vehicleType, axles, carrierType, commodityClass, rateCode, feeComputationDate, months, flag);
        }

        private static Dictionary<string, SortedList<int, double>> readRates()
        {
            var table = new Dictionary<string, SortedList<int, double>>(StringComparer.OrdinalIgnoreCase);
            using (Stream stream = typeof(FeeCalculator).Assembly.GetManifestResourceStream(RATE_TABLE))
            using (var reader = new StreamReader(stream))
            {
                // The first line names the columns: the eleven key columns in getFeeRate's
                // argument order, then the rate.
                reader.ReadLine();
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    if (line.Trim().Length == 0)
                        continue;
                    string[] c = line.Split(',');
                    string key = rateKey(c[0].Trim(), c[1].Trim(), c[2].Trim(), int.Parse(c[3]), c[4].Trim(), c[5].Trim(), int.Parse(c[6]), c[7].Trim(), int.Parse(c[9]), bool.Parse(c[10].Trim()));
                    if (!table.ContainsKey(key))
                        table.Add(key, new SortedList<int, double>());
                    table[key].Add(int.Parse(c[8]), double.Parse(c[11], CultureInfo.InvariantCulture));
                }
            }
            return table;
        }
    }
}
