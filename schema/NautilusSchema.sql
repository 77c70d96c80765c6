-- NautilusSchema.sql: the SQL Server database schema of the back end.
-- CREATE TABLE statements for every table that Query_Module (in "SQL" mode), SQL_Access_Module and
-- ReplaceEXE (Form2_SQL) read or write and do not create themselves; column names are spelled as the
-- code spells them, types are the ones their reads and parameter bindings imply. The SQL Server stand-in
-- (stubs/) loads this file into a new database. One statement per table, each followed by GO.
--
-- Tables the code creates itself (not in this file):
--   tbl_Referred_Document                    Query_Module Queries_DocumentsWaterLineAndSqlUpgrade.cs Update_Nautilus_DataBase; ReplaceEXE Form2_SQL.cs:671
--   tbl_Session_Lock                         Query_Module Queries_DocumentsWaterLineAndSqlUpgrade.cs Update_Nautilus_DataBase; ReplaceEXE Form2_SQL.cs:677
--   tbl_EquipmentQualification_Comments      Query_Module Queries_SqlTableCreators.cs tbl_EquipmentQualification_Comments_SQL; ReplaceEXE Form2_SQL.cs:729
--   tbl_Pack_Hold_Header                     Query_Module Queries_SqlTableCreators.cs tbl_Pack_Hold_Header_SQL; ReplaceEXE Form2_SQL.cs:751
--   tbl_Pack_Hold_Data                       Query_Module Queries_SqlTableCreators.cs tbl_Pack_Hold_Data_SQL; ReplaceEXE Form2_SQL.cs:773
--   tbl_Melt_Preperation_Session_Details     Query_Module Queries_SqlTableCreators.cs tbl_Melt_Preperation_Session_Details_SQL; ReplaceEXE Form2_SQL.cs:795
--   tbl_Back_Pressure_Header_Details         Query_Module Queries_SqlTableCreators.cs tbl_Back_Pressure_Header_Details_SQL; ReplaceEXE Form2_SQL.cs:816
--   tbl_Back_Pressure_Column_Header          Query_Module Queries_SqlTableCreators.cs tbl_Back_Pressure_Column_Header_SQL; ReplaceEXE Form2_SQL.cs:837
--   tbl_Back_Pressure_Data                   Query_Module Queries_SqlTableCreators.cs tbl_Back_Pressure_Data_SQL; ReplaceEXE Form2_SQL.cs:859
--   tbl_Screw_Rotation_Header                Query_Module Queries_SqlTableCreators.cs tbl_Screw_Rotation_Header_SQL; ReplaceEXE Form2_SQL.cs:880
--   tbl_ScrewRotation_Comments               Query_Module Queries_SqlTableCreators.cs tbl_ScrewRotation_Comments_SQL; ReplaceEXE Form2_SQL.cs:902
--   tbl_Screw_Rotation_Barrel_Settings       Query_Module Queries_SqlTableCreators.cs tbl_Screw_Rotation_Barrel_Settings_SQL; ReplaceEXE Form2_SQL.cs:924
--   tbl_Screw_Rotation_Data                  Query_Module Queries_SqlTableCreators.cs tbl_Screw_Rotation_Data_SQL; ReplaceEXE Form2_SQL.cs:946
--   tbl_6Step_Custom_Chart_Axis              Query_Module Queries_SqlTableCreators.cs tbl_6Step_Custom_Chart_Axis_SQL; ReplaceEXE Form2_SQL.cs:967
--   Tbl_6Step_CstomSaving_Cavity_GetSeal     Query_Module Queries_SqlTableCreators.cs Tbl_6Step_CstomSaving_Cavity_GetSeal_SQL; ReplaceEXE Form2_SQL.cs:989
--   tbl_6Step_List                           Query_Module Queries_SqlTableCreators.cs tbl_6Step_List_SQL; ReplaceEXE Form2_SQL.cs:1011
--   tbl_Melt_Preperation_Custom_Chart_Axis   Query_Module Queries_SqlTableCreators.cs tbl_Melt_Preperation_Custom_Chart_Axis_SQL; ReplaceEXE Form2_SQL.cs:1076
--   tbl_Melt_Preperation_List                Query_Module Queries_AccessUpgrade.cs tbl_Melt_Preperation_List_SQL; ReplaceEXE Form2_SQL.cs:1098
--   tblVisualProcessSheet                    Query_Module Queries_AccessUpgrade.cs tblVisualProcessSheet_SQL; ReplaceEXE Form2_SQL.cs:1152
--   tblVersion                               Query_Module Queries_AccessUpgrade.cs tblVersion_SQL; ReplaceEXE Form2_SQL.cs:1173
--   tblOptions                               Query_Module Queries.cs createTable (CREATE TABLE tblOptions, ALTER ADD/DROP ID)
--
-- tblAuxillaryTable and tblPostMoldShrinkage are created by the code only in Access databases (Query_Module Queries_AccessTableCreators.cs,
-- Queries_ReportsReferredDocsAndTemplates.cs), so they are here. fldHotRunnerVolume, fldReqMldOpenStroke (tblMoldDatabase) and fldPostMoldShrinkage
-- (tblData) are the columns the upgrade adds with ALTER TABLE ... ADD ... Text; a new database has them already.
-- tbl_Mold_Parts, tbl_Project_Mold_Index, tbl_User_Module_Rights, tbl_User_Modules and tbl_Common_Path are written by
-- INSERTs without a column list, so their columns stand in the order of those VALUES. tbl_Process_Sheet_Mold_Index
-- has no fld_Id: the joins with tbl_Process_Sheet name fld_Id unqualified.

