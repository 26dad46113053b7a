/*
 * Carries one vehicle's fee inputs as private fields behind get/set pairs with no checks, so
 * whatever a setter receives is exactly what readers get back; only the fee computation date also
 * has a formatted text getter.
 */
using System;
using System.Globalization;

namespace com.welvidex.feecalc.busobj
{
    /// <summary>
    /// A vehicle of the fleet, with what the fee calculators read from it.
    /// </summary>
    public class VehicleBase
    {
        /// <summary>
        /// Until set, fields keep their defaults: null strings, DateTime.MinValue dates, zero
        /// numbers and false.
        /// </summary>
        private string fuelType;
        private DateTime purchaseDate;
        private double purchasePrice;
        private int unladenWeight;
        private int weightGroupNumber;
        private DateTime feeComputationDate;
        private int months;
        private int axels;
        private string vehicleType;
        private int seats;
        private bool isPlugInFuel;

        /// <summary>The mainframe body style, e.g. TOW or PICK.</summary>
        public string MainFrameBodyStyle { get; set; }

        /// <summary>
        /// IsWrecker is stored on its own; setting MainFrameBodyStyle, say to TOW, does not change
        /// it.
        /// </summary>
        public bool IsWrecker { get; set; }

        public string getFuelType() { return fuelType; }
        public void setFuelType(string fuelType) { this.fuelType = fuelType; }

        public DateTime getPurchaseDate() { return purchaseDate; }
        public void setPurchaseDate(DateTime purchaseDate) { this.purchaseDate = purchaseDate; }

        public double getPurchasePrice() { return purchasePrice; }
        public void setPurchasePrice(double purchasePrice) { this.purchasePrice = purchasePrice; }

        public int getUnladenWeight() { return unladenWeight; }
        public void setUnladenWeight(int unladenWeight) { this.unladenWeight = unladenWeight; }

        public int getWeightGroupNumber() { return weightGroupNumber; }
        public void setWeightGroupNumber(int weightGroupNumber) { this.weightGroupNumber = weightGroupNumber; }

        /// <summary>
        /// The date the fees are computed for, as it is written in rate keys (yyyy-MM-dd).
        /// </summary>
        public string getFeeComputationDate() { return feeComputationDate.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture); }
        /// <summary>
        /// Returns the raw date. The text getter above uses the invariant culture so key text does
        /// not vary with the thread's culture; an unset date reads 0001-01-01.
        /// </summary>
        public DateTime getFeeComputationDateAsDate() { return feeComputationDate; }
        public void setFeeComputationDate(DateTime feeComputationDate) { this.feeComputationDate = feeComputationDate; }

        /// <summary>The months the registration runs (or ran, for a credit).</summary>
        public int getMonths() { return months; }
        /// <summary>
        /// No range check. If this value goes to FeeCalculator.getFeeRate, months must equal a
        /// table row's months exactly, so an unlisted value makes the lookup throw rather than
        /// round.
        /// </summary>
        public void setMonths(int months) { this.months = months; }

        public int getAxels() { return axels; }
        public void setAxels(int axels) { this.axels = axels; }

        public string getVehicleType() { return vehicleType; }
        public void setVehicleType(string vehicleType) { this.vehicleType = vehicleType; }

        public int getSeats() { return seats; }
        public void setSeats(int seats) { this.seats = seats; }

        public bool getIsPlugInFuel() { return isPlugInFuel; }
        public void setIsPlugInFuel(bool isPlugInFuel) { this.isPlugInFuel = isPlugInFuel; }
    }
}
