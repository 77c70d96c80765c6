/*
 * Holds the knowledgebase form title, its close button and its four tab captions, some of which
 * carry trailing spaces.
 */
namespace Namespace_frmKnowledgebase
{
    class Constants
    {
        public static string Form_Text = "Knowledgebase";
        public static string btnClose = "Close";
        public static string tpScientificMoldingConcepts = "Scientific Molding Concepts     ";
        public static string tp6StepProcedure = "6 Step Procedure       ";
        public static string tpOtherRelatedDocuments = "Other Related Attachments";
        public static string tpMoldQualificationProcedure = "Mold Qualification Procedure";         
    }
}