CREATE TABLE [dbo].[FractionalRuns2Factor] (
    [F1] int NULL,
    [F2] int NULL
)
GO

CREATE TABLE [dbo].[FractionalRuns3Factor] (
    [F1] int NULL,
    [F2] int NULL,
    [F3] int NULL
)
GO

CREATE TABLE [dbo].[FractionalRuns4Factor] (
    [F1] int NULL,
    [F2] int NULL,
    [F3] int NULL,
    [F4] int NULL
)
GO

CREATE TABLE [dbo].[FractionalRuns5Factor] (
    [F1] int NULL,
    [F2] int NULL,
    [F3] int NULL,
    [F4] int NULL,
    [F5] int NULL
)
GO

CREATE TABLE [dbo].[FullRuns2Factor] (
    [F1] int NULL,
    [F2] int NULL,
    [F1F2] int NULL
)
GO

CREATE TABLE [dbo].[FullRuns3Factor] (
    [F1] int NULL,
    [F2] int NULL,
    [F3] int NULL,
    [F1F2] int NULL,
    [F2F3] int NULL,
    [F1F3] int NULL
)
GO

CREATE TABLE [dbo].[FullRuns4Factor] (
    [F1] int NULL,
    [F2] int NULL,
    [F3] int NULL,
    [F4] int NULL,
    [F1F2] int NULL,
    [F2F3] int NULL,
    [F3F4] int NULL,
    [F1F3] int NULL,
    [F1F4] int NULL,
    [F2F4] int NULL
)
GO

CREATE TABLE [dbo].[FullRuns5Factor] (
    [F1] int NULL,
    [F2] int NULL,
    [F3] int NULL,
    [F4] int NULL,
    [F5] int NULL,
    [F1F2] int NULL,
    [F1F3] int NULL,
    [F1F4] int NULL,
    [F1F5] int NULL,
    [F2F3] int NULL,
    [F2F4] int NULL,
    [F2F5] int NULL,
    [F3F4] int NULL,
    [F3F5] int NULL,
    [F4F5] int NULL
)
GO

CREATE TABLE [dbo].[tbl6StepProcessStudyAttachements] (
    [fld6StepProcessStudyId] int NULL,
    [fldDate] datetime NULL,
    [fldFileName] nvarchar(255) NULL,
    [fldDescription] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tbl6StepProcessStudyIndex] (
    [fld6StepProcessStudyId] int NULL,
    [fldSessionName] nvarchar(255) NULL,
    [fldMoldIDPK] int NULL,
    [fld_Modified_Date] datetime NULL,
    [fldSessionDate] datetime NULL
)
GO

