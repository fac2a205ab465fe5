using Sap.Plc.Utilities.Attributes;

namespace Sap.Plc.DataModel.Enums
{
    public enum MessageCode
    {
        /// <summary>
        ///     server-side UI-relevant error-message but not mapped in the message-catalog
        /// </summary>
        ServerErrorMessageNotMapped,

        /// <summary>
        /// Aggregated exception on server-side
        /// </summary>
        AggregatedException,

        /// <summary>
        ///     The account was set automatically to inventory account
        /// </summary>
        [ServerSideEnumValue("ACCOUNTDETERMINATION_ACCOUNT_SET_INFO")]
        ServerAccountDeterminationAccountSetInfo,
        /// <summary>
        ///     Add-In status already set 
        /// </summary>
        [ServerSideEnumValue("ADDIN_STATUS_ALREADY_SET_INFO")]
        ServerAddInStatusAlreadySetInfo,


        /// <summary>
        ///     batch-operation partially failed
        ///     May come with aggregated exceptions contained.
        /// </summary>
        [ServerSideEnumValue("BATCH_OPPERATION_ERROR")]
        ServerBatchOperationError,
        
        /// <summary>
        /// Folder name not unique in parent-folder
        /// </summary>
        [ServerSideEnumValue("FOLDER_NAME_NOT_UNIQUE_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_FolderMove_DuplicateName_Error")]
        ServerFolderNameNotUniqueError,

        /// <summary>
        /// Folder depth maximum reached
        /// </summary>
        [ServerSideEnumValue("FOLDER_DEPTH_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_Folder_DepthError")]
        ServerFolderDepthError,


        /// <summary>
        ///     project is open by other user
        /// </summary>
        [ServerSideEnumValue("PROJECT_OPEN_BY_OTHERS_INFO")]
        ServerProjectOpenByOthersInfo,

        /// <summary>
        ///     delete project failed, because project is still open in UI of another user.
        /// </summary>
        [ServerSideEnumValue("PROJECT_IS_STILL_OPENED_ERROR")]
        ServerProjectIsStillOpenedError,


        /// <summary>
        ///     Specified project or calculation version could not be found or not updated
        /// </summary>
        [ServerSideEnumValue("PROJECT_NOT_WRITABLE_ERROR")]
        [DefaultErrorResource("XTIT_Dialog_ProjectUnlocked", "XMSG_AuthorizationMessage_ProjectNotWritable")]
        ServerProjectNotWritableError,

        /// <summary>
        ///     The project has no assigned project administrator.
        /// </summary>
        [ServerSideEnumValue("PROJECT_WITH_NO_ADMINISTRATOR_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_DataProtection_ProjectWithNoAdministratorError")]
        ServerProjectWithNoAdministratorError,

        /// <summary>
        ///     First matching account-group and currency blocked due to overlapping
        /// </summary>
        [ServerSideEnumValue("PROJECT_SURCHARGES_ACCOUNT_GROUPS_OVERLAPPING_WARNING")]
        ServerProjectSurchargesAccountGroupsOverlappingWarning,

        /// <summary>
        ///     Another calculation has the same name
        /// </summary>
        [ServerSideEnumValue("CALCULATION_NAME_NOT_UNIQUE_ERROR")]
        ServerCalculationNameNotUniqueError,

        /// <summary>
        ///     Another calculation version has the same name within its parent project.
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_NAME_NOT_UNIQUE_ERROR")]
        ServerCalculationVersionNameNotUniqueError,


        /// <summary>
        ///     Specified calculation version could not be found or updated
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_NOT_WRITABLE_ERROR")]
        ServerCalculationVersionNotWritableError,


        /// <summary>
        ///     save for specified calculation version did not exit cleanly
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_NOT_SAVED_ERROR")]
        ServerCalculationVersionNotSavedError,

        /// <summary>
        ///     entity not writable.
        /// </summary>
        [ServerSideEnumValue("ENTITY_NOT_WRITEABLE_INFO")]
        ServerEntityNotWritableInfo,

        /// <summary>
        ///     Cannot delete calculation because it is open in UI of another user.
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_IS_STILL_OPENED_ERROR")]
        ServerCalculationversionIsStillOpenedError,


