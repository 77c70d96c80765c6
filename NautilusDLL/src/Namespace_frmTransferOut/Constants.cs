/*
 * Supplies the title, mold selection label, select-all caption, six section button captions and
 * completion message for a transfer-out window.
 */
namespace Namespace_frmTransferOut {
    
    
    class Constants {
        
        public Constants() {

        }
        public static string Form_Text = "Transfer Out";
        public static string btnCancel = "Cancel";
        public static string btnTransfer = "Transfer";
        public static string lblSelectMold = "Select Mold :";
        public static string chkSelectAll = "All";
        public static string btnMoldQualification = "6 Step Qualification Study";
        public static string btnDOE = "Design of Experiments";
        public static string btnEquipmentSetup = "Equipment Setup";
        public static string btnQuality = "Quality";
        public static string btnQualificationDoc = "Qualification Documents";
        /// <summary>
        /// The leading space is part of the caption, unlike the other five section captions.
        /// </summary>
        public static string btnCheckList = " Checklists";
        public static string msgTransferout = "Transfer Out Process Completed Successfully";

    }
}