CREATE TABLE [dbo].[tbl_Common_Path] (
    [fld_Path] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tbl_Mold_Parts] (
    [fld_Part_Num] nvarchar(255) NULL,
    [fld_Part_Desc] nvarchar(255) NULL,
    [fld_Num_of_Cavities] float NULL,
    [fld_Start_Cavity_Num] int NULL,
    [fld_Part_Weight] float NULL,
    [fld_Runner_Weight] float NULL,
    [fld_Num_of_Runner] int NULL,
    [fld_Part_Projected_Area] float NULL,
    [fld_Runner_Projected_Area] float NULL,
    [fld_Part_Weight_UM] int NULL,
    [fld_Runner_Weight_UM] int NULL,
    [fld_Part_Projected_Area_Unit] int NULL,
    [fld_Runner_Projected_Area_Unit] int NULL,
    [MoldId] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tbl_Process_Sheet] (
    [fld_Id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fld_Number] nvarchar(255) NULL,
    [fld_User] nvarchar(255) NULL,
    [fld_Notes] nvarchar(max) NULL,
    [fld_Date] datetime NULL,
    [fld_Modified_Date] datetime NULL,
    [fld_Shot_Size] float NULL,
    [fld_Transfer_Position] float NULL,
    [fld_Obtained_Cushion] float NULL,
    [fld_Fill_Time] float NULL,
    [fld_Injection_Velocity_Set] float NULL,
    [fld_Set_Injection_Pressure] float NULL,
    [fld_Actual_Peak_Injection_Pressure] float NULL,
    [fld_Pack_Pressure] float NULL,
    [fld_Hold_Pressure] float NULL,
    [fld_Pack_Per_Hold_Pressure_2] float NULL,
    [fld_Pack_Time] float NULL,
    [fld_Hold_Time] float NULL,
    [fld_Pack_Per_Hold_Time_2] float NULL,
    [fld_Screw_Recovery_Speed_rpm] float NULL,
    [fld_Screw_Rotation_Time] float NULL,
    [fld_Back_Pressure] float NULL,
    [fld_Melt_Temperature] float NULL,
    [fld_Cooling_Time] float NULL,
    [fld_Shot_Size_Unit] nvarchar(255) NULL,
    [fld_Transfer_Position_Unit] nvarchar(255) NULL,
    [fld_Obtained_Cushion_Unit] nvarchar(255) NULL,
    [fld_Fill_Time_Unit] nvarchar(255) NULL,
    [fld_Injection_Velocity_Set_Unit] nvarchar(255) NULL,
    [fld_Set_Injection_Pressure_Unit] nvarchar(255) NULL,
    [fld_Actual_Peak_Injection_Pressure_Unit] nvarchar(255) NULL,
    [fld_Pack_Pressure_Unit] nvarchar(255) NULL,
    [fld_Hold_Pressure_Unit] nvarchar(255) NULL,
    [fld_Pack_Per_Hold_Pressure_2_Unit] nvarchar(255) NULL,
    [fld_Pack_Time_Unit] nvarchar(255) NULL,
    [fld_Hold_Time_Unit] nvarchar(255) NULL,
    [fld_Pack_Per_Hold_Time_2_Unit] nvarchar(255) NULL,
    [fld_Screw_Recovery_Speed_rpm_Unit] nvarchar(255) NULL,
    [fld_Screw_Rotation_Time_Unit] nvarchar(255) NULL,
    [fld_Back_Pressure_Unit] nvarchar(255) NULL,
    [fld_Melt_Temperature_Unit] nvarchar(255) NULL,
    [fld_Cooling_Time_Unit] nvarchar(255) NULL,
    [fld_Cycle_Time] float NULL,
    [fld_Cycle_Time_Unit] nvarchar(255) NULL,
    [fld_injOnly_Part_Wt] float NULL,
    [fld_moldTemp_Aside] float NULL,
    [fld_moldTemp_Bside] float NULL,
    [fld_injOnly_Part_Wt_Unit] nvarchar(255) NULL,
    [fld_moldTemp_Aside_Unit] nvarchar(255) NULL,
    [fld_moldTemp_Bside_Unit] nvarchar(255) NULL,
    [fld_Pack_Per_Hold_Pressure_4] float NULL,
    [fld_Pack_Per_Hold_Pressure_5] float NULL,
    [fld_Pack_Per_Hold_Pressure_6] float NULL,
    [fld_Pack_Per_Hold_Time_4] float NULL,
    [fld_Pack_Per_Hold_Time_5] float NULL,
    [fld_Pack_Per_Hold_Time_6] float NULL,
    [fld_Pack_Per_Hold_Velocity_1] float NULL,
    [fld_Pack_Per_Hold_Velocity_2] float NULL,
    [fld_Pack_Per_Hold_Velocity_3] float NULL,
    [fld_Pack_Per_Hold_Velocity_4] float NULL,
    [fld_Pack_Per_Hold_Velocity_5] float NULL,
    [fld_Pack_Per_Hold_Velocity_6] float NULL,
    [fld_Injection_Velocity_Set_2] float NULL,
    [fld_Injection_Velocity_Set_3] float NULL,
    [fld_Injection_Velocity_Set_4] float NULL,
    [fld_Injection_Velocity_Set_5] float NULL,
    [fld_Set_Injection_Pressure_2] float NULL,
    [fld_Set_Injection_Pressure_3] float NULL,
    [fld_Set_Injection_Pressure_4] float NULL,
    [fld_Set_Injection_Pressure_5] float NULL,
    [fld_Possition_1] float NULL,
    [fld_Possition_2] float NULL,
    [fld_Possition_3] float NULL,
    [fld_Possition_4] float NULL,
    [fld_Nozzle] float NULL,
    [fld_H1] float NULL,
    [fld_H2] float NULL,
    [fld_H3] float NULL,
    [fld_H4] float NULL,
    [fld_H5] float NULL,
    [fld_H6] float NULL,
    [fld_H7] float NULL,
    [fld_H8] float NULL,
    [fld_H9] float NULL,
    [fld_H10] float NULL,
    [fld_Decomposition_Distance] float NULL,
    [fld_Decomposition_Speed] float NULL,
    [fld_moldTemp_Aside_2] float NULL,
    [fld_moldTemp_Aside_3] float NULL,
    [fld_moldTemp_Bside_2] float NULL,
    [fld_moldTemp_Bside_3] float NULL,
    [fld_MoldTemp_Notes_1] float NULL,
    [fld_MoldTemp_Notes_2] float NULL,
    [fld_MoldTemp_Notes_3] float NULL
)
GO