        /// <summary>
        ///     Cannot delete a lifecycle version which is open in UI of another user.
        /// </summary>
        [ServerSideEnumValue("LIFECYCLE_CALCULATIONVERSION_IS_STILL_OPENED_ERROR")]
        ServerLifecycleCalculationversionIsStillOpenedError,

        /// <summary>
        ///     Cannot delete the single version. The whole calculation must be deleted.
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_IS_SINGLE_ERROR")]
        ServerCalculationversionIsSingleError,

        /// <summary>
        ///     Cannot delete the temporary version. 
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_IS_TEMPORARY_ERROR")]
        ServerCalculationVersionIsTemporaryError,

        /// <summary>
        ///     Cannot delete the current version of a non-singleton item / project. 
        /// </summary>
        [ServerSideEnumValue("DELETE_CURRENT_VERSION_ERROR")]
        ServerCalculationVersionIsCurrentError,

        /// <summary>
        /// CalcVersion validation failed because the calcversion currency mismatches the print view currency of the project.
        /// </summary>
        [ServerSideEnumValue("REFERENCED_CALCULATION_VALIDATION_ERROR")]
        ServerReferencedCalculationValidationError,

        /// <summary>
        ///     Cannot delete the source version. 
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_IS_SOURCE_VERSION_ERROR")]
        ServerCalculationVersionIsSourceError,

        /// <summary>
        ///     Cannot delete the lifecycle source version. 
        /// </summary>
        [ServerSideEnumValue("LIFECYCLE_CALCULATIONVERSION_IS_SOURCE_VERSION_ERROR")]
        ServerLifecycleCalculationVersionIsSourceError,

        /// <summary>
        ///     Current validation failed because manual distribution conditions for one-time costs are not met. 
        /// </summary>
        [ServerSideEnumValue("PROJECT_CALCULATE_LIFECYCLE_MAN_DISTRIB_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_ProjectLifecycle_ImproperManualValuesForOneTimeCosts")]
        ProjectCalculateLifecycleManDistribError,        

        /// <summary>
        ///     Project or calculation version copy operation failed because target project and source project
        ///     belong to different controlling areas.
        /// </summary>
        [ServerSideEnumValue("DIFFERENT_CONTROLLING_AREA_IN_TARGET_PROJECT")]
        DifferentControllingAreaInTargetProjectError,

        /// <summary>
        ///     Warning when setting costing sheet to null because it is not available (or was deleted from backend) anymore.
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_COSTING_SHEET_SET_TO_NULL_WARNING")]
        CalculationVersionCostingSheetSetToNullWarning,

        /// <summary>
        ///     Warning when setting component split to null because it is not available (or was deleted from backend) anymore.
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_COMPONENT_SPLIT_SET_TO_NULL_WARNING")]
        CalculationVersionComponentSplitSetToNullWarning,

        /// <summary>
        ///     Warning when setting account to null because some accounts are not available (or deleted from backend) anymore.
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_ACCOUNTS_SET_TO_NULL_WARNING")]
        CalculationVersionAccountsSetToNullWarning,

        /// <summary>
        ///     Warning when calc version is frozen
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_IS_FROZEN_ERROR")]
        CalculationVersionIsFrozenError,


        /// <summary>
        ///     Warning when uom not found during calculation
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_UOM_NOT_FOUND_WARNING")]
        ServerCalculationEngineUomNotFoundWarning,

        /// <summary>
        ///     Warning when dimension not found during calculation
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_DIMENSION_NOT_FOUND_WARNING")]
        ServerCalculationEngineDimensionNotFoundWarning,

        /// <summary>
        ///     Warning when currency not found during calculation
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_CURRENCY_NOT_FOUND_WARNING")]
        ServerCalculationEngineCurrencyNotFoundWarning,

        /// <summary>
        ///     Warning when dimensions of uom do not match
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_DIMENSIONS_DO_NOT_MATCH_WARNING")]
        ServerCalculationEngineUomIncompatibleWarning,

        /// <summary>
        ///     Warning when division by zero is detected
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_DIVISION_BY_ZERO_WARNING")]
        ServerCalculationEngineDivisionByZeroWarning,

        /// <summary>
        ///     Warning when measure's exchange rate is not defined
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_EXCHANGERATE_NOT_DEFINED_WARNING")]
        ServerCalculationEngineExchangeRateNotDefinedWarning,

