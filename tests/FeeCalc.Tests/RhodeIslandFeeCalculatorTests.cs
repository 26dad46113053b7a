/*
 * Drives the Rhode Island fee calculator for one truck through its new-fee and credit-fee entry
 * points and reads the figures it writes into a shared VehicleFeeResponse by hand-calculation key.
 * Each test builds the vehicle with truck, then calls run, which fixes the weight group, query,
 * fleet and travel shares before choosing getNewFees or getCreditFees; amount then parses the
 * written values. The surcharge theory varies the fleet's base jurisdiction, fuel and plug-in flag
 * and checks which surcharge row key is written.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris.ri;
using System;
using Xunit;

namespace FeeCalc.Tests
{
    /// <summary>
    /// RhodeIslandFeeCalculator03172026 over the shipped rate table (data/FeeRates.csv): a truck
    /// of 26000 for 12 months, base rate 372, surcharges EF 50, HF 30, PF 40. Fees are
    /// (base + surcharge) times the rounded share of travel: 37.499 gives 37.5 new, 25.004 gives
    /// 25 old.
    /// </summary>
    public class RhodeIslandFeeCalculatorTests
    {
        /// <summary>
        /// xUnit builds a new instance of the class for each test, so every test starts with a
        /// fresh calculator and an empty response.
        /// </summary>
        private readonly RhodeIslandFeeCalculator03172026 calculator = new RhodeIslandFeeCalculator03172026();
        private readonly VehicleFeeResponse response = new VehicleFeeResponse();

        /// <summary>
        /// Weight group 1 pairs with the weight that run sets for group 1, and the computation date
        /// equals the fleet's date there.
        /// </summary>
        private static VehicleBase truck(string fuel, int months = 12, bool plugIn = false)
        {
            var vehicle = new VehicleBase();
            vehicle.setWeightGroupNumber(1);
            vehicle.setFeeComputationDate(new DateTime(2026, 5, 17));
            vehicle.setMonths(months);
            vehicle.setFuelType(fuel);
            vehicle.setIsPlugInFuel(plugIn);
            vehicle.setVehicleType(VehicleTypes.TT);
            return vehicle;
        }

        /// <summary>
        /// The same response receives either the new or the credit figures; a test that needs a
        /// service type sets it on the response before calling.
        /// </summary>
        private void run(bool credit, string baseJurisdiction, string supplement, VehicleBase vehicle)
        {
            var weightGroup = new WeightGroupBase();
            weightGroup.setWeight(1, "RI", 26000);
            var query = new Query(baseJurisdiction, "RENEWAL", supplement);
            var fleet = new FleetBase(new DateTime(2026, 5, 17));
            var jurisdiction = new Jurisdiction("RI", 37.499, 25.004);
            if (credit)
                calculator.getCreditFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
            else
                calculator.getNewFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
        }

        /// <summary>
        /// Throws when the key was never written, since the value is then null.
        /// </summary>
        private double amount(string key) => double.Parse(response.get(key));

        // (372 + EF 50) * 0.375
        [Fact]
        public void NewFeesChargeTheBaseRateAndTheSurchargeForTheTravelShare()
        {
            run(false, "NY", null, truck(FuelTypes.ELECTRIC));

            // The whole lookup key of the base rate is compared, so any change in how the
            // calculator composes it fails here.
            Assert.Equal("RIRFTT0ALLA02026-05-172600012True", response.get(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY));
            Assert.Equal(50, amount(HandCalcKeys.NEW_ELECTRIC_FEE_RATE));
            Assert.Equal(158.25, amount(HandCalcKeys.NEW_FEE_BEFORE_ROUND));
        }

        // (372 + HF 30) * 0.25, the working of the base rate under the weight key.
        [Fact]
        public void CreditFeesCreditTheBaseRateAndTheSurchargeForTheOldTravelShare()
        {
            run(true, "ON", null, truck(FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE));

            // The old share 25.004 appears as 25 in the working, and 372 * 0.25 = 93.
            Assert.Equal("372*(25/100)=93", response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE));
            Assert.Null(response.get(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_COMPUTE));
            Assert.Equal(30, amount(HandCalcKeys.OLD_HYBRID_FEE_RATE));
            Assert.Equal(100.5, amount(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND));
        }

        // The surcharge row follows the fleet's base jurisdiction: HF 30 (402 * 0.375 = 150.75),
        // PF 40 (154.5) or none (139.5).
        [Theory]
        [InlineData("ON", "GASOLINE_ELECTRIC", false, "RIHF", 150.75)]
        [InlineData("KS", "HYBRID_ELECTRIC_GASOLINE", false, "RIPF", 154.5)]
        [InlineData("KS", "GASOLINE_ELECTRIC", false, null, 139.5)]
        [InlineData("BC", "ELECTRIC", true, "RIPF", 154.5)]
        [InlineData("FL", "HYBRID_ELECTRIC_GASOLINE", false, "RIPF", 154.5)]
        [InlineData("NY", "HYBRID_ELECTRIC_GASOLINE", false, "RIHF", 150.75)]
        public void HybridSurchargeFollowsTheBaseJurisdiction(string baseJurisdiction, string fuel, bool plugIn, string surchargeRow, double total)
        {
            run(false, baseJurisdiction, null, truck(fuel, plugIn: plugIn));

            string key = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY);
            // The null-conditional makes an absent key compare equal to the null row of the
            // no-surcharge case; otherwise the first four characters name the row.
            Assert.Equal(surchargeRow, key?.Substring(0, 4));
            Assert.Null(response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY));
            Assert.Equal(total, amount(HandCalcKeys.NEW_FEE_BEFORE_ROUND));
        }

        // A vehicle deleted in a combined supplement gets back the base rate only: 372 * 0.25.
        [Fact]
        public void DeletedVehicleGetsOnlyTheBaseRateCredit()
        {
            // The service type goes on the response before the call; with it, the electric
            // surcharge is written as zero and only 372 * 0.25 = 93 is credited.
            response.setServiceType(SupplementServiceTypes.DELETE_VEHICLE);
            run(true, "NY", SupplementServiceTypes.COMBINED, truck(FuelTypes.ELECTRIC));

            Assert.Equal("0", response.get(HandCalcKeys.OLD_ELECTRIC_FEE_RATE));
            Assert.Equal(93, amount(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND));
        }

        // Unlike California, nothing is written, not even a zero credit total.
        [Fact]
        public void NoMonthsGiveNoCredit()
        {
            // With zero months, the credit call writes neither the weight fee nor the credit
            // total.
            run(true, "NY", null, truck(FuelTypes.ELECTRIC, months: 0));

            Assert.Null(response.get(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE));
            Assert.Null(response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND));
        }
    }
}