CREATE TABLE [dbo].[tbl_Process_Sheet_Mold_Index] (
    [fld_Process_Sheet_Id] int NULL,
    [fld_Mold_Id] int NULL,
    [fld_Machine_Id] int NULL,
    [fld_Row_Order] int NULL
)
GO

CREATE TABLE [dbo].[tbl_Project_Details] (
    [fld_project_primary_key] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fld_Project_id] nvarchar(255) NULL,
    [fld_Project_Name] nvarchar(255) NULL,
    [fld_customer] nvarchar(255) NULL,
    [fld_PM] nvarchar(255) NULL,
    [fld_start_date] datetime NULL,
    [fld_additional_notes] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tbl_Project_Mold_Index] (
    [fld_Project_primary_key] int NULL,
    [fld_Mold_id] int NULL
)
GO

CREATE TABLE [dbo].[tbl_Report] (
    [fld_Report_id] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fld_Project_id] int NULL,
    [fld_Mold_id] int NULL,
    [fld_File_name] nvarchar(255) NULL,
    [fld_Description] nvarchar(max) NULL,
    [fld_Date] datetime NULL,
    [fld_Type] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tbl_User_Module_Rights] (
    [fld_Usr_ID] int NULL,
    [fld_Module_ID] int NULL,
    [fld_Rights] int NULL
)
GO

CREATE TABLE [dbo].[tbl_User_Modules] (
    [fld_Module_ID] int NULL,
    [fld_Module_Name] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblAttributeData] (
    [fldQualityID] int NULL,
    [fldRowNumber] int NULL,
    [fldColumnNumber] int NULL,
    [fldAttributeData] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblAttributeInfo] (
    [fldQualityID] int NULL,
    [fldAttrName] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblAuxillaryDiagramData] (
    [fldTableIDPK] int NULL,
    [fldMoldIDPK] int NULL,
    [fldPlateCnt] int NULL,
    [fldFlowChartData] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblAuxillaryTable] (
    [fldTableIDPK] int NULL,
    [fldLineNumber] int NULL,
    [fldCoolant] nvarchar(255) NULL,
    [fldTempIn] real NULL,
    [fldTempOut] real NULL,
    [fldFlowRate] real NULL,
    [fldDiffPressure] real NULL,
    [fldDisplayOrder] int NULL,
    [fldFlowunit] nvarchar(255) NULL,
    [fldPressureunit] nvarchar(255) NULL,
    [fldTempretureunit] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCavityBalanceData] (
    [fld6StepProcessStudyId] int NULL,
    [fldComments] nvarchar(max) NULL,
    [fldCavityNo] int NULL,
    [fldColNo] int NULL,
    [fldColValue] real NULL
)
GO