        /// <summary>
        ///     Warning when measurement's required field is not defined
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_REQUIRED_FIELD_NOT_DEFINED_WARNING")]
        ServerCalculationEngineRequiredFieldNotDefinedWarning,

        /// <summary>
        ///     Warning when calculation engine invalid exception occurs
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_INVALID_ARGUMENT_ERROR")]
        ServerCalculationEngineDataModelInvalidError,

        /// <summary>
        ///     Warning when calculation engine syntax error occurs
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_SYNTAX_ERROR_WARNING")]
        ServerCalculationEngineSyntaxErrorWarning,

        /// <summary>
        ///     Warning when required field semantic mapping is not found
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_SEMANTIC_MAPPING_NOT_FOUND_WARNING")]
        ServerCalculationEngineSematicMappingNotFoundWarning,

        /// <summary>
        ///     Warning when required field semantic mapping is undefined
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_SEMANTIC_MAPPING_UNDEFINED_WARNING")]
        ServerCalculationEngineSematicMappingUndefinedWarning,

        /// <summary>
        ///     Warning when operand datatypes incompatible with each other
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_OPERAND_DATATYPES_INCOMPATIBLE_WARNING")]
        ServerCalculationEngineOperandDatatypesIncompatibleWarning,

        /// <summary>
        ///     Warning when receiving field for measure assignment is not defined
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_RECIEVING_FIELD_NOT_DEFINED_WARNING")]
        ServerCalculationEngineReceivingFieldNotDefinedWarning,

        /// <summary>
        ///     Warning when receiving field for measure assignment has incompatible datatype
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_RECIEVING_FIELD_DATATYPE_MISMATCH_WARNING")]
        ServerCalculationEngineReceivingFieldDatatypeMismatchWarning,

        /// <summary>
        ///     Warning when field is reference when calculated is not found
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_REFERENCED_FIELD_NOT_FOUND_WARNING")]
        ServerCalculationEngineReferencedFieldNotFoundWarning,


        /// <summary>
        ///     Warning when cyclic or unresolvable reference detected
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_CYCLIC_OR_UNRESOLVABLE_REFERENCE_DETECTED_WARNING")]
        ServerCalculationEngineCyclingOrUnresolvableReferenceDetectedWarning,

        /// <summary>
        ///     Warning when field precondition break on referenced field is reached
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_PRECONDITION_BREAK_FOR_REFERENCED_FIELD_WARNING")]
        ServerCalculationEnginePreconditionBreakForReferencedFieldWarning,

        /// <summary>
        ///     Warning when unknown aggregation function found
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_FUNCTION_NOT_FOUND_WARNING")]
        ServerCalculationEngineFunctionNotFoundWarning,

        /// <summary>
        ///     Warning when unsupported uom conversion detected
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_UOM_CONVERSION_NOT_SUPPORTED_WARNING")]
        ServerCalculationEngineUomConversionNotSupportedWarning,

        /// <summary>
        ///     Warning when unsupported currency conversion detected
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_CURRENCY_CONVERSION_NOT_SUPPORTED_WARNING")]
        ServerCalculationEngineCurrencyConversionNotSupportedWarning,

        /// <summary>
        ///     Warning when an overflow occurs for calculation
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_RESULT_OVERFLOW_WARNING")]
        ServerCalculationEngineResultOverflowWarning,

        /// <summary>
        ///     Warning when version item is not found during actual/base comparison
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_BASE_VERSION_ITEM_NOT_FOUND_WARNING")]
        ServerCalculationEngineBaseVersionItemNotFoundWarning,

        /// <summary>
        ///     Warning when variant values are undefined during variant calculation
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_VARIANT_UNDEFINED_VALUE")]
        ServerCalculationEngineVariantUndefinedValueWarning,

        /// <summary>
        ///     Warning when invalid value link found during calculation.
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_INVALID_VALUE_LINK_WARNING")]
        ServerCalculationEngineInvalidValueLinkWarning,

        /// <summary>
        ///     Validation failed when trying to delete a general entity which is part of the calculation
        /// </summary>
        [ServerSideEnumValue("GENERAL_ENTITY_PART_OF_CALCULATION_ERROR")]
        ServerGeneralEntityPartOfCalculationError,

