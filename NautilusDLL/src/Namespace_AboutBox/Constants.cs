/*
 * Supplies the fixed license-holder captions and the product description text as static strings
 * that callers read without an instance.
 */
namespace Namespace_AboutBox {
    class Constants {
        public Constants() {
        }
        public static string lblLicensedTo = "Licensed To : ";
        public static string lblLicensedToDemo = "Licensed To : SELTAVO DEMO Copy";
        public static string textBoxDescription = "Process Validation and Design of Experiments Software for Injection Molding";
    }
}
