/*
 * Keeps the display text for a unit conversion screen: the window title, seven category captions
 * and the unit names for each category. Every field is static, so callers read values such as
 * Constants.sq_mm directly, and the empty constructor gives instances no state of their own. The
 * fields are not readonly, so assigning one at runtime changes the text for every later reader in
 * the process.
 */
namespace Namespace_Conversion
{
    class Constants
    {
        public Constants()
        {
        }
        //Convertion Form
        public static string Form_Text = "Conversions";
        public static string tbPArea = "Area";
        public static string tbPDistance = "Distance";
        public static string tbPTemperature = "Temperature";
        public static string tbPVolume = "Volume";
        public static string tbPWeight = "Weight";
        public static string tbPPressure = "Pressure";
        public static string tbPTonnage = "Tonnage";
        //For units
        public static string sq_mm = "sq mm";
        public static string sq_cm = "sq cm";
        public static string sq_m = "sq m";
        public static string sq_inches = "sq inches";
        public static string sq_feet = "sq feet";
        public static string mm = "mm";
        public static string cm = "cm";
        public static string m = "m";
        public static string inches = "inches";
        public static string feet = "feet";
        public static string deg_celcius = "deg C";
        public static string deg_fahrenheit = "deg F";
        public static string cubic_mm = "cubic mm";
        public static string cubic_cm = "cubic cm";
        public static string cubic_m = "cubic m";
        public static string cubic_inches = "cubic inches";
        public static string cubic_feet = "cubic feet";
        public static string gm = "Gms";
        public static string kg = "kg";
        public static string oz = "oz";
        public static string lbs = "lbs";
        public static string psi = "psi";
        public static string MPa = "MPa";
        public static string bar = "bar";
        public static string kN = "kN";
        public static string US_tons = "US tons";
        public static string Metric_ton = "Metric ton";
        public static string min = "min";
        public static string sec = "sec";
        public static string hrs = "hrs";
        public static string inches_Per_sec = "inches/sec";
    }
}