        /// <summary>
        ///     Validation failed when trying to modify a general entity which is referenced in the calculation
        /// </summary>
        [ServerSideEnumValue("GENERAL_VALIDATION_ERROR")]
        [DefaultErrorResource("XTIT_GeneralValidationError_Dialog", "XMSG_Dialog_GeneralValidation_Error")]
        ServerGeneralValidationError,

        /// <summary>
        ///     Unexpected exception on the server.
        /// </summary>
        [ServerSideEnumValue("GENERAL_UNEXPECTED_EXCEPTION")]
        [DefaultErrorResource("XTIT_ErrorDialog_InvalidServerError", "XMSG_Dialog_InvalidServerError_Error")]
        ServerGeneralUnexpectedExceptionError,

        /// <summary>
        ///     After full user logout the offline session is recreated and the first message will raise this error
        /// </summary>
        [ServerSideEnumValue("GENERAL_SESSION_NOT_FOUND_EXCEPTION")]
        [DefaultErrorResource(
            "XTIT_ErrorDialog_GeneralSessionNotFoundException",
            "XMSG_Dialog_GeneralSessionNotFoundException_Error")]
        ServerGeneralSessionNotFoundExceptionError,

        /// <summary>
        ///     Unexpected exception during document generation on the server.
        /// </summary>
        [ServerSideEnumValue("GENERAL_GENERATION_EXCEPTION")]
        ServerGeneralGenerationExceptionError,

        /// <summary>
        /// Service does not exist
        /// </summary>
        [ServerSideEnumValue("GENERAL_SERVICERESOURCE_NOT_FOUND_ERROR")]
        ServerGeneralServiceresourceNotFoundError,

        /// <summary>
        ///    HTTP-Method not allowed for OData-Requests
        /// </summary>
        [ServerSideEnumValue("GENERAL_METHOD_NOT_ALLOWED_ERROR")]
        ServerGeneralMethodNotAllowedError,

        /// <summary>
        /// Access denied because user role has not grant for the entitiy's action or because of resource protection
        /// </summary>
        [ServerSideEnumValue("GENERAL_ACCESS_DENIED")]
        [DefaultErrorResource(
            "XTIT_InfoDialog_InsufficientPrivileges",
            "XMSG_Message_InsufficientPrivileges_Error")]
        ServerGeneralAccessDeniedError,

        /// <summary>
        /// Client expected an entity, but it is not found
        /// </summary>
        [ServerSideEnumValue("GENERAL_ENTITY_NOT_FOUND_ERROR")]
        [DefaultErrorResource(
            "XTIT_ErrorDialog_ServerGeneralEntityNotFoundError",
            "XMSG_Dialog_ServerGeneralEntityNotFoundError_Error")]
        ServerGeneralEntityNotFoundError,

        /// <summary>
        ///     Target container is not Empty while copy operation.
        /// </summary>
        [ServerSideEnumValue("GENERAL_NOT_EMPTY_ERROR")]
        ServerGeneralNotEmptyError,

        /// <summary>
        ///     Entity cannot be deleted because of connected entities.
        /// </summary>
        [ServerSideEnumValue("GENERAL_ENTITY_CANNOT_BE_DELETED_ERROR")]
        ServerGeneralEntityCannotBeDeletedError,

        /// <summary>
        /// Could not find the reference currency or reference unit of measure of the entity while copy operation.
        /// </summary>
        [ServerSideEnumValue("GENERAL_REF_UOM_CURRENCY_ENTITY_NOT_FOUND_ERROR")]
        ServerGeneralRefUomCurrencyEntityNotFoundError,

        /// <summary>
        /// Could not find the formula of a custom field while copy operation.
        /// </summary>
        [ServerSideEnumValue("GENERAL_FORMULA_ENTITY_NOT_FOUND_ERROR")]
        ServerGeneralFormulaEntityNotFoundError,

        /// <summary>
        ///     Entity already exists (insert)
        /// </summary>
        [ServerSideEnumValue("GENERAL_ENTITY_ALREADY_EXISTS_ERROR")]
        ServerGeneralEntityAlreadyExistsError,

