/*
 * Holds the title, group, browse and button captions and the success and duplicate messages for a
 * transfer-in window.
 */
namespace Namespace_frmTransferIn
{
    class Constants
    {
        public Constants()
        {
        }
        /// <summary>
        /// Set the the form text
        /// </summary>
        public static string Form_Text = "Transfer In";
        public static string gbTransferIn = "Transfer In Process";
        public static string lblBrowseFile = "Browse File Path";
        public static string btn_BrowseFilePath = "Browse";
        public static string btn_Ok = "Ok";
        public static string btn_Cancel = "Cancel";
        public static string msgTransferInSucces = "Transfer In Process Completed Successfully";
        /// <summary>
        /// Starts in lowercase with no leading space, so a caller adds the item and a space, e.g.
        /// "Mold1 " + msgExistAlready gives "Mold1 exist already".
        /// </summary>
        public static string msgExistAlready = "exist already";

    }
}
