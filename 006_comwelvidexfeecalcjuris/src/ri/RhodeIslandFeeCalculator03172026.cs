/*
 * Computes a vehicle's share of a jurisdiction's fees twice: once for the new side, using the
 * jurisdiction's new percent of travel, and once for the credit side, using its old percent. Both
 * methods take the same path. They log the inputs, record and round the percent of travel, and
 * look up a base rate by seat count for buses or by gross weight for other vehicles. For non-bus
 * vehicles they then look up one extra electric or hybrid rate, chosen by the query's base
 * jurisdiction and the vehicle's fuel type. Each lookup writes its key string, its rate and, when
 * the rate is positive, a worked product into the shared VehicleFeeResponse, so the response also
 * serves as a hand-calculation trail. The final amount is the sum of the base and extra rates
 * times the percent over 100, stored before rounding; neither method returns a value.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.ri
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee steps of the base calculator; rate lookup, fee
    /// rounding, percent rounding, fee type, vehicle type and the debug key come from inherited
    /// members that are called unqualified below.
    /// </summary>
    public class RhodeIslandFeeCalculator03172026 : RhodeIslandFeeCalculator01012000
    {
        /// <summary>
        /// One logger shared by all instances; every message below ends with the debug key, so
        /// lines for one vehicle and jurisdiction can be grouped when reading the log.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RhodeIslandFeeCalculator03172026));

        /// <summary>
        /// Computes new fees.
        /// </summary>
        /// <param name="query">
        /// The query.
        /// </param>
        /// <param name="fleet">
        /// The Fleet.
        /// </param>
        /// <param name="jurisdiction">
        /// The Jurisdiction.
        /// </param>
        /// <param name="weightGroup">
        /// The weight group.
        /// </param>
        /// <param name="vehicle">
        /// The vehicle
        /// </param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once per call and appended to each log line, so entries from this call can be
            // told apart from entries written by other calls.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            // The null checks here only keep the logging from throwing, and a null argument is
            // logged as an empty value. The calculation below dereferences query, jurisdiction,
            // weightGroup, vehicle and response, so all of them must be non-null.
            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugKey);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugKey);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debugKey);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugKey);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugKey);

            // The raw percent is written to the response before rounding. The recorded entry is
            // therefore the unrounded value, while every product and total below uses the rounded
            // one.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            // Both rates start at zero and stay zero when no branch assigns them. A bus never gets
            // an extra rate, and a fuel type that no branch takes gets none either, so the total
            // then reduces to the base rate alone.
            double newFeeRate = 0.0, newHybridFeeRate = 0.0;
            // Gross weight for the vehicle's weight group in this jurisdiction; it is fetched for
            // every vehicle, but only the non-bus path uses it.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
            // Buses, vehicle type BS, are rated by seat count instead of weight and get no
            // electric or hybrid rate.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int noOfSeat = vehicle.getSeats();
                logger.Debug("noOfSeat = " + noOfSeat);
                // The key string is the same arguments handed to getFeeRate just below,
                // concatenated in order, so a reader of the trail can repeat the lookup. The zeros
                // and the boolean are appended as text, the boolean as True.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle)
                    + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + noOfSeat + vehicle.getMonths()
                        + true));
                // Same arguments as the key above, with the seat count in the slot that the
                // non-bus path fills with weight.
                newFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), noOfSeat,
                    vehicle.getMonths(),
                        true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + newFeeRate);
                // The worked product is recorded only for a positive rate; a zero or negative rate
                // leaves the compute entry unset.
                if (newFeeRate > 0)
                {
                    // roundedPart is only shown in the trail and does not feed the total. For a
                    // rate of 200 and a rounded percent of 25, the entry reads 200*(25/100)=
                    // followed by roundFee applied to 50.
                    double roundedPart = roundFee((newFeeRate) * (percentTravel / 100.0));
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_COMPUTE, newFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                }

            }
            else
            {
                // Non-bus vehicles are rated by gross weight, which is recorded first so the trail
                // shows the value used in the lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight + "");
                logger.Debug("MaximumGrossWeight = " + weight + debugKey);
                // Built from the same values passed to getFeeRate next, with the weight in the
                // slot the bus path uses for seats.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                    + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight
                        + vehicle.getMonths() + true);
                // Base rate keyed on this vehicle's own fee type and vehicle type; it is the one
                // rate every non-bus vehicle gets.
                newFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight,
                    vehicle.getMonths(),
                        true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + newFeeRate);
                // As on the bus path, the product is recorded only for a positive rate and is for
                // display only.
                if (newFeeRate > 0)
                {
                    double roundedPart = roundFee((newFeeRate) * (percentTravel / 100.0));

                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, newFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                }

                // The extra rate depends on the query's base jurisdiction, compared
                // case-insensitively. The tests run in order, the first match decides, and a
                // default branch covers any other base jurisdiction. Each branch maps fuel types
                // to fee type EF, HF or PF and looks it up with vehicle type AA, carrier ALL and
                // commodity class A.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
                    Jurisdictions.ONTARIO))
                {
                    // Under this base jurisdiction an electric vehicle takes fee type EF.
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC))
                    {
                        // The electric key uses the fixed fee type EF and vehicle type AA in place
                        // of the vehicle's own types, matching the lookup below.
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.EF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        // Electric rates go into the same variable as hybrid rates. Each branch is
                        // an if/else-if chain, so at most one extra rate is looked up per call,
                        // and one variable covers both in the total.
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.NON_GASOLINE_ELECTRIC,
                        FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                        FuelTypes.GASOLINE_ELECTRIC))
                    {
                        // The three hybrid and non-gasoline electric fuel types listed here share
                        // fee type HF; any other fuel type gets no extra rate under this base
                        // jurisdiction.
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.HF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.HF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
                    Jurisdictions.KANSAS))
                {
                    // Here gasoline hybrids take fee type PF, while the default branch rates them
                    // under HF.
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                    {
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.PF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.PF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        // Under this base jurisdiction, non-gasoline hybrids take HF.
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.HF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.HF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                    {
                        // Electric vehicles take EF; a fuel type matching none of the three tests
                        // gets no extra rate.
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.EF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
                    Jurisdictions.BRITISH_COLUMBIA))
                {
                    // The plug-in flag alone is enough to enter this branch, whatever the fuel
                    // type. Because it is tested before the electric branch, an electric vehicle
                    // flagged as plug-in is rated here rather than under EF.
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                            FuelTypes.GASOLINE_ELECTRIC,
                            FuelTypes.HYBRID_ELECTRIC_GASOLINE) || vehicle.getIsPlugInFuel())
                    {
                        // Plug-in vehicles take PF and the listed hybrids without the flag take
                        // HF. The same choice is repeated in the lookup so that key and rate stay
                        // in step.
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + (vehicle.getIsPlugInFuel() ? FeeTypes.PF : FeeTypes.HF) + VehicleTypes.AA
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            vehicle.getIsPlugInFuel() ? FeeTypes.PF : FeeTypes.HF, VehicleTypes.AA,
                            0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                    {
                        // Reached only for electric vehicles that are not flagged as plug-in.
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.EF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
                    Jurisdictions.FLORIDA))
                {
                    // Three fuel types qualify here and share one block. That block picks the fee
                    // type and the response keys from the fuel type instead of repeating the
                    // lookup for each type.
                    if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                        FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                    {
                        // Electric maps to EF, non-gasoline hybrid to HF and gasoline hybrid to
                        // PF.
                        var FEE_EQUIVALENT = StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC) ? FeeTypes.EF :
                            StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE) ? FeeTypes.HF :
                                StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE) ? FeeTypes.PF :
                                    (string)null;
                        // Only electric uses the electric key set; both hybrid kinds are written
                        // under the hybrid keys.
                        var FEE_RATE_KEY = StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC) ? HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY : HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY;


                        response.set(FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FEE_EQUIVALENT + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FEE_EQUIVALENT, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        // The rate and, below, the worked product follow the same
                        // electric-versus-hybrid split as the key, so all three entries for one
                        // vehicle land in the same set.
                        if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC))
                        {
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + newHybridFeeRate);
                        }
                        else
                        {
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + newHybridFeeRate);
                        }
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));

                            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC))
                            {
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE,newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                            }
                            else
                            {
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE,newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                            }

                        }
                    }
                }
                else {
                    // For any other base jurisdiction, electric takes EF and both gasoline and
                    // non-gasoline hybrids take HF. This first test uses the single-value compare
                    // rather than the Or form used above.
                    if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(),
                            FuelTypes.ELECTRIC))
                    {
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.EF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                            FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE)) {
	                    // Both hybrid kinds share the HF key and lookup in this branch.
	                    response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
		                    + FeeTypes.HF + VehicleTypes.AA + 0
		                    + CarrierTypes.ALL + CommadityClasses.A + 0
		                    + vehicle.getFeeComputationDate() + weight
		                    + vehicle.getMonths() + true);
                        newHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.HF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(),
                                true);
                        response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, "" + newHybridFeeRate);
                        if (newHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((newHybridFeeRate) * (percentTravel / 100.0));
                            response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_COMPUTE, newHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                        }
                    }
                }

            }
            // The formula string shows the unrounded rates and the rounded percent; the per-rate
            // rounded parts above are not used here. For rates 300 and 100 at 40 percent, it reads
            // (300+100) * (40/100).
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newFeeRate + "+" + newHybridFeeRate + ") * (" + percentTravel + "/" + 100 + ")");
            // Sums first, then scales: (300 + 100) * (40 / 100.0) = 160.
            double newFees = (newFeeRate + newHybridFeeRate)
                    * (percentTravel / 100.0);
            // Stored before any rounding of the total. This method does not round newFees, and the
            // value reaches callers only through this entry.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKey);
            // Logs the whole response, so the trail built above also appears in the debug output.
            logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debugKey);
            logger.Debug("EXIT" + debugKey);

        }

        /// <summary>
        /// Computes credit fees.
        /// </summary>
        /// <param name="query">
        /// The query.
        /// </param>
        /// <param name="fleet">
        /// The Fleet.
        /// </param>
        /// <param name="jurisdiction">
        /// The Jurisdiction.
        /// </param>
        /// <param name="weightGroup">
        /// The weight group.
        /// </param>
        /// <param name="vehicle">
        /// The vehicle
        /// </param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Mirrors the new-fee path for the credit side, using the old percent of travel and
            // the OLD_ and CREDIT_ response keys. Unlike the new side, it skips everything when
            // months is not positive and writes zero extra-rate entries where no extra rate
            // applies.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugKey);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugKey);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debugKey);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugKey);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugKey);
            // Both rates stay zero unless a lookup below assigns them.
            double oldFeeRate = 0.0, oldHybridFeeRate = 0.0;
            // Stays zero when months is not positive, in which case nothing reaches the response.
            double oldFees = 0;
            // A vehicle with zero or negative months gets no credit computation at all: no
            // percent, keys, rates or totals are written, and the exit log line is skipped too.
            if (vehicle.getMonths() > 0)
            {
                // Same record-then-round order as the new side, but with the jurisdiction's old
                // percent of travel.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);

                // Fetched for every vehicle; only the non-bus path uses it.
                int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                // Buses are rated by seat count, as on the new side.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int noOfSeat = vehicle.getSeats();
                    logger.Debug("noOfSeat = " + noOfSeat);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                        + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + noOfSeat
                            + vehicle.getMonths() + true);
                    // Lookup arguments match the key just written, with the seat count taking the
                    // weight slot.
                    oldFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle), getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), noOfSeat,
                            vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + oldFeeRate);
                    if (oldFeeRate > 0)
                    {
                        double roundedPart = roundFee((oldFeeRate) * (percentTravel / 100.0));

                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_COMPUTE, oldFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                    }
                    // Unlike the new side, the bus path writes explicit zeros for the old electric
                    // and hybrid rates, so these entries exist even though no extra rate is looked
                    // up.
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + 0);
                    response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + 0);

                }
                else
                {
                    // For non-bus vehicles, gross weight is recorded and used for the base rate,
                    // as on the new side.
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight + "");
                    logger.Debug("MaximumGrossWeight = " + weight + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                    // Base rate keyed on the vehicle's own fee type and vehicle type.
                    oldFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle), getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), weight,
                            vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + oldFeeRate);
                    if (oldFeeRate > 0)
                    {
                        double roundedPart = roundFee((oldFeeRate) * (percentTravel / 100.0));

                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, oldFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                    }
                    // When the query's supplement type is delete-vehicle or combined and this
                    // response's service type is delete-vehicle, no extra rate is credited. Both
                    // extra-rate entries are set to zero and oldHybridFeeRate stays zero. Both
                    // parts must hold; a combined query whose response has another service type
                    // goes on to the jurisdiction branches.
                    if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED)
                               && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                    {
                                     response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + 0);
                                     response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + 0);
                    }
                    else {
						// The jurisdiction and fuel-type mapping below matches the new-fee side
						// branch for branch, writing OLD_ keys. The one addition is that a fuel
						// type no branch takes gets explicit zero entries.
						if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
										Jurisdictions.ONTARIO))
								{
										if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
						FuelTypes.ELECTRIC))
										{
                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.EF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        // The electric credit rate is kept in oldHybridFeeRate, the single
                        // extra-rate variable, as on the new side.
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + oldHybridFeeRate);
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);

                        }
										}
										else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
												FuelTypes.NON_GASOLINE_ELECTRIC,
												FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
												FuelTypes.GASOLINE_ELECTRIC))
										{
                response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.HF + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.HF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + oldHybridFeeRate);
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);

                        }
										}
										else
										{
												// A fuel type outside the two groups above gets zero
												// entries for both extra rates, so both entries are
												// present in the response.
												response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, ""+0);
												response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, ""+0);
										}
                }
                else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
								Jurisdictions.KANSAS))
						{
							// Gasoline hybrids take PF under this base jurisdiction, as on the new
							// side.
							if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE)) {
							response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
								+ FeeTypes.PF + VehicleTypes.AA + 0
								+ CarrierTypes.ALL + CommadityClasses.A + 0
								+ vehicle.getFeeComputationDate() + weight
								+ vehicle.getMonths() + true);
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.PF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + oldHybridFeeRate);
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);

						}
						}
						else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE)) {
								// Non-gasoline hybrids take HF here.
								response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
			    + FeeTypes.HF + VehicleTypes.AA + 0
			    + CarrierTypes.ALL + CommadityClasses.A + 0
			    + vehicle.getFeeComputationDate() + weight
			    + vehicle.getMonths() + true);
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.HF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + oldHybridFeeRate);
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
						}
						}
						else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC)) {
								// Electric vehicles take EF here.
								response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
			    + FeeTypes.EF + VehicleTypes.AA + 0
			    + CarrierTypes.ALL + CommadityClasses.A + 0
			    + vehicle.getFeeComputationDate() + weight
			    + vehicle.getMonths() + true);
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + oldHybridFeeRate);
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);

						}
						}else{
								// A fuel type matching none of the three tests above gets zero
								// entries for both extra rates.
								response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, ""+0);
								response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, ""+0);
						}
						}
						else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
								Jurisdictions.BRITISH_COLUMBIA))
						{
							// The plug-in flag again routes a vehicle here whatever its fuel type,
							// ahead of the electric test. Flagged vehicles get PF and the others
							// get HF.
							if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                            FuelTypes.GASOLINE_ELECTRIC,
                            FuelTypes.HYBRID_ELECTRIC_GASOLINE) || vehicle.getIsPlugInFuel()) {
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                            + (vehicle.getIsPlugInFuel() ? FeeTypes.PF: FeeTypes.HF) + VehicleTypes.AA
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            vehicle.getIsPlugInFuel() ? FeeTypes.PF: FeeTypes.HF, VehicleTypes.AA,
                            0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + oldHybridFeeRate);
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
						}
						}
						else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC)) {
								response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
			    + FeeTypes.EF + VehicleTypes.AA + 0
			    + CarrierTypes.ALL + CommadityClasses.A + 0
			    + vehicle.getFeeComputationDate() + weight
			    + vehicle.getMonths() + true);
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + oldHybridFeeRate);
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);

						}
						}else{
								// A vehicle that is neither plug-in, a listed hybrid nor electric
								// gets zero for both extra-rate entries.
								response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, ""+0);
								response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, ""+0);
						}
						}
						else if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),
								Jurisdictions.FLORIDA))
						{
								// Same single block as the new side: the fuel type picks EF, HF or
								// PF, and decides whether the electric or the hybrid keys are
								// written.
								if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
						FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                        FuelTypes.HYBRID_ELECTRIC_GASOLINE))
										{
                            // Electric maps to EF, non-gasoline hybrid to HF and gasoline hybrid
                            // to PF.
                            var FEE_EQUIVALENT = StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC) ? FeeTypes.EF :
                                                 StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE) ? FeeTypes.HF :
                                                         StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE) ? FeeTypes.PF :
                                                        (string)null;

                            var FEE_RATE_KEY = StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC) ? HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY : HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY;

                        response.set(FEE_RATE_KEY , jurisdiction.getJurisdiction()
                            + FEE_EQUIVALENT + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);
                        oldHybridFeeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                             FEE_EQUIVALENT, VehicleTypes.AA, 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            weight, vehicle.getMonths(), true);
                            
                        // The rate and worked product follow the key's electric-versus-hybrid
                        // split.
                        if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC))
                        {
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + oldHybridFeeRate);
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + oldHybridFeeRate);
                        }
                        if (oldHybridFeeRate > 0)
                        {
                            double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

                            if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                        FuelTypes.ELECTRIC))
                            {
                            response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                            }
                            else
                            {
                            response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
                            }

						}
						}
						else{
								// Other fuel types get zero entries for both extra rates.
								response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, ""+0);
								response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, ""+0);
								}
							}
						else {
							// For the default base jurisdiction, electric takes EF and both hybrid
							// kinds take HF, as on the new side.
							if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(),
									FuelTypes.ELECTRIC))
							{
								response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction()
										+ FeeTypes.EF + VehicleTypes.AA + 0
										+ CarrierTypes.ALL + CommadityClasses.A + 0
										+ vehicle.getFeeComputationDate() + weight
										+ vehicle.getMonths() + true);
								oldHybridFeeRate = getFeeRate(
										jurisdiction.getJurisdiction(),
										FeeTypes.EF, VehicleTypes.AA, 0,
										CarrierTypes.ALL, CommadityClasses.A, 0,
										vehicle.getFeeComputationDate(),
										weight, vehicle.getMonths(),
										true);
								response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, "" + oldHybridFeeRate);
								if (oldHybridFeeRate > 0)
								{
									double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

									response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
								}
							}
							else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
									FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE)) {
								response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction()
										+ FeeTypes.HF + VehicleTypes.AA + 0
										+ CarrierTypes.ALL + CommadityClasses.A + 0
										+ vehicle.getFeeComputationDate() + weight
										+ vehicle.getMonths() + true);
								oldHybridFeeRate = getFeeRate(
										jurisdiction.getJurisdiction(),
										FeeTypes.HF, VehicleTypes.AA, 0,
										CarrierTypes.ALL, CommadityClasses.A, 0,
										vehicle.getFeeComputationDate(),
										weight, vehicle.getMonths(),
										true);
								response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, "" + oldHybridFeeRate);
								if (oldHybridFeeRate > 0)
								{
									double roundedPart = roundFee((oldHybridFeeRate) * (percentTravel / 100.0));

									response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_COMPUTE, oldHybridFeeRate + "*(" + percentTravel + "/" + 100 + ")=" + roundedPart);
								}
							}
							else {
									// Any other fuel type sets both extra-rate entries to zero.
									response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, ""+0);
									response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, ""+0);
								}
						}
                }
                }

                // Written only inside the months guard, so a vehicle with no months has no credit
                // formula or total in the response. The string shows unrounded rates and the
                // rounded old percent.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldFeeRate + "+" + oldHybridFeeRate + ") * (" + percentTravel + "/" + 100 + ")");
                // Worked case: a base rate of 500 with no extra rate at a rounded old percent of
                // 20 gives (500 + 0) * (20 / 100.0) = 100.
                oldFees = (oldFeeRate + oldHybridFeeRate)
                        * (percentTravel / 100.0);
				// Stored before rounding, like the new-side total; this is the only response entry
				// holding the credit total.
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
				logger.Debug("oldFees = " + oldFees + debugKey);
				logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debugKey);
				logger.Debug("EXIT" + debugKey);
            }
        }
    }
}