        /// <summary>
        ///     Entity is not current (update / delete).
        /// </summary>
        [ServerSideEnumValue("GENERAL_ENTITY_NOT_CURRENT_ERROR")]
        ServerGeneralEntityNotCurrentError,

        /// <summary>
        /// Client tries to move an entity to another one, but the entity could not be found,
        /// </summary>
        [ServerSideEnumValue("GENERAL_TARGET_ENTITY_NOT_FOUND_ERROR")]
        ServerGeneralTargetEntityNotFoundError,

        /// <summary>
        /// Client tries to move an entity to another one, but the target is not current.
        /// </summary>
        [ServerSideEnumValue("GENERAL_TARGET_ENTITY_NOT_CURRENT_ERROR")]
        ServerGeneralTargetEntityNotCurrentError,

        /// <summary>
        ///     Generic message-info without additional parameters.
        /// </summary>
        [ServerSideEnumValue("GENERAL_SYSTEMMESSAGE_INFO")]
        ServerGeneralSystemMessageInfo,

        /// <summary>
        ///     Generic error: Non temporary masterdata entities are required for backend operation, but do not exist in database.
        ///     Database tables are corrupted.
        /// </summary>
        [ServerSideEnumValue("GENERAL_NON_TEMPORARY_MASTERDATA_DOES_NOT_EXIST_ERROR")]
        ServerGeneralNonTemporaryMasterdataDoesNotExistError,

        /// <summary>
        ///     Entity with same key already exists in database (during read-only operation like import).
        /// </summary>
        [ServerSideEnumValue("GENERAL_ENTITY_DUPLICATE_ERROR")]
        ServerGeneralEntityDuplicateError,

        /// <summary>
        /// Client expected an attribute-entity, but it is not found.
        /// </summary>
        [ServerSideEnumValue("GENERAL_ATTRIBUTE_ENTITY_NOT_FOUND_ERROR")]
        ServerGeneralAttributeEntityNotFoundError,

        /// <summary>
        ///     Generic DB error, wich is only visible if the table is not constrained on client side.
        /// </summary>
        [ServerSideEnumValue("GENERAL_UNIQUE_CONSTRAINT_VIOLATED_ERROR")]
        ServerGeneralUniqueConstraintViolatedError,

        /// <summary>
        ///     There was no save on the first version of a calculation and now we want to create a second version. So the first version has to be saved.
        /// </summary>
        [ServerSideEnumValue("FIRST_CALCULATIONVERSION_NOT_SAVED")]
        FirstCalculationVersionNotSavedWarning,

        /// <summary>
        ///     Dependent entity exists (e.g. Try to delete currency that is referenced by a project)
        /// </summary>
        [ServerSideEnumValue("GENERAL_DEPENDENCY_VIOLATION_ERROR")]
        DependencyViolationError,

        /// <summary>
        /// Check can occur in Save of Project Layout , Calculation Layout
        /// </summary>
        [ServerSideEnumValue("WRITE_LAYOUT_NAMING_CONFLICT")]
        WriteLayoutNamingConflict,

        /// <summary>
        /// Check can occur in Save of Project Layout , Calculation Layout
        /// </summary>
        [ServerSideEnumValue("WRITE_FRONTEND_SETTING_NAMING_CONFLICT")]
        ServerFrontendSettingNamingConflict,

        /// <summary>
        ///     The user, who is trying to login with the selected language is not authorized to do that.
        /// </summary>
        [ServerSideEnumValue("LOGON_LANGUAGE_NOT_SUPPORTED_ERROR")]
        ServerLogonLanguageNotSupportedError,

        /// <summary>
        ///     Backend database, included in the request is not initialized
        /// </summary>
        [ServerSideEnumValue("PLC_NOT_INITIALIZED_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_DialogMessageText_PlcNotInitialized")]
        ServerLogonPlcNotInitializedError,

        /// <summary>
        ///     Price determination: Invalid price determination sequence.
        /// </summary>
        [ServerSideEnumValue("PRICEDETERMINATION_SEQUENCE_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_Administration_PriceDeterminationSequenceError")]
        ServerPriceDeterminationSequenceError,

        /// <summary>
        ///     Price determination: Set PricceSource on type is differs from the requested PriceSource.
        /// </summary>
        [ServerSideEnumValue("PRICEDETERMINATION_REQUESTED_PRICESOURCE_SET_INFO")]
        ServerPriceDeterminationRequestedPriceSourceSetInfo,

