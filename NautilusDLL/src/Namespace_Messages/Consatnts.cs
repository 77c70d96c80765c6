/*
 * Gathers the texts for user prompts, confirmations and validation failures in one internal class
 * of public static string fields. The fields are not const or readonly, so any code in the
 * assembly can overwrite a text at run time, and every later reader then gets the new value. Some
 * texts begin or end with a space, or lack closing punctuation, so they read as full sentences
 * only once other text is joined to them.
 */
using System;

namespace Namespace_Messages
{
    /// <summary>
    /// With no access modifier the class is internal, so it is visible only inside this assembly.
    /// </summary>
    class Consatnts
    {
        public static string msgDeleteConfirmation_Diagram = "Are you sure you want to delete this Diagram?";
        public static string msgDeleteConfirmation = "Are you sure you want to delete this record?";
        public static string msgDeleteConfirmationColumn = "Are you sure you want to delete this column?";
        /// <summary>
        /// The leading space separates this text from whatever is joined in front of it. For
        /// example, "Name" + this gives "Name Field cannot be blank."
        /// </summary>
        public static string msgFieldCannotBeBlank = " Field cannot be blank.";
        /// <summary>
        /// Also starts with a space, so "Mold Number" + this reads "Mold Number should be unique."
        /// </summary>
        public static string msgUniqueField = " should be unique.";
        public static string msgColumnNameCannotBeBlank = "Column header text cannot be blank.";
        public static string msgColumnTextDuplicate = "Column header text cannot be duplicated.";
        public static string msgSelectMold = "Select Mold Number or Part Number.";
        public static string msgRowCannotBeBlank = "Row cannot be blank.";        
        public static string msgDimCannotBeBlank = "Dimensions should be present.";
        public static string msgSavedSuccessfully = "Saved Successfully.";
        public static string msgUpdatedSuccessfully = "Updated Successfully.";
        public static string msgSelectColumn = "Select a Column.";
        public static string msgFileDoesntExit = "File does not exists.";
        /// <summary>
        /// Ends with a space and no question mark, so the text that follows is appended directly.
        /// For example, this + "Report?" gives "Do you want to save Report?".
        /// </summary>
        public static string msgDoYouWantToSave = "Do you want to save ";
        public static string msgMinGreaterMax = "Min value should be less than Max value";
        public static string msgMinGreaterZero = "Min value should be greater that 0";
        public static string msgMaxGreaterHundred = "Max value should be less than 100";
        /// <summary>
        /// The \n puts the second sentence on its own line wherever the text is shown with line
        /// breaks honored.
        /// </summary>
        public static string msgSessionNamePresent = "Session Name already exists.\nPlease choose another name.";        
        public static string msgNoExperimentDelete = "No experiments to delete";
        /// <summary>
        /// Has no trailing space or punctuation, so any text appended to it must supply its own
        /// leading space.
        /// </summary>
        public static string msgDelete = "Do you want to delete";
        public static string msgFullDimensionalVerification = "Enter Sample Size for Full Dimensional Verification";
        public static string msgStatisticalAnalysis = "Enter Sample Size for Statistical Analysis";
        public static string msgValCantRepeat = "Values cannot be repeated.";
        public static string msgPeakPresslessMaxPress = "Peak Pressure should be less than Max Pressure Available";
        public static string msgFileExit = "File already Exists";
        public static string msgDataInWrongCell = "The data you pasted is in the wrong format for the cell";
        public static string msgAttribute = "Enter Sample Size for Attribute.";
        /// <summary>
        /// Ends with a space, so the appended text follows directly after "delete ".
        /// </summary>
        public static string msgSureDeleteDim = "Are you sure u want to delete ";
        public static string msgExit = "Do you want to close the application?";
        public static string msgMinimumFactors = "Minimum Factors must be 2";
        public static string msgCantDelInEditMode = "In Edit Mode you cannot delete the factor";
        public static string msgNotDuplicate = "Variables cannot be repeated.";
        public static string msgShouldBeNoOrStr = "Both fields should be either numbers or strings.";
        public static string msgFieldsCannotBeBlank = "Fields cannot be blank.";
        public static string msgHighGtLow = "High value should be greater than Low value.";
        public static string msgShouldBeNo = "Should be a number";
        public static string msgOneChar = "There should be only one character.";
        public static string msgSaveExperiment = "Experiment is not saved.Do you want to save the Experiment?";
        /// <summary>
        /// The \n puts "Some values are missing..." on its own line.
        /// </summary>
        public static string msgCantSaveData = "Cannot save data.\nSome values are missing...";
        public static string msgExcelFileNotFound = "Template could not be located.";
        public static string msgSelectFullOrFraction = "Please select either full factorial runs or fractional factorial runs.";
        public static string msgSelectResp = "Please select the response.";
        public static string msgSelectMaxTwoResp = "Select maximum two responses.";        
        public static string msgSelectDiffFactors = "Please select different factors.";        
        public static string msgNoExpToEdit = "No experiments to edit";
        public static string msgNoSavedExp = "No saved experiments.";        
        public static string msgOpenanothersession = "Before opening another session, the existing session needs to be closed.";
        public static string msgopenanothersession1 = "Do you want to close current session?";
        public static string msgInjectionSpeedDuplicate = "Injection Speed values cannot be duplicated.";
    }
}
