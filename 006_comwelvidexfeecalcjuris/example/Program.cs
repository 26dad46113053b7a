// Computes the new and the credit fees of one vehicle and prints every part of the response.
// Arguments are name=value pairs or the paths of files of such lines (see ca-vehicle.txt,
// ri-vehicle.txt); the jurisdiction (CA or RI) picks the calculator.
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.juris.ca;
using com.welvidex.feecalc.juris.ri;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

// With the invariant culture, double.Parse below reads a dot as the decimal separator, and output
// prints the same on every machine.
CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
// A refused input (a missing or unreadable input, an unknown jurisdiction, no rate) ends with its message.
AppDomain.CurrentDomain.UnhandledException += (sender, e) =>
{
    // Any other exception type falls through to the runtime's default crash report.
    if (e.ExceptionObject is ArgumentException || e.ExceptionObject is KeyNotFoundException || e.ExceptionObject is FormatException || e.ExceptionObject is IOException)
    {
        Console.Error.WriteLine(((Exception)e.ExceptionObject).Message);
        Environment.Exit(1);
    }
};
// Names are case-insensitive, so maxGrossWeight and MAXGROSSWEIGHT are one input. A later pair
// overwrites an earlier one, across arguments and files alike.
var input = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
// An argument containing '=' is one pair; any other argument is read as a file path. Lines without
// '=' or starting with '#' are skipped, and only the first '=' splits, so "a=b=c" gives a the
// value "b=c".
foreach (string arg in args)
    foreach (string line in arg.Contains('=') ? new[] { arg } : File.ReadAllLines(arg))
        if (line.Contains('=') && !line.StartsWith("#"))
            input[line.Substring(0, line.IndexOf('=')).Trim()] = line.Substring(line.IndexOf('=') + 1).Trim();

// An empty value counts as missing. The fallback is returned when one is given; otherwise an
// ArgumentException names the input, so text("supplement", "") yields "" for an absent or blank
// supplement.
string text(string name, string otherwise = null) =>
    input.TryGetValue(name, out string value) && value.Length > 0 ? value : otherwise ?? throw new ArgumentException("missing input: " + name);
// A fallback is text parsed like a supplied value, so number("seats", "0") gives 0 when seats is
// absent.
int number(string name, string otherwise = null) => int.Parse(text(name, otherwise));
// The date must be a four-digit year, a two-digit month and a two-digit day joined by hyphens; any
// other form throws FormatException.
DateTime date(string name) => DateTime.ParseExact(text(name), "yyyy-MM-dd", CultureInfo.InvariantCulture);

// Upper-casing lets "ca" pick the California calculator. The same code also keys the weight group
// and the Jurisdiction below.
string code = text("jurisdiction").ToUpperInvariant();
FeeCalculator calculator = code switch
{
    "CA" => new CaliforniaFeeCalculator05172026(),
    "RI" => new RhodeIslandFeeCalculator03172026(),
    _ => throw new ArgumentException("no calculator for jurisdiction " + code),
};
var query = new Query(text("baseJurisdiction"), text("service"), text("supplement", ""));
var fleet = new FleetBase(date("effectiveDate"));
// percentNew and percentOld are percentages of travel, such as 37.5, not fractions.
var jurisdiction = new Jurisdiction(code, double.Parse(text("percentNew")), double.Parse(text("percentOld")));
var weightGroup = new WeightGroupBase();
// The weight is stored under group 1 and this code, the group number the vehicle gets next, so
// getWeight(1, code) finds it.
weightGroup.setWeight(1, code, number("maxGrossWeight"));
var vehicle = new VehicleBase();
vehicle.setWeightGroupNumber(1);
vehicle.setFeeComputationDate(date("feeComputationDate"));
vehicle.setPurchaseDate(date("purchaseDate"));
vehicle.setPurchasePrice(double.Parse(text("purchasePrice")));
vehicle.setUnladenWeight(number("unladenWeight"));
vehicle.setAxels(number("axles"));
vehicle.setMonths(number("months"));
vehicle.setFuelType(text("fuel"));
vehicle.setVehicleType(text("vehicleType"));
vehicle.setSeats(number("seats", "0"));
vehicle.setIsPlugInFuel(bool.Parse(text("plugIn", "false")));
vehicle.MainFrameBodyStyle = text("bodyStyle", "");
vehicle.IsWrecker = bool.Parse(text("wrecker", "false"));
var response = new VehicleFeeResponse();
response.setServiceType(text("vehicleService", ""));

// Both calls write their keys into the one response that is printed below.
calculator.getNewFees(query, fleet, jurisdiction, weightGroup, vehicle, response);
calculator.getCreditFees(query, fleet, jurisdiction, weightGroup, vehicle, response);

Console.WriteLine(calculator.GetType().Name);
// Every key the calculators wrote is printed, and then the two totals are shown again.
foreach (string key in response.getKeys())
    Console.WriteLine("  " + key + " = " + response.get(key));
Console.WriteLine("New fees (before rounding):    " + response.get(HandCalcKeys.NEW_FEE_BEFORE_ROUND));
// The credit total can be absent from the response, so a null prints as "(not written)".
Console.WriteLine("Credit fees (before rounding): " + (response.get(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND) ?? "(not written)"));