CREATE TABLE [dbo].[tblCavityBalanceHeader] (
    [fld6StepProcessStudyId] int NULL,
    [fldColIndex] int NULL,
    [fldColHeader] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCavityLayout] (
    [fldFlowChartData] nvarchar(max) NULL,
    [fldMoldIDPK] int NULL,
    [fldPlateCnt] int NULL
)
GO

CREATE TABLE [dbo].[tblCompanyLogo] (
    [AttributeValue] varbinary(max) NULL,
    [AttributeName] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblConditionalFormating] (
    [fldConditionID] int NULL,
    [fldMoldCFID] nvarchar(255) NULL,
    [fldMachineCFID] nvarchar(255) NULL,
    [fldMaterialCFID] nvarchar(255) NULL,
    [fldOperator] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCoolingTimeStudyData] (
    [fld6StepProcessStudyId] int NULL,
    [fldComments] nvarchar(max) NULL,
    [fldRowNo] int NULL,
    [fldColNo] int NULL,
    [fldColValue] real NULL
)
GO

CREATE TABLE [dbo].[tblCoolingTimeStudyHeader] (
    [fld6StepProcessStudyId] int NULL,
    [fldColIndex] int NULL,
    [fldColHeader] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblCoolingTimeStudyRowCount] (
    [fld6StepProcessStudyId] int NULL,
    [fldRowCnt] int NULL
)
GO

CREATE TABLE [dbo].[tblCustomFields] (
    [fldCFID] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fldType] nvarchar(255) NULL,
    [fldName] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblData] (
    [fldQualityID] int NULL,
    [fldDimID] nvarchar(255) NULL,
    [fldNominal] real NULL,
    [fldUpperTOL] real NULL,
    [fldLowerTOL] real NULL,
    [fldStatisticalAnalysis] bit NULL,
    [fldPostMoldShrinkage] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblDisplay] (
    [expid] int NULL,
    [fullorfractional] nvarchar(255) NULL,
    [runs] int NULL,
    [randomize] nvarchar(255) NULL,
    [runorder] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblDynamicCheckRingData] (
    [fldEquipmentQual] int NULL,
    [fldName] nvarchar(255) NULL,
    [fldAcceptableMinVariation] real NULL,
    [fldRowNo] int NULL,
    [fldColNo] int NULL,
    [fldColValue] real NULL
)
GO

CREATE TABLE [dbo].[tblDynamicCheckRingHeader] (
    [fldEquipmentQual] int NULL,
    [fldRowCnt] int NULL,
    [fldColIndex] int NULL,
    [fldColHeader] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblEquipmentQualificationDocument] (
    [fldMachineID] int NULL,
    [fldDate] datetime NULL,
    [fldFileName] nvarchar(255) NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblEquipmentQualificationIndex] (
    [fldMachineID] int NULL,
    [fldMoldNumber] nvarchar(255) NULL,
    [fldEquipmentQual] int NULL,
    [fldSessionName] nvarchar(255) NULL,
    [fldDate] datetime NULL
)
GO

