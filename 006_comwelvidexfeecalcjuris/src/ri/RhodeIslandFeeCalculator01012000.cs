using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.ri
{
    /// <summary>
    /// Rhode Island fee rules shared by the dated Rhode Island calculators: the fee type and
    /// vehicle type of the base-rate row.
    /// </summary>
    public abstract class RhodeIslandFeeCalculator01012000 : FeeCalculator
    {
        /// <summary>
        /// The base rate is the registration fee for every vehicle.
        /// </summary>
        protected string getFeeType(VehicleBase vehicle)
        {
            return FeeTypes.RF;
        }

        /// <summary>
        /// The base rate is rated by the vehicle's own type (a bus by seats, the others by weight).
        /// </summary>
        protected string getVehicleType(VehicleBase vehicle)
        {
            return vehicle.getVehicleType();
        }
    }
}