        /// <summary>
        ///     Price determination: Actual PriceSource differs from requested PriceSource.
        /// </summary>
        [ServerSideEnumValue("PRICEDETERMINATION_PRICESOURCE_CHANGED_INFO")]
        ServerPriceDeterminationPriceSourceChangedInfo,

        /// <summary>
        ///     Price determination: No actual prices in the price master for the requested price type but current or planning prices exist.
        /// </summary>
        [ServerSideEnumValue("PRICEDETERMINATION_STANDARDPRICE_NOT_FOUND_WARNING")]
        ServerPriceDeterminationStandardPriceNotFoundWarning,

        /// <summary>
        ///     Price determination: No actual, current, or planning price could be found for the requested price source.
        /// </summary>
        [ServerSideEnumValue("PRICEDETERMINATION_NO_PRICE_FOR_PRICESOURCE_FOUND_WARNING")]
        ServerPriceDeterminationNoPriceForPriceSourceFoundWarning,

        /// <summary>
        ///     Dependent fields determination: Dependet fields were set because material contol flags of material field were changed.
        /// </summary>
        [ServerSideEnumValue("DEPENDENTFIELDSDETERMINATION_FIELDS_SET_FOR_CHANGED_MATERIALS_INFO")]
        ServerDependentFieldsDeterminationFieldsSetForChangedMaterialsInfo,

        /// <summary>
        ///     Dependent fields determination: Plants, which are not assigned to the changed company code, were adapted.
        /// </summary>
        [ServerSideEnumValue("DEPENDENTFIELDSDETERMINATION_PLANTS_SET_FOR_CHANGED_COMPANY_CODES_INFO")]
        ServerDependentFieldsDeterminationPlantsSetForChangedCompanyCodesInfo,

        /// <summary>
        ///     Dependent fields determination: Company codes, to which the changed plant is assigned, were changed to fit plant assignment.
        /// </summary>
        [ServerSideEnumValue("DEPENDENTFIELDSDETERMINATION_COMPANY_CODES_SET_FOR_CHANGED_PLANTS_INFO")]
        ServerDependentFieldsDeterminationCompanyCodesSetForChangedPlantsInfo,

        /// <summary>
        ///     Current operation cannot be performed because database is locked
        /// </summary>
        [ServerSideEnumValue("SERVICE_UNAVAILABLE_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_DialogMessageText_SystemLocked")]
        ServerUnavailableError,

        /// <summary>
        /// Custom Field, can not get modified by transport mechanism
        /// </summary>
        [ServerSideEnumValue("TRANSPORT_CUSTOM_FIELD_CANNOT_BE_MODIFIED")]
        ServerTransportCustomFieldModifiedError,

        /// <summary>
        /// Custom DField, can not get deleted by transport mechanism
        /// </summary>
        [ServerSideEnumValue("TRANSPORT_CUSTOM_FIELD_CANNOT_BE_DELETED")]
        ServerTransportCustomFieldDeletedError,

        /// <summary>
        /// Formula, can not get modified by transport mechanism
        /// </summary>
        [ServerSideEnumValue("TRANSPORT_FORMULA_CANNOT_BE_MODIFIED")]
        ServerTransportFormulaModifiedError,

        /// <summary>
        /// Formula, can not get deleted by transport mechanism
        /// </summary>
        [ServerSideEnumValue("TRANSPORT_FORMULA_CANNOT_BE_DELETED")]
        ServerTransportFormulaDeletedError,

        /// <summary>
        ///     Group association error: circular reference detected
        /// </summary>
        [ServerSideEnumValue("GROUP_CYCLE_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_AuthorizationMessage_GroupCircularStructure")]
        ServerUserGroupsSubGroupAddCycleError,

        /// <summary>
        ///     Update of Group failed because group is already locked by another user
        /// </summary>
        [ServerSideEnumValue("GROUPS_NOT_WRITABLE_ERROR")]
        ServerUserGroupsGroupAlreadyLockedError,

        /// <summary>
        ///     Calculation has different lifecycle version
        /// </summary>
        [ServerSideEnumValue("PROJECT_CALCULATE_LIFECYCLEVERSION_CONFLICT_ERROR")]
        ServerCalculationLifecycleVersionsConflict,