CREATE TABLE [dbo].[tblExperimentHeader] (
    [expid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [dateInsert] datetime NULL,
    [moldno] int NULL,
    [expname] nvarchar(255) NULL,
    [expdesc] nvarchar(255) NULL,
    [fld_Modified_Date] datetime NULL
)
GO

CREATE TABLE [dbo].[tblFactors] (
    [factorid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [expid] int NULL,
    [factororder] int NULL,
    [factorname] nvarchar(255) NULL,
    [unitvalue] nvarchar(255) NULL,
    [factorhi] real NULL,
    [factorlo] real NULL,
    [ease] nvarchar(255) NULL,
    [precisionvalue] real NULL
)
GO

CREATE TABLE [dbo].[tblFullDimensionalVerification] (
    [fldQualityID] int NULL,
    [fldRowNumber] int NULL,
    [fldColumnNumber] int NULL,
    [fldFullDimData] real NULL
)
GO

CREATE TABLE [dbo].[tblGateSealStudy] (
    [fld6StepProcessStudyId] int NULL,
    [fldTime] real NULL,
    [fldColId] real NULL,
    [fldCoName] nvarchar(255) NULL,
    [fldColVal] nvarchar(255) NULL,
    [fldComment] nvarchar(max) NULL
)
GO

CREATE TABLE [dbo].[tblGeneralTroubleShooting] (
    [fldData] varbinary(max) NULL
)
GO

CREATE TABLE [dbo].[tblHotrunnerGatesealstudy] (
    [fld6StepProcessStudyId] int NULL,
    [fldData] varbinary(max) NULL,
    [fldComment] nvarchar(max) NULL,
    [fldMinx] real NULL,
    [fldMaxx] real NULL,
    [fldMiny] real NULL,
    [fldMaxy] real NULL
)
GO

CREATE TABLE [dbo].[tblInjSpeedLinearity] (
    [fldEquipmentQual] int NULL,
    [fldShotSize] real NULL,
    [fldSuckBack] real NULL,
    [fldTransferPos] real NULL,
    [fldInjectionSpeed] real NULL,
    [fldActualFillTime] real NULL,
    [fldAcceptableVariation] real NULL
)
GO

CREATE TABLE [dbo].[tblIQOQPQQualDoc] (
    [fldFileName] nvarchar(255) NULL,
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblKnowledgebaseDocument] (
    [fldFileName] nvarchar(255) NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblLoadSensitivityTest] (
    [fldEquipmentQual] int NULL,
    [fldInjectionSpeed] real NULL,
    [fldFillTimeMold] real NULL,
    [fldPeakPressureMold] real NULL,
    [fldFillTimeAir] real NULL,
    [fldPeakPressureAir] real NULL,
    [fldRowNo] int NULL,
    [fldRowCnt] int NULL
)
GO

CREATE TABLE [dbo].[tblMachine_CustomFields] (
    [fldCFID] int NULL,
    [fldCustomFieldVal] nvarchar(255) NULL,
    [fldMachineIDPK] int NULL
)
GO

CREATE TABLE [dbo].[tblMachine_Material_Index] (
    [fldMachineID] int NULL,
    [fldMaterialID] int NULL
)
GO

CREATE TABLE [dbo].[tblMachineDatabase] (
    [fldMachineIDPK] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fldMachineNumber] nvarchar(255) NULL,
    [fldMake] nvarchar(255) NULL,
    [fldType] nvarchar(255) NULL,
    [fldTonnage] float NULL,
    [fldScrewDiameter] float NULL,
    [fldShotSizeWt] float NULL,
    [fldIntensificationRatio] float NULL,
    [fldMaxPlasticInjectionPressure] float NULL,
    [fldMinAllowableMoldStackHt] float NULL,
    [fldMaxAllowableMoldStackHt] float NULL,
    [fldMaxMoldOpenDaylight] float NULL,
    [fldTiebarClearanceWidth] float NULL,
    [fldMaxMoldVerticalHeight] float NULL,
    [fldMaxMoldWidth] float NULL,
    [fldNumberOfCorePulls] float NULL,
    [fldMaxHydPress] float NULL,
    [fldMaxInjectionVelocity] float NULL,
    [fldMaxScrewRotationSpeed] float NULL,
    [fldTonnageUnit] nvarchar(255) NULL,
    [fldScrewDiameterUnit] nvarchar(255) NULL,
    [fldShotSizeWtUnit] nvarchar(255) NULL,
    [fldMaxPlasticInjectionPressureUnit] nvarchar(255) NULL,
    [fldMinAllowableMoldStackHtUnit] nvarchar(255) NULL,
    [fldMaxAllowableMoldStackHtUnit] nvarchar(255) NULL,
    [fldMaxMoldOpenDaylightUnit] nvarchar(255) NULL,
    [fldTiebarClearanceWidthUnit] nvarchar(255) NULL,
    [fldMaxMoldVerticalHeightUnit] nvarchar(255) NULL,
    [fldMaxMoldWidthUnit] nvarchar(255) NULL,
    [fldMaxHydPressUnit] nvarchar(255) NULL,
    [fldMaxScrewRotationSpeedUnit] nvarchar(255) NULL,
    [fldMaxInjectionVelocity_Unit] nvarchar(255) NULL,
    [fldMax_Melt_Temp] float NULL,
    [fldMax_Melt_Temp_Unit] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblMaterial_CustomFields] (
    [fldCFID] int NULL,
    [fldCustomFieldVal] nvarchar(255) NULL,
    [fldMaterialIDPK] int NULL
)
GO

CREATE TABLE [dbo].[tblMaterialDatabase] (
    [fldMaterialIDPK] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fldMaterialID] nvarchar(255) NULL,
    [fldBaseResin] nvarchar(255) NULL,
    [fldManufacturer] nvarchar(255) NULL,
    [fldSpecificGravity] float NULL,
    [fldMinMeltTemp] float NULL,
    [fldMaxMeltTemp] float NULL,
    [fldAvgMeltTemp] float NULL,
    [fldMinMoldTemp] float NULL,
    [fldMaxMoldTemp] float NULL,
    [fldAvgMoldTemp] float NULL,
    [fldDryingTemp] float NULL,
    [fldDryingTimeMin] float NULL,
    [fldDryingTimeMax] float NULL,
    [fldMaxResidenceTime] float NULL,
    [fldMinMeltTempUnit] nvarchar(255) NULL,
    [fldMaxMeltTempUnit] nvarchar(255) NULL,
    [fldAvgMeltTempUnit] nvarchar(255) NULL,
    [fldMinMoldTempUnit] nvarchar(255) NULL,
    [fldMaxMoldTempUnit] nvarchar(255) NULL,
    [fldAvgMoldTempUnit] nvarchar(255) NULL,
    [fldDryingTempUnit] nvarchar(255) NULL,
    [fldDryingTimeMinUnit] nvarchar(255) NULL,
    [fldDryingTimeMaxUnit] nvarchar(255) NULL,
    [fldMaxResidenceTimeUnit] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblMold_CustomFields] (
    [fldCFID] int NULL,
    [fldCustomFieldVal] nvarchar(255) NULL,
    [fldMoldIDPK] int NULL
)
GO

