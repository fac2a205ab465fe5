/*
 * Structured details for a message: a few plain fields such as business object, text and
 * timestamp, plus one slot per kind of related detail, from user, calculation and project details
 * to engine, price determination, formula, privilege and settings details. Which slots are filled
 * depends on the message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Sap.Plc.DataModel.Messages
{
    using Sap.Plc.DataModel.Enums;
    using Sap.Plc.DataModel.Master;

    public interface IMessageDetails
    {
        string BusinessObject { get; set; }

        string MessageText { get; set; }

        AdministrationObjectType AdministrationObjectType { get; set; }

        NotWriteableEntityDetailsType NotWriteableEntityDetailsType { get; set; }

        string PreassembledMessage { get; set; }

        IList<IUserRelatedDetails> UserDetails { get; set; }

        IList<ICalculationEntityRelatedDetails> CalculationDetails { get; set; }

        /// <summary>
        /// VariantDetails is a single object, while the calculation, item and project details
        /// around it are lists.
        /// </summary>
        IVariantEntityRelatedDetails VariantDetails { get; set; }

        /// <summary>
        /// CalculationVersionDetails and ItemDetails reuse ICalculationEntityRelatedDetails rather
        /// than ICalculationVersionEntityRelatedDetails, so each entry has an Id, Name and
        /// OpeningUsers.
        /// </summary>
        IList<ICalculationEntityRelatedDetails> CalculationVersionDetails { get; set; }

        IList<ICalculationEntityRelatedDetails> ItemDetails { get; set; }

        IList<IProjectEntityRelatedDetails> ProjectDetails { get; set; }

        /// <summary>
        /// AdministrationDetails is typed as a whole IMasterDataContainer, so master data objects
        /// arrive with the container's lookup and change methods.
        /// </summary>
        IMasterDataContainer AdministrationDetails { get; set; }

        ICalculationEngineRelatedDetails CalculationEngineDetails { get; set; }

        IPriceDeterminationRelatedDetails PriceDeterminationDetails { get; set; }

        IAccountDeterminationRelatedDetails AccountDeterminationDetails { get; set; }

        IDependentFieldDeterminationRelatedDetails DependentFieldDeterminationDetails { get; set; }

        IValidationRelatedDetails ValidationDetails { get; set; }

        /// <summary>
        /// Timestamp is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
        /// </summary>
        DateTime Timestamp { get; set; }

        IAdministrationConflictRelatedDetails AdministrationConflictDetails { get; set; }

        IMetadataEntityFormulaDetails FormulaDetails { get; set; }

        IMetadataEntityDetails MetadataEntity { get; set; }

        IList<ICalculationVersionReferenceRelatedDetails> CalculationVersionReferenceDetails { get; set; }

        IList<ILifecycleCalculationVersionReferenceRelatedDetails> LifecycleCalculationVersionReferenceDetails { get; set; }

        IList<ICalculationReferencedVersionRelatedDetails> CalculationReferenceDetails { get; set; }

        IList<IProjectReferencedVersionRelatedDetails> ProjectReferenceDetails { get; set; }

        IPrivilegeDetails Privilege { get; set; }

        IGroupDetails GroupDetailsEntity { get; set; }

        ILifecycleSurchargeRelatedDetails LifecycleSurchargeDetails { get; set; }

        IList<ISettingDetails> SettingsDetails { get; set; }

        IList<IInvalidNonTemporaryMasterdataRelatedDetails> InvalidNonTemporaryMasterdataDetails { get; set; }
    }
}