        /// <summary>
        ///     Variant name not unique in calculation
        /// </summary>
        [ServerSideEnumValue("VARIANT_NAME_NOT_UNIQUE_ERROR")]
        ServerVariantNameNotUniqueError,

        /// <summary>
        /// Formula contains personal data by referencing custom fields and is therefore stored as not changeable
        /// </summary>
        [ServerSideEnumValue("PERSONAL_DATA_IN_FORMULA")]
        [DefaultErrorResource("XLST_MessageType_Info", "XMSG_DataProtection_PersonalDataInFormulas")]
        ServerPersonalDataInFormula,

        /// <summary>
        ///     Create failed for unknown reason, but DB-Exception was not UniqueConstraint or FK fails.
        /// </summary>
        [ServerSideEnumValue("GENERAL_CREATION_ERROR")]
        CreationFailure,

        /// <summary>
        ///     Update failed for unknown reason, but no duplicate or "Record not found". "Record not found" is sometimes
        ///     resolved to other MessageCodes.
        /// </summary>
        [ServerSideEnumValue("GENERAL_UPDATE_ERROR")]
        UpdateFailure,

        /// <summary>
        ///     Patch failed for unknown reason. 
        /// </summary>
        [ServerSideEnumValue("GENERAL_PATCH_ERROR")]
        PatchFailure,

        /// <summary>
        ///     Delete failed for unknown reason, but "Record not found" or other DB-Exceptions
        /// </summary>
        [ServerSideEnumValue("GENERAL_DELETE_ERROR")]
        DeleteFailure,

        /// <summary>
        ///     Error text rule may not be saved because of utilized custom field
        /// </summary>
        [ServerSideEnumValue("CUSTOM_FIELDS_TEXT_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_Administration_CustomFields_TextError")]
        CustomFieldsTextError,