CREATE TABLE [dbo].[tblMoldDatabase] (
    [fldMoldIDPK] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [fldHotRunnerVolume] nvarchar(max) NULL,
    [fldReqMldOpenStroke] nvarchar(max) NULL,
    [fldMoldNumber] nvarchar(255) NULL,
    [fldMaterialIDPK] nvarchar(255) NULL,
    [fldMachineType] nvarchar(255) NULL,
    [fldNumberOfBases] int NULL,
    [fldCycleTime] float NULL,
    [fldMoldStackHeight] float NULL,
    [fldMoldVerticalHeight] float NULL,
    [fldMoldWidth] float NULL,
    [fldNumberOfCorePulls] float NULL,
    [fldCycleTimeUnit] nvarchar(255) NULL,
    [fldMoldStackHeightUnit] nvarchar(255) NULL,
    [fldMoldVerticalHeightUnit] nvarchar(255) NULL,
    [fldMoldWidthUnit] nvarchar(255) NULL,
    [fldReqMldOpenStroke_Unit] nvarchar(255) NULL,
    [fldPartNumber] nvarchar(255) NULL,
    [fldPartDesc] nvarchar(255) NULL,
    [fldCavities_Base] int NULL
)
GO

CREATE TABLE [dbo].[tblMoldInspectionChecklist] (
    [fldFileName] nvarchar(255) NULL,
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblMoldQualChecklist] (
    [fldFileName] nvarchar(255) NULL,
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblMoldSetupOperatorIQ] (
    [fldMoldID] int NULL,
    [fldFileName] nvarchar(255) NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblMoldSpecificTroubleShooting] (
    [fldData] varbinary(max) NULL,
    [fldMoldIDPK] int NULL,
    [fldProcess] varbinary(max) NULL
)
GO

CREATE TABLE [dbo].[tblMoldTempMapWaterLine] (
    [fldFlowChartData] nvarchar(max) NULL,
    [fldMoldIDPK] int NULL,
    [fldPlateCnt] int NULL
)
GO

CREATE TABLE [dbo].[tblORAQualDoc] (
    [fldFileName] nvarchar(255) NULL,
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblOtherRelatedAttachmentsChecklist] (
    [fldFileName] nvarchar(255) NULL,
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblOtherRelatedAttachmentsIQ] (
    [fldDescription] nvarchar(max) NULL,
    [fldMoldID] int NULL,
    [fldFileName] nvarchar(255) NULL,
    [fldType] nvarchar(255) NULL,
    [fldDate] datetime NULL
)
GO

CREATE TABLE [dbo].[tblPostMoldShrinkage] (
    [fldQualityID] int NULL,
    [fldRowNumber] int NULL,
    [fldColumnNumber] int NULL,
    [fldDimData] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPPAPQualDoc] (
    [fldFileName] nvarchar(255) NULL,
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblPressureDropStudy] (
    [fld6StepProcessStudyId] int NULL,
    [fldComments] nvarchar(max) NULL,
    [fldNozzleLength] nvarchar(255) NULL,
    [fldOrificeDiameter] nvarchar(255) NULL,
    [fldMaxPressureAvailable] real NULL,
    [fldMaxPressureAvailableUnit] nvarchar(255) NULL,
    [fldFlowArea] nvarchar(255) NULL,
    [fldPeakPressure] real NULL
)
GO

