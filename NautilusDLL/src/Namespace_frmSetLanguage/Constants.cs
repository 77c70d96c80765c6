/*
 * Gives the title, two language radio captions and the set and close button texts for a language
 * selection window.
 */
namespace Namespace_frmSetLanguage
{
    class Constants
    {
        public Constants()
        {
        }
        //for changeLanguage.cs
        public static string Form_Text = "Set Language";
        public static string rdbEnglish = "English";
        public static string rdbSpanish = "Espanol";
        public static string btnSet = "Set";
        public static string btnClose = "Close";
    }
}
