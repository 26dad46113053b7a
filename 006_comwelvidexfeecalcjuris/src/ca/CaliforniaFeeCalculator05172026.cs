/*
 * Computes the California fee components for one vehicle in two passes, a new-fee pass and a
 * credit pass keyed OLD_ and CREDIT_, looking up each rate through the inherited getFeeRate. For
 * every component, the lookup key and the value found are written into the shared
 * VehicleFeeResponse so a hand calculation can be rebuilt; only the unrounded total is stored.
 * Maximum gross weight splits the path: at 10000 or less a vehicle gets the unladen weight fee,
 * above that the CF, GF and AF fees. isElectricVehicle swaps the weight fees for the EF fee, and
 * the business service type decides whether the full-year fees apply.
 */
namespace com.welvidex.feecalc.juris.ca
{
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	/// <summary>
	/// Overrides only getNewFees and getCreditFees; debugKey, getFeeRate, roundFee,
	/// getRoundedPurchasePrice, roundPercentageTravel and getYearsSincePurchage come from
	/// CaliforniaFeeCalculator06052023 or its bases.
	/// </summary>
	public class CaliforniaFeeCalculator05172026 : CaliforniaFeeCalculator06052023
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator05172026));

		/// <summary>
		/// Fuel types that count as electric in every base jurisdiction.
		/// </summary>
		private static readonly string[] CA_ELECTRIC_FUEL_TYPES = { FuelTypes.ELECTRIC };

		/// <summary>
		/// Fuel types that count as electric only when the base jurisdiction is one of the three
		/// listed in isElectricVehicle.
		/// </summary>
		private static readonly string[] ADDITIONAL_ELECTRIC_FUEL_TYPES = { FuelTypes.HYBRID_ELECTRIC_GASOLINE };

		/// <summary>
		/// Returns false for a null fuel type before any match is tried. A hybrid counts as
		/// electric only for the listed base jurisdictions; for any other base it falls through to
		/// false.
		/// </summary>
		private bool isElectricVehicle(VehicleBase vehicle, Query query)
		{
			string fuelType = vehicle.getFuelType();
			if (fuelType == null)
				return false;
			if (StringUtils.equalsIgnoreCaseOr(fuelType, CA_ELECTRIC_FUEL_TYPES))
				return true;
			// The base jurisdiction comes from the query, not from the jurisdiction being charged,
			// so the same vehicle can be electric in one fleet and not in another.
			if (StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.FLORIDA, Jurisdictions.BRITISH_COLUMBIA, Jurisdictions.KANSAS))
				return StringUtils.equalsIgnoreCaseOr(fuelType, ADDITIONAL_ELECTRIC_FUEL_TYPES);
			return false;
		}

		/// <summary>
		/// Builds the new-registration fees. Each component starts at 0 and stays 0 when its
		/// condition fails, so the sum at the end always has seven terms. The three service types
		/// checked below skip the full-year fees (RF, GF, AF and the licence fee) but still get the
		/// unladen weight, electric and CF fees.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// Years are counted up to the fleet effective date here, while the credit pass counts
			// to the fee computation date.
			int yearsInService = this.getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
			logger.Debug("YearsInService = " + yearsInService);
			// The weight comes from the vehicle's weight group for this jurisdiction, not from the
			// vehicle itself. Every weight branch below tests this value.
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);
			int vehicleUnladenWeight = vehicle.getUnladenWeight();
			response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
			logger.Debug("VehicleUnladenWeight = " + vehicleUnladenWeight);
			double vehicleUnladenWeightFee = 0;
			// For an int, "< 10001" and "> 10000" are exact complements, so a vehicle of exactly
			// 10000 takes this light branch and none of the heavy ones.
			if (maximumGrossWeight < 10001 && !this.isElectricVehicle(vehicle, query))
			{
				// The key is built from the same arguments as the getFeeRate call below, so the
				// hand calculation shows exactly which lookup was made (a weight between rows takes
				// the row of its bracket). Keep the two in step when either one changes.
				response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA + this.getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleUnladenWeight + vehicle.getMonths() + true);
				vehicleUnladenWeightFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, this.getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicle.getMonths(), true);
				logger.Debug("VehicleUnladenWeightFee = " + vehicleUnladenWeightFee);
			}
			// Written even when the branch was skipped, so the hand calculation shows 0 for an
			// electric or heavy vehicle.
			response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, vehicleUnladenWeightFee.ToString() + "");
			double electricFee = 0;
			// The electric fee is looked up with axle count 0 and the unladen weight, over the
			// vehicle's full months.
			if (isElectricVehicle(vehicle, query))
			{
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleUnladenWeight + vehicle.getMonths() + true);
				electricFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFee.ToString() + "");
				logger.Debug("Electric VehicleRegistrationFee (EF) = " + electricFee);
			}
			double vehicleRegistrationFee = 0;
			// The service type is compared with Equals on the constant, so a null service type
			// counts as none of the three and the fee is charged.
			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
			{
				//Fee Calculated on Full year irrespective of vehcicle Months
				int vehicleMonth = vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths();
				// Weight 10000 is looked up as vehicle type AA and 10001 as TT; the weight itself
				// is also part of the key.
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + (maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicleMonth + true);
				vehicleRegistrationFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicleMonth, true);
				logger.Debug("VehicleRegistrationFee (RF) = " + vehicleRegistrationFee);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, vehicleRegistrationFee.ToString() + "");
			}
			double cvraMotorVehicleWeightFee = 0, ctipMotorVehicleFee = 0, cvraMotorVehicleFee = 0;
			// The commercial weight fee is prorated by the vehicle's months, unlike the clamped
			// month count used for RF and GF.
			if (maximumGrossWeight > 10000 && !this.isElectricVehicle(vehicle, query))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				cvraMotorVehicleWeightFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, cvraMotorVehicleWeightFee.ToString() + "");
				logger.Debug("CVRAMotorVehicleWeightFee = " + cvraMotorVehicleWeightFee);
			}

			// GF passes weight 0 to the lookup, so one rate applies to every heavy vehicle
			// regardless of its weight.
			if ((maximumGrossWeight > 10000) && !ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
			{
				//Fee Calculated on Full year irrespective of vehcicle Months
				int vehicleMonth = vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths();
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicleMonth + true);
				cvraMotorVehicleFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicleMonth, true);
				response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, cvraMotorVehicleFee.ToString() + "");
				logger.Debug("CVRAMotorVehicleFee = " + cvraMotorVehicleFee);
				// AF is charged only when all three exclusions pass: the vehicle type is not BS,
				// the body style is neither TOW nor PICK, and IsWrecker is false. In every other
				// case it stays 0.
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
					{
						if (!vehicle.IsWrecker)
						{

							response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicleMonth + true);
							ctipMotorVehicleFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicleMonth, true);
							response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, ctipMotorVehicleFee.ToString() + "");
							logger.Debug("CTIPMotorVehicleFee = " + ctipMotorVehicleFee);
						}
					}
				}
			}
			double vehicleLicenceFee = 0;

			if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
			{
				if (maximumGrossWeight < 10001)
				{
					// UR and TR are looked up by years in service with months fixed at 12, so the
					// rate found is a full-year rate; proration happens later.
					response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
					vehicleLicenceFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
					vehicleLicenceFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
				}
				logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
				double vehiclePurchasePrice = vehicle.getPurchasePrice();
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, vehiclePurchasePrice.ToString() + "");
				logger.Debug("Vehicle Purchase price = " + vehiclePurchasePrice);
				vehiclePurchasePrice = getRoundedPurchasePrice(vehiclePurchasePrice);
				response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, vehiclePurchasePrice.ToString() + "");
				logger.Debug("Rounded Vehicle Purchase price = " + vehiclePurchasePrice);
				// The table rate is per 10000 of price: a rate of 65 becomes 0.0065, and with a
				// rounded price of 20000 that gives 130 before roundFee.
				vehicleLicenceFee = (vehicleLicenceFee / 10000);
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFee+" * "+ vehiclePurchasePrice);
				vehicleLicenceFee = vehicleLicenceFee * vehiclePurchasePrice;
				vehicleLicenceFee = roundFee(vehicleLicenceFee);
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, vehicleLicenceFee.ToString() + "");
				// The formula and fee keys are set a second time for the proration step, using the
				// vehicle's unclamped months; for example, 130 over 6 months gives 130 * 6 / 12 =
				// 65 before rounding.
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFee+ " * "+ vehicle.getMonths() + " / "+12);
				vehicleLicenceFee = (vehicleLicenceFee * vehicle.getMonths() / 12);
				// Rounding happens twice, after the price multiply and after proration, so the
				// result can differ from rounding once.
				vehicleLicenceFee = roundFee(vehicleLicenceFee);
				response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, vehicleLicenceFee.ToString() + "");
				logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee);
			}
			// The travel percentage is rounded and recorded for the hand calculation; the sum
			// below does not multiply by it.
			double percentTravelNew = jurisdiction.getPercentTravelNew();
			percentTravelNew = roundPercentageTravel(percentTravelNew);

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString() + "");
			// The order here is the display order of the hand calculation and differs from the
			// summing and logging order below; the total is the same.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, vehicleUnladenWeightFee + "+" + vehicleRegistrationFee + "+" + electricFee + "+" + cvraMotorVehicleWeightFee + "+" + cvraMotorVehicleFee + "+" + ctipMotorVehicleFee + "+" + vehicleLicenceFee);
			double newFees = vehicleUnladenWeightFee + cvraMotorVehicleWeightFee + vehicleRegistrationFee + vehicleLicenceFee + electricFee + ctipMotorVehicleFee + cvraMotorVehicleFee;
			logger.Debug("newFees = (" + vehicleUnladenWeightFee + "+" + cvraMotorVehicleWeightFee + "+" + vehicleRegistrationFee + "+" + electricFee + "+" + vehicleLicenceFee + "+" + ctipMotorVehicleFee + "+" + cvraMotorVehicleFee + ")");
			// Stored before any final rounding.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() + "");
			logger.Debug("newFees = " + newFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Builds the credit for the old registration with the same components as getNewFees.
		/// PLATE_TRANSFER is added to the excluded service types, and EF and RF pass false as the
		/// last lookup argument where the new pass passes true.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			double fees = 0;

			// With zero or negative months, no component is computed and the credit recorded is 0.
			if (vehicle.getMonths() > 0)
			{
				// Years in service here run to the fee computation date, so a vehicle can land in
				// a different UR or TR row than in the new pass.
				int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString() + "");
				logger.Debug("YearsInService = " + yearsInService);
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString() + "");
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);
				int vehicleUnladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString() + "");
				logger.Debug("VehicleUnladenWeight = " + vehicleUnladenWeight);
				// True only for a COMBINED supplement on a PLATE_TRANSFER service, each compared
				// through equalsIgnoreCaseOr.
				bool isPwtCombined = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
						&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

				// The non-short-circuit | evaluates both sides, which is harmless here. An
				// add-with-transfer or combined plate transfer loses one month: 7 months gives 6,
				// and 1 month gives 0.
				int vehicleMonths = SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | isPwtCombined
						? vehicle.getMonths() - 1
						: vehicle.getMonths();

				double unladenWeightFee = 0;

				if (maximumGrossWeight < 10001 && !this.isElectricVehicle(vehicle, query))
				{
					// The key is recorded even when vehicleMonths is 0 and no lookup is made.
					response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA + this.getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleUnladenWeight + vehicleMonths + true);
					// A reduced month count of 0 forces a zero fee without calling getFeeRate.
					if (vehicleMonths == 0)
					{
						unladenWeightFee = 0;
					}
					else
					{
						unladenWeightFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, this.getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicleMonths, true);
					}

					logger.Debug("VehicleUnladenWeightFee = " + unladenWeightFee);
				}
				response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, unladenWeightFee.ToString() + "");

				double electricFee = 0;
				if (isElectricVehicle(vehicle, query))
				{
					response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleUnladenWeight + vehicleMonths + false);
					if (vehicleMonths == 0)
					{
						electricFee = 0;
					}
					else
					{
						// Unlike the new pass, this lookup passes false as the final argument, as
						// does the RF credit.
						electricFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicleMonths, false);
					}

					logger.Debug("Electric VehicleRegistrationFee (EF) credit = " + electricFee);
					response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFee.ToString() + "");
				}

				double vehicleRegistrationFee = 0;
				// RF, GF, AF and the licence credit are also skipped for PLATE_TRANSFER, which the
				// new pass still charges.
				if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
				{
					//Fee Calculated on Full year irrespective of vehcicle Months
					int vehicleMonth = vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths();
					// RF uses the unreduced months clamped to 12, not the vehicleMonths that was
					// reduced above.
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + (maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicleMonth + false);
					vehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicleMonth, false);
					logger.Debug("VehicleRegistrationFee (RF) credit = " + vehicleRegistrationFee);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, vehicleRegistrationFee.ToString() + "");
				}
				double weightFee = 0, cvraMotorVehicleFee = 0, ctipMotorVehicleFee = 0;
				if (maximumGrossWeight > 10000 && !this.isElectricVehicle(vehicle, query))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicleMonths + true);
					// Zero reduced months gives no weight fee credit, as with UF and EF.
					if (vehicleMonths == 0)
					{
						weightFee = 0;
					}
					else
					{
						weightFee = vehicleMonths == 0 ? 0 : getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicleMonths, true);
					}

					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, weightFee.ToString() + "");
					logger.Debug("CVRAMotorVehicleWeightFee = " + weightFee);
				}

				if ((maximumGrossWeight > 10000) && !ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
				{

					//Fee Calculated on Full year irrespective of vehcicle Months
					int vehicleMonth = vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths();
					// GF credit uses weight 0 and the clamped unreduced months, as in the new
					// pass.
					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicleMonth + true);
					cvraMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicleMonth, true);
					response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, cvraMotorVehicleFee.ToString() + "");
					logger.Debug("CVRAMotorVehicleFee = " + cvraMotorVehicleFee);
					if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
					{
						if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
						{
							if (!vehicle.IsWrecker)
							{
								// The same three exclusions as in the new pass decide whether the
								// AF credit applies.
								response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicleMonth + true);
								ctipMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicleMonth, true);
								response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, ctipMotorVehicleFee.ToString() + "");
								logger.Debug("CTIPMotorVehicleFee = " + ctipMotorVehicleFee);
							}
						}
					}
				}
				double vehicleLicenceFee = 0;
				if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService())
						&& !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
				{
					if (maximumGrossWeight < 10001)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
						vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
						vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
					}
					logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
					double vehiclePurchasePrice = vehicle.getPurchasePrice();
					response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, vehiclePurchasePrice.ToString() + "");
					logger.Debug("Vehicle Purchase price = " + vehiclePurchasePrice);
					vehiclePurchasePrice = getRoundedPurchasePrice(vehiclePurchasePrice);
					response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, vehiclePurchasePrice.ToString() + "");
					logger.Debug("Rounded Vehicle Purchase price = " + vehiclePurchasePrice);
					// The same per-10000 conversion as the new pass applies, with rounding after
					// the price multiply and again after proration.
					vehicleLicenceFee = (vehicleLicenceFee / 10000);
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFee+" * "+ vehiclePurchasePrice);
					vehicleLicenceFee = vehicleLicenceFee * vehiclePurchasePrice;
					vehicleLicenceFee = roundFee(vehicleLicenceFee);
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, vehicleLicenceFee.ToString() + "");
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFee+ " * "+ vehicle.getMonths() + " / "+12);
					// Proration uses vehicle.getMonths(), not the reduced vehicleMonths, so a
					// transfer does not lower the licence credit.
					vehicleLicenceFee = (vehicleLicenceFee * vehicle.getMonths() / 12);
					vehicleLicenceFee = roundFee(vehicleLicenceFee);
					response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, vehicleLicenceFee.ToString() + "");
					logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee);
				}

				double percentTravelOld = jurisdiction.getPercentTravelOld();
				percentTravelOld = roundPercentageTravel(percentTravelOld);
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString() + "");
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, unladenWeightFee + "+" + vehicleRegistrationFee + "+" + electricFee + "+" + weightFee + "+" + cvraMotorVehicleFee + "+" + ctipMotorVehicleFee + "+" + vehicleLicenceFee);
				logger.Debug("CreditFees = (" + unladenWeightFee + "+" + electricFee + "+" + weightFee + "+" + vehicleRegistrationFee + "+" + vehicleLicenceFee + "+" + ctipMotorVehicleFee + "+" + cvraMotorVehicleFee + ")");
				// Summed only inside the months check; otherwise fees keeps its initial 0.
				fees = unladenWeightFee + weightFee + electricFee + vehicleRegistrationFee + vehicleLicenceFee + ctipMotorVehicleFee + cvraMotorVehicleFee;
			}
			// Recorded in every case, including the zero-month path, so the response always
			// carries a credit total.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, fees.ToString() + "");
			logger.Debug("creditFees = " + fees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Any count of 2 or fewer, including 0 or 1, maps to 2, and anything above maps to 3 (5
		/// axles gives 3). UF lookups therefore see only these two axle classes.
		/// </summary>
		private int getVehicleAxles(VehicleBase vehicle)
		{
			return vehicle.getAxels() <= 2 ? 2 : 3;
		}
	}
}
