using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris.ca;
using System;
using System.Collections.Generic;
using Xunit;

namespace FeeCalc.Tests
{
    /// <summary>
    /// CaliforniaFeeCalculator05172026 over the shipped rate table (data/FeeRates.csv). The
    /// vehicle: unladen 4000, 2 axles, bought 2024-03-01 for 25000.40, so 2 years in service on
    /// 2026-05-17 and a licence fee of 52/10000 * 25000 = 130 a year.
    /// </summary>
    public class CaliforniaFeeCalculatorTests
    {
        private readonly CaliforniaFeeCalculator05172026 calculator = new CaliforniaFeeCalculator05172026();
        private readonly VehicleFeeResponse response = new VehicleFeeResponse();

        private static VehicleBase vehicle(int months, string fuel = "GASOLINE")
        {
            var vehicle = new VehicleBase();
            vehicle.setWeightGroupNumber(1);
            vehicle.setFeeComputationDate(new DateTime(2026, 5, 17));
            vehicle.setPurchaseDate(new DateTime(2024, 3, 1));
            vehicle.setPurchasePrice(25000.40);
            vehicle.setUnladenWeight(4000);
            vehicle.setAxels(2);
            vehicle.setMonths(months);
            vehicle.setFuelType(fuel);
            vehicle.setVehicleType(VehicleTypes.AA);
            return vehicle;
        }

        private static WeightGroupBase weightGroup(int maxGrossWeight)
        {
            var weightGroup = new WeightGroupBase();
            weightGroup.setWeight(1, "CA", maxGrossWeight);
            return weightGroup;
        }

        private void newFees(string baseJurisdiction, int maxGrossWeight, VehicleBase vehicle)
        {
            calculator.getNewFees(new Query(baseJurisdiction, "RENEWAL", null), new FleetBase(new DateTime(2026, 5, 17)),
                new Jurisdiction("CA", 37.5, 25), weightGroup(maxGrossWeight), vehicle, response);
        }

        private void creditFees(string service, string supplement, int maxGrossWeight, VehicleBase vehicle)
        {
            calculator.getCreditFees(new Query("ON", service, supplement), new FleetBase(new DateTime(2026, 5, 17)),
                new Jurisdiction("CA", 37.5, 25), weightGroup(maxGrossWeight), vehicle, response);
        }

        private double amount(string key) => double.Parse(response.get(key));

        // Up to 10000: UF 132 + RF(AA) 74 + licence 130. From 10001: RF(TT) 90 + CF 332 + GF 28
        // + AF 44 + licence 130. The travel share is recorded but not charged.
        [Theory]
        [InlineData(10000, "CARFAA", 336)]
        [InlineData(10001, "CARFTT", 624)]
        public void NewFeesChargeThePartsOfTheWeightBand(int maxGrossWeight, string registrationRow, double total)
        {
            newFees("ON", maxGrossWeight, vehicle(12));

            Assert.StartsWith(registrationRow, response.get(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY));
            Assert.Equal(maxGrossWeight <= 10000, response.get(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY) != null);
            Assert.Equal(maxGrossWeight > 10000, response.get(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY) != null);
            Assert.Equal(130, amount(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE));
            Assert.Equal(total, amount(HandCalcKeys.NEW_FEE_BEFORE_ROUND));
        }

        // Six months paid: UF 66 + RF 37 (looked up with the credit flag false) + licence 130 * 6 / 12.
        [Fact]
        public void CreditFeesCreditThePartsPaid()
        {
            creditFees("RENEWAL", null, 10000, vehicle(6));

            Assert.Equal(66, amount(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE));
            Assert.EndsWith("False", response.get(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY));
            Assert.Equal(37, amount(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE));
            Assert.Equal(65, amount(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE));
            Assert.Equal(168, amount(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND));
        }

        // An electric vehicle pays EF 118 in place of UF (light) or CF (heavy). A gasoline hybrid
        // counts as electric only for a fleet based in Florida, British Columbia or Kansas.
        [Theory]
        [InlineData("ELECTRIC", "ON", 10000, true, 322)]
        [InlineData("HYBRID_ELECTRIC_GASOLINE", "FL", 10000, true, 322)]
        [InlineData("HYBRID_ELECTRIC_GASOLINE", "ON", 10000, false, 336)]
        [InlineData("ELECTRIC", "ON", 10001, true, 410)]
        public void ElectricVehiclesPayTheElectricFee(string fuel, string baseJurisdiction, int maxGrossWeight, bool electric, double total)
        {
            newFees(baseJurisdiction, maxGrossWeight, vehicle(12, fuel));

            Assert.Equal(electric, response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY) != null);
            Assert.Null(response.get(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY));
            Assert.Equal(total, amount(HandCalcKeys.NEW_FEE_BEFORE_ROUND));
        }

        // An electric vehicle's credit: EF 118 (the credit row, flag false) + RF 74 + licence 130.
        [Fact]
        public void ElectricVehiclesAreCreditedTheElectricFee()
        {
            creditFees("RENEWAL", null, 10000, vehicle(12, "ELECTRIC"));

            Assert.EndsWith("False", response.get(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY));
            Assert.Equal(118, amount(HandCalcKeys.OLD_ELECTRIC_FEE_RATE));
            Assert.Null(response.get(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY));
            Assert.Equal(322, amount(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND));
        }

        // A weight between rows takes the row of its bracket, the next one up: unladen 3500 the
        // UF row 4000 (132), gross 9000 the RF row 10000 (74); with the licence 130, 336. Above the
        // last row there is no rate.
        [Fact]
        public void WeightsArePricedByTheirBracket()
        {
            VehicleBase light = vehicle(12);
            light.setUnladenWeight(3500);
            newFees("ON", 9000, light);

            Assert.Equal(132, amount(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE));
            Assert.Equal(74, amount(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE));
            Assert.Equal(336, amount(HandCalcKeys.NEW_FEE_BEFORE_ROUND));

            light.setUnladenWeight(4100);
            Assert.Throws<KeyNotFoundException>(() => newFees("ON", 9000, light));
        }

        // A plate transfer in a combined supplement credits one month fewer (UF for 5 months, 55)
        // and no registration, GF, AF or licence fee.
        [Fact]
        public void PlateTransferCreditsOnlyTheWeightFeeLessAMonth()
        {
            creditFees(ServiceTypes.PLATE_TRANSFER, SupplementServiceTypes.COMBINED, 10000, vehicle(6));

            Assert.Null(response.get(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE));
            Assert.Null(response.get(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE));
            Assert.Equal(55, amount(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND));
        }

        [Fact]
        public void NoMonthsGiveNoCredit()
        {
            creditFees("RENEWAL", null, 10000, vehicle(0));

            Assert.Null(response.get(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE));
            Assert.Equal("0", response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND));
        }

        // AF is looked up for at most 12 months; its recorded key names that same row.
        [Fact]
        public void CtipKeyNamesTheRowOfTheCappedMonths()
        {
            newFees("ON", 10001, vehicle(14));
            creditFees("RENEWAL", null, 10001, vehicle(14));

            Assert.Equal("CAAFAA0ALLA02026-05-171000112True", response.get(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY));
            Assert.Equal("CAAFAA0ALLA02026-05-171000112True", response.get(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY));
            Assert.Equal(44, amount(HandCalcKeys.NEW_VEHICLE_CTIP_FEE));
        }
    }
}
