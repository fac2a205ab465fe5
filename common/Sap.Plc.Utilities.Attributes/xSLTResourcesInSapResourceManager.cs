/*
 * Gathers resource keys as string constants, each equal to its own identifier through nameof, so
 * an enum field's ResourceKeyAttribute can name its text without a string literal. Attribute
 * arguments must be compile-time constants, which const fields are, and their values are copied
 * into each use when compiling. The class holds only key names. A lookup such as
 * DisplayTextHelper.GetStringResourceByKey turns a key into text and returns the key itself when
 * the resources have no entry for it.
 */
namespace Sap.Plc.Utilities.Attributes
{
    /// <summary>
    /// Keys of the resource texts that enum values name in their ResourceKey attributes.
    /// </summary>
    public static class xSLTResourcesInSapResourceManager
    {
        /// <summary>
        /// Through nameof, renaming a constant renames the key. After such a rename the lookup
        /// finds no entry, and DisplayTextHelper shows the raw key name instead of the text.
        /// </summary>
        public const string XFLD_Administration_SpecificPriceRule_ActivityType = nameof(XFLD_Administration_SpecificPriceRule_ActivityType);
        public const string XFLD_Administration_SpecificPriceRule_ControllingArea = nameof(XFLD_Administration_SpecificPriceRule_ControllingArea);
        public const string XFLD_Administration_SpecificPriceRule_CostCenter = nameof(XFLD_Administration_SpecificPriceRule_CostCenter);
        public const string XFLD_Administration_SpecificPriceRule_Customer = nameof(XFLD_Administration_SpecificPriceRule_Customer);
        public const string XFLD_Administration_SpecificPriceRule_NewestPrice = nameof(XFLD_Administration_SpecificPriceRule_NewestPrice);
        public const string XFLD_Administration_SpecificPriceRule_Plant = nameof(XFLD_Administration_SpecificPriceRule_Plant);
        public const string XFLD_Administration_SpecificPriceRule_Project = nameof(XFLD_Administration_SpecificPriceRule_Project);
        public const string XFLD_Administration_SpecificPriceRule_Vendor = nameof(XFLD_Administration_SpecificPriceRule_Vendor);
        /// <summary>
        /// The WorkCenter keys run on to Zone, each a separate entry. The default ResourceManager
        /// lookup is case-sensitive, so each identifier must match its entry in the resources
        /// character for character, exactly as spelled here.
        /// </summary>
        public const string XLST_Administration_WorkCenter_DesignAndDevelopment = nameof(XLST_Administration_WorkCenter_DesignAndDevelopment);
        public const string XLST_Administration_WorkCenter_ExternalProcessingUnit = nameof(XLST_Administration_WorkCenter_ExternalProcessingUnit);
        public const string XLST_Administration_WorkCenter_Labor = nameof(XLST_Administration_WorkCenter_Labor);
        public const string XLST_Administration_WorkCenter_LaborGroup = nameof(XLST_Administration_WorkCenter_LaborGroup);
        public const string XLST_Administration_WorkCenter_Machine = nameof(XLST_Administration_WorkCenter_Machine);
        public const string XLST_Administration_WorkCenter_MachineGroup = nameof(XLST_Administration_WorkCenter_MachineGroup);
        public const string XLST_Administration_WorkCenter_PlantMaintainance = nameof(XLST_Administration_WorkCenter_PlantMaintainance);
        public const string XLST_Administration_WorkCenter_ProcessingUnit = nameof(XLST_Administration_WorkCenter_ProcessingUnit);
        public const string XLST_Administration_WorkCenter_ProductionLine = nameof(XLST_Administration_WorkCenter_ProductionLine);
        public const string XLST_Administration_WorkCenter_Station = nameof(XLST_Administration_WorkCenter_Station);
        public const string XLST_Administration_WorkCenter_StorageUnit = nameof(XLST_Administration_WorkCenter_StorageUnit);
        public const string XLST_Administration_WorkCenter_TransportationUnit = nameof(XLST_Administration_WorkCenter_TransportationUnit);
        public const string XLST_Administration_WorkCenter_WCOnProductionLine = nameof(XLST_Administration_WorkCenter_WCOnProductionLine);
        public const string XLST_Administration_WorkCenter_Zone = nameof(XLST_Administration_WorkCenter_Zone);
        /// <summary>
        /// The XTOL_XSLT_CustomFields_Rollup keys further down use other suffixes, such as Avg
        /// where this group has Average, and have none for NoRollup or CalculationEngineComputed.
        /// So a text key cannot be turned into a tool tip key by changing its prefix.
        /// </summary>
        public const string XLST_CustomFieldDataRollUpType_Average = nameof(XLST_CustomFieldDataRollUpType_Average);
        public const string XLST_CustomFieldDataRollUpType_CalculationEngineComputed = nameof(XLST_CustomFieldDataRollUpType_CalculationEngineComputed);
        public const string XLST_CustomFieldDataRollUpType_Count = nameof(XLST_CustomFieldDataRollUpType_Count);
        public const string XLST_CustomFieldDataRollUpType_Maximum = nameof(XLST_CustomFieldDataRollUpType_Maximum);
        public const string XLST_CustomFieldDataRollUpType_Minimum = nameof(XLST_CustomFieldDataRollUpType_Minimum);
        public const string XLST_CustomFieldDataRollUpType_NoRollup = nameof(XLST_CustomFieldDataRollUpType_NoRollup);
        public const string XLST_CustomFieldDataRollUpType_Sum = nameof(XLST_CustomFieldDataRollUpType_Sum);
        /// <summary>
        /// The ReferenceDialogSortBy keys come in Asc and Desc pairs, one pair per sort field, six
        /// keys in all.
        /// </summary>
        public const string XLST_ReferenceDialogSortBy_CalcAsc = nameof(XLST_ReferenceDialogSortBy_CalcAsc);
        public const string XLST_ReferenceDialogSortBy_CalcDesc = nameof(XLST_ReferenceDialogSortBy_CalcDesc);
        public const string XLST_ReferenceDialogSortBy_LastAsc = nameof(XLST_ReferenceDialogSortBy_LastAsc);
        public const string XLST_ReferenceDialogSortBy_LastDesc = nameof(XLST_ReferenceDialogSortBy_LastDesc);
        public const string XLST_ReferenceDialogSortBy_ProjectAsc = nameof(XLST_ReferenceDialogSortBy_ProjectAsc);
        public const string XLST_ReferenceDialogSortBy_ProjectDesc = nameof(XLST_ReferenceDialogSortBy_ProjectDesc);
        /// <summary>
        /// Each SurchargeStrategy key here has an XTOL_XLST_ key with the same suffix further down.
        /// Being separate constants, one can be given to a ResourceKeyAttribute as ResourceKey and
        /// the other as ResourceToolTipKey to read two different texts.
        /// </summary>
        public const string XLST_SurchargeStrategy_AfterPriceDetermination = nameof(XLST_SurchargeStrategy_AfterPriceDetermination);
        public const string XLST_SurchargeStrategy_NoPriceDetermination = nameof(XLST_SurchargeStrategy_NoPriceDetermination);
        public const string XLST_SurchargeStrategy_NoSurcharge = nameof(XLST_SurchargeStrategy_NoSurcharge);
        public const string XLST_SurchargeStrategy_WhenNoPriceFound = nameof(XLST_SurchargeStrategy_WhenNoPriceFound);
        /// <summary>
        /// TotalQuantityDependsOn has three keys, matched further down by three
        /// XTOL_XSLT_TotalQuantityDependsOn keys with the same suffixes.
        /// </summary>
        public const string XLST_TotalQuantityDependsOn_DepOnAssemblyQuantity = nameof(XLST_TotalQuantityDependsOn_DepOnAssemblyQuantity);
        public const string XLST_TotalQuantityDependsOn_DepOnLotSize = nameof(XLST_TotalQuantityDependsOn_DepOnLotSize);
        public const string XLST_TotalQuantityDependsOn_FixQuantity = nameof(XLST_TotalQuantityDependsOn_FixQuantity);
        /// <summary>
        /// There are six VariantItem_State keys, but only New and Updated have
        /// XTOL_XLST_VariantItem_State constants below.
        /// </summary>
        public const string XLST_VariantItem_State_HasNewAndUpdatedChildItems = nameof(XLST_VariantItem_State_HasNewAndUpdatedChildItems);
        public const string XLST_VariantItem_State_HasNewChildItems = nameof(XLST_VariantItem_State_HasNewChildItems);
        public const string XLST_VariantItem_State_HasUpdatedChildItems = nameof(XLST_VariantItem_State_HasUpdatedChildItems);
        public const string XLST_VariantItem_State_New = nameof(XLST_VariantItem_State_New);
        public const string XLST_VariantItem_State_Unchanged = nameof(XLST_VariantItem_State_Unchanged);
        public const string XLST_VariantItem_State_Updated = nameof(XLST_VariantItem_State_Updated);
        /// <summary>
        /// These keys join the XTOL prefix to a full XLST key name, while those from the
        /// CustomFields ones on spell their middle part XSLT. Any key built by joining strings must
        /// follow the form the constant uses.
        /// </summary>
        public const string XTOL_XLST_SurchargeStrategy_AfterPriceDetermination = nameof(XTOL_XLST_SurchargeStrategy_AfterPriceDetermination);
        public const string XTOL_XLST_SurchargeStrategy_NoPriceDetermination = nameof(XTOL_XLST_SurchargeStrategy_NoPriceDetermination);
        public const string XTOL_XLST_SurchargeStrategy_NoSurcharge = nameof(XTOL_XLST_SurchargeStrategy_NoSurcharge);
        public const string XTOL_XLST_SurchargeStrategy_WhenNoPriceFound = nameof(XTOL_XLST_SurchargeStrategy_WhenNoPriceFound);
        public const string XTOL_XLST_VariantItem_State_New = nameof(XTOL_XLST_VariantItem_State_New);
        public const string XTOL_XLST_VariantItem_State_Updated = nameof(XTOL_XLST_VariantItem_State_Updated);
        public const string XTOL_XSLT_CustomFields_Rollup_Avg = nameof(XTOL_XSLT_CustomFields_Rollup_Avg);
        public const string XTOL_XSLT_CustomFields_Rollup_Count = nameof(XTOL_XSLT_CustomFields_Rollup_Count);
        public const string XTOL_XSLT_CustomFields_Rollup_Max = nameof(XTOL_XSLT_CustomFields_Rollup_Max);
        public const string XTOL_XSLT_CustomFields_Rollup_Min = nameof(XTOL_XSLT_CustomFields_Rollup_Min);
        public const string XTOL_XSLT_CustomFields_Rollup_Sum = nameof(XTOL_XSLT_CustomFields_Rollup_Sum);
        public const string XTOL_XSLT_TotalQuantityDependsOn_DepOnAssemblyQuantity = nameof(XTOL_XSLT_TotalQuantityDependsOn_DepOnAssemblyQuantity);
        public const string XTOL_XSLT_TotalQuantityDependsOn_DepOnLotSize = nameof(XTOL_XSLT_TotalQuantityDependsOn_DepOnLotSize);
        /// <summary>
        /// To add a key, add a constant with the same name and an entry under that exact name in
        /// the resources. Nothing here checks that the entry exists.
        /// </summary>
        public const string XTOL_XSLT_TotalQuantityDependsOn_FixQuantity = nameof(XTOL_XSLT_TotalQuantityDependsOn_FixQuantity);
    }
}
