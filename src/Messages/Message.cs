/*
 * Defines a message made of a type, a code and a response hash; every constructor gives it its own
 * MessageDetails bag. MessageDetails groups many detail sections, each typed by an interface, and
 * nests plain data classes that implement those interfaces. Its constructor creates every
 * list-typed section empty, so producers can append without null checks. Sections typed as a
 * single interface object start as null and must be assigned before use.
 */
using System;
using Sap.Plc.Common.Contracts.Interfaces.Enums;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Messages
{
    public class Message : IMessage
    {
        /// <summary>
        /// Code and Type stay settable after construction, unlike Operation.
        /// </summary>
        public MessageCode Code { get; set; }

        /// <summary>
        /// MessageDetails here is a plain string, separate from the Details object below.
        /// </summary>
        public string MessageDetails { get; set; }
        public string EntityKeyDescription { get; set; }
        public string EntityKey { get; set; }
        public string EntityName { get; set; }
        public string LastModifiedBy { get; set; }

        /// <summary>
        /// Nullable, and no constructor sets it, so it stays null until assigned.
        /// </summary>
        public DateTime? CurrentVersionTimestamp { get; set; }

        public MessageType Type { get; set; }
        public int ResponseHashCode { get; set; }
        public IMessageDetails Details { get; set; }
        /// <summary>
        /// Get-only with no initializer, so it keeps its type's default value unless the
        /// four-argument constructor sets it.
        /// </summary>
        public ServerOperation Operation { get; }

        public Message(
            MessageType type,
            MessageCode code)
        {
            Type = type;
            Code = code;
            // With no response hash given, -1 is stored; the other constructors take the value
            // from the caller.
            ResponseHashCode = -1;
            // Each constructor makes its own MessageDetails, so Details is not null right after
            // construction, though the public setter can later replace it with null.
            Details = new MessageDetails();
        }

        public Message(
            MessageType type,
            MessageCode code,
            int responseHashCode)
        {
            Type = type;
            Code = code;
            // Same as the constructor above, but it takes the caller's response hash; Operation is
            // still left at its default.
            ResponseHashCode = responseHashCode;
            Details = new MessageDetails();
        }

        public Message(
            MessageType type,
            MessageCode code,
            int responseHashCode,
            ServerOperation operation)
        {
            Type = type;
            Code = code;
            ResponseHashCode = responseHashCode;
            // Only this constructor sets Operation, because the property has no setter.
            Operation = operation;
            Details = new MessageDetails();
        }
    }

    /// <summary>
    /// Mutable bag of detail sections for a message; which sections are filled depends on whoever
    /// builds it, so readers should expect most sections to be empty or null.
    /// </summary>
    public class MessageDetails : IMessageDetails
    {
        /// <summary>
        /// BusinessObject is a string here, while CalculationEngineRelatedDetails uses a
        /// BusinessObjectType enum for its fields of the same name.
        /// </summary>
        public string BusinessObject { get; set; }
        public string MessageText { get; set; }
        public AdministrationObjectType AdministrationObjectType { get; set; }
        public NotWriteableEntityDetailsType NotWriteableEntityDetailsType { get; set; }
        public string PreassembledMessage { get; set; }
        public System.Collections.Generic.IList<IUserRelatedDetails> UserDetails { get; set; }
        public System.Collections.Generic.IList<ICalculationEntityRelatedDetails> CalculationDetails { get; set; }
        public IVariantEntityRelatedDetails VariantDetails { get; set; }
        public System.Collections.Generic.IList<ICalculationEntityRelatedDetails> CalculationVersionDetails { get; set; }
        public System.Collections.Generic.IList<ICalculationEntityRelatedDetails> ItemDetails { get; set; }
        public System.Collections.Generic.IList<IProjectEntityRelatedDetails> ProjectDetails { get; set; }
        /// <summary>
        /// AdministrationDetails, VariantDetails and the other single sections typed as an
        /// interface have no initializer and stay null until assigned.
        /// </summary>
        public Master.IMasterDataContainer AdministrationDetails { get; set; }

        public ICalculationEngineRelatedDetails CalculationEngineDetails { get; set; }

        public IPriceDeterminationRelatedDetails PriceDeterminationDetails { get; set; }

        public IAccountDeterminationRelatedDetails AccountDeterminationDetails { get; set; }

        public IDependentFieldDeterminationRelatedDetails DependentFieldDeterminationDetails { get; set; }

        public IValidationRelatedDetails ValidationDetails { get; set; }
        
        /// <summary>
        /// Set once in the constructor; without that it would read DateTime.MinValue.
        /// </summary>
        public DateTime Timestamp { get; set; }
        
        public IAdministrationConflictRelatedDetails AdministrationConflictDetails { get; set; }
        
        public IMetadataEntityFormulaDetails FormulaDetails { get; set; }
        
        public IMetadataEntityDetails MetadataEntity { get; set; }
        
        public System.Collections.Generic.IList<ICalculationVersionReferenceRelatedDetails> CalculationVersionReferenceDetails { get; set; }
        
        public System.Collections.Generic.IList<ILifecycleCalculationVersionReferenceRelatedDetails> LifecycleCalculationVersionReferenceDetails { get; set; }
        
        public System.Collections.Generic.IList<ICalculationReferencedVersionRelatedDetails> CalculationReferenceDetails { get; set; }
        
        public System.Collections.Generic.IList<IProjectReferencedVersionRelatedDetails> ProjectReferenceDetails { get; set; }

        /// <summary>
        /// Privilege and GroupDetailsEntity are single objects, implemented below by
        /// PrivilegeDetails and GroupDetails.
        /// </summary>
        public IPrivilegeDetails Privilege { get; set; }

        public IGroupDetails GroupDetailsEntity { get; set; }

        public ILifecycleSurchargeRelatedDetails LifecycleSurchargeDetails { get; set; }

        public System.Collections.Generic.IList<ISettingDetails> SettingsDetails { get; set; }
        
        public System.Collections.Generic.IList<IInvalidNonTemporaryMasterdataRelatedDetails> InvalidNonTemporaryMasterdataDetails { get; set; }

        public MessageDetails()
        {
            // DateTime.Now gives local time with Kind Local, not UTC.
            Timestamp = DateTime.Now;
            // Every list section, eleven in all, is created empty here, so callers can call Add
            // without null checks. Replacing a list through its setter drops whatever was already
            // added.
            UserDetails = new System.Collections.Generic.List<IUserRelatedDetails>();
            CalculationDetails = new System.Collections.Generic.List<ICalculationEntityRelatedDetails>();
            // CalculationDetails, CalculationVersionDetails and ItemDetails share the element
            // interface ICalculationEntityRelatedDetails and differ only in the property that
            // holds them.
            CalculationVersionDetails = new System.Collections.Generic.List<ICalculationEntityRelatedDetails>();
            ItemDetails = new System.Collections.Generic.List<ICalculationEntityRelatedDetails>();
            ProjectDetails = new System.Collections.Generic.List<IProjectEntityRelatedDetails>();
            CalculationVersionReferenceDetails = new System.Collections.Generic.List<ICalculationVersionReferenceRelatedDetails>();
            LifecycleCalculationVersionReferenceDetails = new System.Collections.Generic.List<ILifecycleCalculationVersionReferenceRelatedDetails>();
            CalculationReferenceDetails = new System.Collections.Generic.List<ICalculationReferencedVersionRelatedDetails>();
            ProjectReferenceDetails = new System.Collections.Generic.List<IProjectReferencedVersionRelatedDetails>();
            SettingsDetails = new System.Collections.Generic.List<ISettingDetails>();
            InvalidNonTemporaryMasterdataDetails =
                new System.Collections.Generic.List<IInvalidNonTemporaryMasterdataRelatedDetails>();
        }

        /// <summary>
        /// Nested data-only implementations of the detail interfaces. Their collection properties
        /// start as null, unlike those of the outer class; LifecycleSurchargeRelatedDetails is the
        /// exception, because its constructor always creates its list.
        /// </summary>
        public class UserRelatedDetails : IUserRelatedDetails
        {
            public string Id { get; set; }
            public string Name { get; set; }
        }

        /// <summary>
        /// Element type of ProjectReferencedVersionRelatedDetails.SourceVersions.
        /// </summary>
        public class CalculationVersionEntityRelatedDetails : ICalculationVersionEntityRelatedDetails
        {
            public long Id { get; set; }
            public string Name { get; set; }

        }

        public class VariantEntityRelatedDetails : IVariantEntityRelatedDetails
        {
            public long Id { get; set; }

        }

        public class CalculationEntityRelatedDetails : ICalculationEntityRelatedDetails
        {
            public long Id { get; set; }
            public string Name { get; set; }
            /// <summary>
            /// Left null until assigned, so readers must check it before iterating.
            /// </summary>
            public System.Collections.Generic.IList<IUserRelatedDetails> OpeningUsers { get; set; }
        }

        public class ProjectEntityRelatedDetails : IProjectEntityRelatedDetails
        {
            public string Id { get; set; }
            public System.Collections.Generic.IList<IUserRelatedDetails> OpeningUsers { get; set; }
            /// <summary>
            /// Its element interface is implemented below by ReferencedLifecycleVersions.
            /// </summary>
            public System.Collections.Generic.IList<IReferencedLifecycleVersionDetails> ReferencedLifecycleVersions { get; set; }
        }

        public class CalculationEngineRelatedDetails : ICalculationEngineRelatedDetails
        {
            /// <summary>
            /// Both ids are nullable, so a message can point at an item, a variant, both or
            /// neither.
            /// </summary>
            public long? ItemId { get; set; }
            public long? VariantId { get; set; }
            public string ColumnId { get; set; }
            public string ColumnId2 { get; set; }
            public string UoMId { get; set; }
            public string UoM2Id { get; set; }
            public string FromCurrencyId { get; set; }
            public string ReportingCurrencyId { get; set; }
            public BusinessObjectType BusinessObject { get; set; }
            public BusinessObjectType BusinessObject2 { get; set; }
        }

        public class PriceDeterminationRelatedDetails : IPriceDeterminationRelatedDetails
        {
            /// <summary>
            /// ItemId is non-nullable here, so an unset value reads 0, unlike the nullable ItemId
            /// of CalculationEngineRelatedDetails. The same holds in the two classes that follow.
            /// </summary>
            public long ItemId { get; set; }

            public Master.PriceSource PriceSource { get; set; }
        }

        public class AccountDeterminationRelatedDetails : IAccountDeterminationRelatedDetails
        {
            public long ItemId { get; set; }
        }

        public class DependentFieldDeterminationRelatedDetails : IDependentFieldDeterminationRelatedDetails
        {
            public long ItemId { get; set; }
        }

        public class ColumnIdsRelatedDetails : IColumnIdsRelatedDetails
        {
            public string ColumnId { get; set; }
        }

        public class DependencyObjectsRelatedDetails : IDependencyObjectsRelatedDetails
        {
            public string BusinessObject { get; set; }
        }

        public class ValidationRelatedDetails : IValidationRelatedDetails
        {
            public string Id { get; set; }
            public string ColumnId { get; set; }
            /// <summary>
            /// Both lists start as null; their elements implement the interfaces of
            /// ColumnIdsRelatedDetails and DependencyObjectsRelatedDetails above.
            /// </summary>
            public System.Collections.Generic.IList<IColumnIdsRelatedDetails> ColumnIdsDetails { get; set; }
            public System.Collections.Generic.IList<IDependencyObjectsRelatedDetails> DependencyObjectsDetails { get; set; }
            public ValidationInfoCode ValidationInfoCode { get; set; }
        }

        public class AdministrationConflictRelatedDetails : IAdministrationConflictRelatedDetails
        {
            public DateTime? NewValidFromDate { get; set; }
            public string UserId { get; set; }
            public ServerOperation OperationUserId { get; set; }
            public AdministrationObjectType AdministrationObjectType { get; set; }
        }

        public class MetadataEntityFormulaDetails : IMetadataEntityFormulaDetails
        {
            public System.Collections.Generic.IList<IMetadataFormulaEntityDetail> MetadataFormulaEntities { get; set; }
        }

        public class MetadataFormulaEntityDetail : IMetadataFormulaEntityDetail
        {
            public string Path { get; set; }
            public string BusinessObject { get; set; }
            public string ColumnId { get; set; }
            /// <summary>
            /// Nested error object that stays null unless assigned; FormulaError below implements
            /// its interface.
            /// </summary>
            public IFormulaError FormulaErrorDetails { get; set; }
        }

        public class FormulaError : IFormulaError
        {
            public string ColumnId { get; set; }
            public string ColumnId2 { get; set; }
            public string Function { get; set; }
        }

        public class MetadataEntityDetails : IMetadataEntityDetails
        {
            public string Path { get; set; }
            public string BusinessObject { get; set; }
            public string ColumnId { get; set; }
        }

        public class CalculationVersionReferenceRelatedDetails : ICalculationVersionReferenceRelatedDetails
        {
            public long CalculationVersionId { get; set; }
            /// <summary>
            /// A list of long ids that starts as null and must be created by whoever fills the
            /// object.
            /// </summary>
            public System.Collections.Generic.List<long> MasterVersions { get; set; }
        }

        public class LifecycleCalculationVersionReferenceRelatedDetails : ILifecycleCalculationVersionReferenceRelatedDetails
        {
            public long CalculationVersionId { get; set; }
            /// <summary>
            /// All three id lists are null until assigned.
            /// </summary>
            public System.Collections.Generic.List<long> LifecycleVersionIds { get; set; }
            public System.Collections.Generic.List<long> ReferencingLifecycleVersionIds { get; set; }
            public System.Collections.Generic.List<long> ReferencingBaseVersionIds { get; set; }
        }

        public class CalculationReferencedVersionRelatedDetails : ICalculationReferencedVersionRelatedDetails
        {
            public long CalculationId { get; set; }
            public System.Collections.Generic.List<long> SourceVersions { get; set; }
        }
        
        public class ProjectReferencedVersionRelatedDetails : IProjectReferencedVersionRelatedDetails
        {
            public string ProjectId { get; set; }
            /// <summary>
            /// Its elements are ICalculationVersionEntityRelatedDetails objects rather than the
            /// bare long ids used by the other reference lists.
            /// </summary>
            public System.Collections.Generic.List<ICalculationVersionEntityRelatedDetails> SourceVersions { get; set; }
        }

        public class GroupDetails : IGroupDetails
        {
            public string GroupId { get; set; }
            public string UserId { get; set; }
            public string SubGroupId { get; set; }
            /// <summary>
            /// Nullable, so an unset entity type can be told apart from the enum's first value.
            /// </summary>
            public Enums.UserGroupEntityEnum? EntityType { get; set; }
        }

        public class PrivilegeDetails : IPrivilegeDetails
        {
            public string GroupId { get; set; }

            public string Privilege { get; set; }

            public string UserId { get; set; }
        }

        public class LifecycleSurchargeRelatedDetails : ILifecycleSurchargeRelatedDetails
        {
            /// <summary>
            /// Copies the given array into a new list, so later changes to the array do not reach
            /// this object. A null argument yields an empty list, which keeps
            /// AccountGroupsWithOverlaps non-null.
            /// </summary>
            public LifecycleSurchargeRelatedDetails(string[] accountGroupsWithOverlaps)
            {
                if (accountGroupsWithOverlaps == null)
                {
                    AccountGroupsWithOverlaps = new System.Collections.Generic.List<string>();
                    return;
                }

                AccountGroupsWithOverlaps = new System.Collections.Generic.List<string>(accountGroupsWithOverlaps);
            }

            /// <summary>
            /// Get-only, so the list reference is fixed after construction, though Add or Remove
            /// can still change its contents.
            /// </summary>
            public System.Collections.Generic.List<string> AccountGroupsWithOverlaps { get; }
        }

        public class SettingDetail : ISettingDetails
        {
            public int SettingId { get; set; }
            public string SettingName { get; set; }
        }

        public class InvalidNonTemporaryMasterdataRelatedDetails : IInvalidNonTemporaryMasterdataRelatedDetails
        {
            public long ItemId { get; set; }

            public string BusinessObject { get; set; }

            public string ColumnId { get; set; }
        }

        /// <summary>
        /// One instance holds the calculation id, the base version id and the lifecycle version id,
        /// plus the lifecycle version name.
        /// </summary>
        public class ReferencedLifecycleVersions : IReferencedLifecycleVersionDetails
        {
            public long CalculationId { get; set; }
            public long BaseCalculationVersionId { get; set; }
            public long LifecycleVersionId { get; set; }
            public string LifecycleVersionName { get; set; }
        }
    }
}