        /// <summary>
        ///     Formula result is not boolean and therefore the formula cannot be saved
        /// </summary>
        [ServerSideEnumValue("FORMULA_RESULT_NOT_BOOLEAN")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_Administration_FormulaResultNotBoolean")]
        FormulaResultNotBoolean,

        /// <summary>
        ///     Error due the fact that a field, that is set to be calculated, is being written explicitly
        /// </summary>
        [ServerSideEnumValue("CALCULATIONENGINE_FIELD_IS_CALCULATED")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_Administration_CalcEngineFieldIsCalculated")]
        CalculationEngineFieldIsCalculated,

        /// <summary>
        ///     Error, due to the fact that a custom field that is deleted is still used in the formulas of a costing sheet
        /// </summary>
        [ServerSideEnumValue("CUSTOM_FIELD_REFERENCED_IN_COSTING_SHEET_FORMULA_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_Administration_CustomFields_CustomFieldReferencedInCostingSheetFormula_Delete")]
        CustomFieldReferencedInCostingSheetFormula,

        /// <summary>
        ///     Error, due to the fact that a custom field that is deleted is still used in the overhead definition of a costing sheet
        /// </summary>
        [ServerSideEnumValue("CUSTOM_FIELD_REFERENCED_IN_COSTING_SHEET_OVERHEAD_ERROR")]
        [DefaultErrorResource("XLST_MessageType_Error", "XMSG_Administration_CustomFields_CustomFieldReferencedInCostingSheetOverhead_Delete")]
        CustomFieldReferencedInCostingSheetOverhead,

        /// <summary>
        ///     Foreign key provided in the request is invalid
        /// </summary>
        [ServerSideEnumValue("FOREIGN_KEY_INVALID")]
        ForeignKeyInvalid,

        /// <summary>
        ///     Project status cannot be updated if it is not active
        /// </summary>
        [ServerSideEnumValue("STATUS_NOT_ACTIVE_ERROR")]
        [DefaultErrorResource(
            "XLST_MessageType_Error",
            "XMSG_Status_StatusNotActive_VersionHeaderChanges")]
        StatusNotActiveError,

        /// <summary>
        ///     Duplicated display order of items to be reordered
        /// </summary>
        [ServerSideEnumValue("DUPLICATED_DISPLAY_ORDER_ERROR")]
        DuplicateDisplayOrderError,

        /// <summary>
        ///     Not mapped exception occured while invoking a service at the client
        /// </summary>
        ClientGeneralUnexpectedExceptionError,

        /// <summary>
        ///     Response message from server could not be deserialized correctly
        /// </summary>
        [DefaultErrorResource("XTIT_ErrorDialog_InvalidServerResponse", "XMSG_Dialog_InvalidServerResponse_Error")]
        ClientInvalidResponseMessageError,

        /// <summary>
        /// Carries neither a server key nor default dialog resources, so it names no server message
        /// and brings no title or text of its own.
        /// </summary>
        ClientInvalidVersionError,

        /// <summary>
        ///     Client could not access the server
        /// </summary>
        [DefaultErrorResource("XTIT_NetworkErrorDialog", "XMSG_Dialog_NetworkAccessing_Error")]
        ClientGeneralCommunicationError,

        /// <summary>
        ///     User got no access for the server
        /// </summary>
        [DefaultErrorResource("XTIT_ErrorDialog_ClientUnauthorizedError", "XMSG_Dialog_ClientUnauthorizedError_Error")]
        ClientUnauthorizedError,

        /// <summary>
        ///     Network connectivity problem when connecting to server or username/password was incorrect
        /// </summary>
        [DefaultErrorResource("XTIT_NetworkErrorDialog", "XMSG_Dialog_NetworkAccessing_Error")]
        ClientNetworkAccessingError,

        /// <summary>
        ///     System settings have no OData authentification
        /// </summary>
        ClientHttpLoginRejectedError,

        /// <summary>
        ///     Proxy Server Autehentication error
        /// </summary>
        [DefaultErrorResource(
            "XTIT_ErrorDialog_ClientProxyUnauthorizedError",
            "XMSG_Dialog_ClientProxyUnauthorizedError_Error")]
        ClientProxyUnauthorizedError,

        /// <summary>
        ///     Mass change did not change any items
        /// </summary>
        [DefaultErrorResource(
            "XLST_MessageType_Info", "XMSG_MassChangeDialog_NoItemsChangedOther")]
        ClientNoItemsChanged,

        /// <summary>
        ///     Mass change did not change any items because they are read-only
        /// </summary>
        [DefaultErrorResource(
            "XLST_MessageType_Info", "XMSG_MassChangeDialog_NoItemsChanged")]
        ClientNoItemsChangedReadonly,

        /// <summary>
        ///     Json with user settings is incorrect
        /// </summary>
        [DefaultErrorResource(
            "XLST_MessageType_Error", "XMSG_MessageArea_SyntacticIncorrectJson_Error")]
        ClientSettingsInvalidError,
        
        /// <summary>
        ///     Silverlight detected that the target server is not the master
        /// </summary>
        [DefaultErrorResource(
            "XTIT_ErrorDialog_ClientForbiddenError", "XMSG_Dialog_ClientForbiddenError_Error")]
        ClientForbiddenError,

        /// <summary>
        ///     Client sent invalid request to the server
        /// </summary>
        [DefaultErrorResource(
            "XTIT_ErrorDialog_ClientBadRequest", "XMSG_Dialog_ClientBadRequest_Error")]
        ClientBadRequest,

        /// <summary>
        ///     Server HTTP returns 500, but PLC doesn't know what happened
        /// </summary>
        [DefaultErrorResource(
            "XTIT_ErrorDialog_InvalidServerError", "XMSG_Dialog_InvalidServerError_Error")]
        InvalidServerError,

        /// <summary>
        ///     Limit of item categories have been reached.
        /// </summary>
        [ServerSideEnumValue("ITEM_CATEGORY_LIMIT_REACHED_ERROR")]
        CustomItemCategoryLimitReachedError,

        /// <summary>
        ///     Provided custom item category id is already in use.
        /// </summary>
        [ServerSideEnumValue("CUSTOM_ITEM_CATEGORY_ID_IN_USE_ERROR")]
        CustomItemCategoryInUseError,

        /// <summary>
        /// Cannot delete the the calculationversion because it is refenreced by a Lifecyclecalculation
        /// </summary>
        [ServerSideEnumValue("CALCULATIONVERSION_IS_LIFECYCLE_VERSION_ERROR")]
        ReferencedLifecycleVersion,
    }
}
