/*
 * Holds the error message texts as public static fields on one internal class.
 */
namespace Namespace_Errors
{
    class Constants
    {
        public static string errFormatException = "Number not in correct format.";
        public static string errNoDataExistsMaterial = "No Data Exists For Material.";
        public static string errNoDataExistsMachine = "No Data Exists For Machine.";
    }
}