CREATE TABLE [dbo].[tblProcessSheetQualDoc] (
    [fldFileName] nvarchar(255) NULL,
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblProcessWindowData] (
    [fld6StepProcessStudyId] int NULL,
    [fldComments] nvarchar(max) NULL,
    [fldExpNumber] int NULL,
    [fldCol1Value] real NULL,
    [fldCol2Value] real NULL,
    [fldCol3Value] real NULL
)
GO

CREATE TABLE [dbo].[tblProcessWindowHeader] (
    [fld6StepProcessStudyId] int NULL,
    [fldColIndex] int NULL,
    [fldColHeader] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblQual_Responses] (
    [expid] int NULL,
    [qual_responseid] int NULL,
    [qual_responseorder] int NULL,
    [qual_responsename] nvarchar(255) NULL,
    [least] real NULL,
    [most] real NULL,
    [qual_samplesize] int NULL
)
GO

CREATE TABLE [dbo].[tblQualdata] (
    [expid] int NULL,
    [qual_responseid] int NULL,
    [sample] int NULL,
    [qualvalue] real NULL,
    [run_number] int NULL
)
GO

CREATE TABLE [dbo].[tblQualityDocument] (
    [fldMoldID] int NULL,
    [fldDate] datetime NULL,
    [fldFileName] nvarchar(255) NULL,
    [fldDescription] nvarchar(max) NULL,
    [fldType] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblQualityIndex] (
    [fldQualityID] int NULL,
    [fldMoldID] int NULL,
    [fldSessionName] nvarchar(255) NULL,
    [fld_Session_Date] datetime NULL,
    [fld_Modified_Date] datetime NULL
)
GO

CREATE TABLE [dbo].[tblQuant_Responses] (
    [expid] int NULL,
    [quant_responseid] int NULL,
    [quant_responseorder] int NULL,
    [quant_responsename] nvarchar(255) NULL,
    [nom] real NULL,
    [plustol] real NULL,
    [minustol] real NULL,
    [quant_samplesize] int NULL
)
GO

CREATE TABLE [dbo].[tblQuantdata] (
    [expid] int NULL,
    [quant_responseid] int NULL,
    [sample] int NULL,
    [quantvalue] real NULL,
    [run_number] int NULL
)
GO

CREATE TABLE [dbo].[tblSampleSizes] (
    [fldQualityID] int NULL,
    [fldSampleSizeFullDimVeri] int NULL,
    [fldSampleSizeStatAnalysis] int NULL,
    [fldSampleSizeAttribute] int NULL
)
GO

CREATE TABLE [dbo].[tblStatisticalAnalysis] (
    [fldQualityID] int NULL,
    [fldRowNumber] int NULL,
    [fldColumnNumber] int NULL,
    [fldStatAnalysisData] real NULL
)
GO

CREATE TABLE [dbo].[tblUOM_Defaults] (
    [fld_Name] nvarchar(255) NULL,
    [fld_Default_Units] nvarchar(255) NULL,
    [fld_Decimals] float NULL
)
GO

CREATE TABLE [dbo].[tblUOM_Settings] (
    [fld_default_um] int NULL,
    [fld_User_settings] int NULL
)
GO

CREATE TABLE [dbo].[tblusers] (
    [userid] int IDENTITY(1,1) NOT NULL PRIMARY KEY,
    [usertype] nvarchar(255) NULL,
    [userlogin] nvarchar(255) NULL,
    [Userpassword] nvarchar(255) NULL,
    [Username] nvarchar(255) NULL
)
GO

CREATE TABLE [dbo].[tblViscocityCurve] (
    [fld6StepProcessStudyId] int NULL,
    [fldComments] nvarchar(max) NULL,
    [fldInjectinSpeed] real NULL,
    [fldFillTime] real NULL,
    [fldHydraulicPressure] real NULL,
    [fldViscocity] real NULL,
    [fldShearRate] real NULL,
    [fldInjectionSpeedUnits] nvarchar(255) NULL,
    [fldIntensificationRatio] real NULL,
    [fld_Pressure_Unit] nvarchar(255) NULL
)
GO
