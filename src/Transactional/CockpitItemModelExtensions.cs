/*
 * Builds and refreshes the flat CockpitItemModel entries that stand for projects, calculations and
 * calculation versions. Each ToCockpitItemModel overload creates a new item from the source's Id
 * and an item type, sets Name and IsEmpty in the initializer, and passes the remaining fields to
 * SetValues. Each matching Update overload writes the same fields into an existing item and
 * returns that same instance, so calls can be chained. The IsEmpty rules and the version flags are
 * written out in both the creating and the updating overload, so a change to one has to be
 * repeated in the other.
 */
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Transactional.Calculation;
using Sap.Plc.DataModel.Transactional.Cockpit;
using System.Diagnostics.CodeAnalysis;

namespace Sap.Plc.DataModel.Transactional
{
    /// <summary>
    /// Holds only static extension methods and no state, so the conversions are called on the model
    /// objects themselves, as in project.ToCockpitItemModel().
    /// </summary>
    public static class CockpitItemModelExtensions
    {
        public static CockpitItemModel ToCockpitItemModel(this ProjectModel model)
        {
            // A project counts as empty only when NumberOfCalculations is 0; a project with 3
            // calculations gives IsEmpty false.
            var cockpitItemModel = new CockpitItemModel(model.Id, CockpitItemType.Project)
            {
                Name = model.ProjectName,
                IsEmpty = model.NumberOfCalculations == 0
            };

            // Only the customer, responsible, id and audit arguments are passed; the cost,
            // quantity, version id and flag arguments are left out. A project with no Customer
            // passes a null customer name.
            cockpitItemModel.SetValues(customer: model.Customer?.CustomerName,
                                       responsible: model.ProjectResponsible,
                                       itemId: model.ProjectId,
                                       createdBy: model.CreatedBy,
                                       createdOn: model.CreatedOn,
                                       lastChangedBy: model.LastModifiedBy,
                                       lastChangedOn: model.LastModifiedOn);
            return cockpitItemModel;
        }

        public static CockpitItemModel ToCockpitItemModel(this CalculationModel model)
        {
            // A calculation is empty when NumberOfVersions is 0. Customer and responsible are then
            // set to the empty string rather than taken from the calculation, and the flags and
            // status are passed as default.
            var cockpitItemModel = new CockpitItemModel(model.Id, CockpitItemType.Calculation)
            {
                Name = model.Name,
                IsEmpty = model.NumberOfVersions == 0
            };

            // A calculation without a current version gets no current version id, as in the Update
            // overload.
            cockpitItemModel.SetValues(customer: string.Empty,
                                       responsible: string.Empty,
                                       itemId: model.Project?.ProjectId,
                                       currentVersionId: model.CurrentCalculationVersion?.Id,
                                       hasVariantMatrix: default,
                                       isManual: default,
                                       isGenerated: default,
                                       isFrozen: default,
                                       status: default,
                                       createdBy: model.CreatedBy,
                                       createdOn: model.CreatedOn,
                                       lastChangedBy: model.LastModifiedBy,
                                       lastChangedOn: model.LastModifiedOn);

            return cockpitItemModel;
        }

        /// <summary>
        /// The entry type is LifecycleVersion for both automatic and manual lifecycle versions, and
        /// CalculationVersion for every other version type.
        /// </summary>
        public static CockpitItemModel ToCockpitItemModel<T>(this CalculationVersionBaseModel<T> model)
            where T : ItemBaseModel
        {
            // The item type is chosen by equality, so only a VersionType equal to LifecycleVersion
            // or ManualLifecycleVersion gives LifecycleVersion. The flags below use Enum.HasFlag,
            // which is true when every bit of the named value is set in VersionType. IsEmpty is
            // true when HasLifecycles is null or false, and false only when it is true. A null
            // IsFrozen is passed as the default of its type.
            var cockpitItemModel = new CockpitItemModel(model.Id, model.VersionType == Enums.CalculationVersionType.LifecycleVersion || model.VersionType == Enums.CalculationVersionType.ManualLifecycleVersion ? CockpitItemType.LifecycleVersion : CockpitItemType.CalculationVersion)
            {
                Name = model.Name,
                IsEmpty = model.HasLifecycles != null ? !model.HasLifecycles.GetValueOrDefault() : true
            };

            // The cost, quantity and creation fields come from the root item, and each is null when
            // there is no root item.
            cockpitItemModel.SetValues(customer: model.Customer?.CustomerName,
                                       responsible: string.Empty,
                                       itemId: model.Calculation?.Project?.ProjectId,
                                       totalCost: model.RootItem?.TotalCost,
                                       totalCostCurrency: model.ReportCurrency,
                                       totalQuantity: model.RootItem?.TotalQuantity,
                                       totalQuantityUoM: model.RootItem?.TotalQuantityUoM,
                                       currentVersionId: default,
                                       hasVariantMatrix: model.VersionType.HasFlag(Enums.CalculationVersionType.VariantBase),
                                       isManual: model.VersionType.HasFlag(Enums.CalculationVersionType.ManualLifecycleVersion),
                                       isGenerated: model.VersionType.HasFlag(Enums.CalculationVersionType.GeneratedFromVariant),
                                       isFrozen: model.IsFrozen ?? default,
                                       status: model.Status?.Id,
                                       createdBy: model.RootItem?.CreatedBy,
                                       createdOn: model.RootItem?.CreatedOn,
                                       lastChangedBy: model.LastModifiedBy,
                                       lastChangedOn: model.LastModifiedOn);

            return cockpitItemModel;
        }

        /// <summary>
        /// Copies another cockpit item's values into this one. SetValues receives default as the
        /// current version id, and CurrentCalculationVersionId is then assigned straight from the
        /// source, together with Name and IsEmpty, which SetValues does not take. A null Status on
        /// the source passes a null status id.
        /// </summary>
        public static CockpitItemModel Update(this CockpitItemModel @this, CockpitItemModel model)
        {
            @this.SetValues(customer: model.Customer,
                            responsible: model.Responsible,
                            itemId: model.ProjectId,
                            totalCost: model.TotalCost,
                            totalCostCurrency: model.TotalCostCurrency,
                            totalQuantity: model.TotalQuantity,
                            totalQuantityUoM: model.TotalQuantityUoM,
                            currentVersionId: default,
                            hasVariantMatrix: model.HasVariantMatrix,
                            isManual: model.IsManual,
                            isGenerated: model.IsGenerated,
                            isFrozen: model.IsFrozen,
                            status: model.Status?.Id,
                            createdBy: model.createdBy,
                            createdOn: model.createdOn,
                            lastChangedBy: model.LastModifiedBy,
                            lastChangedOn: model.LastModifiedOn);

            @this.Name = model.Name;
            @this.CurrentCalculationVersionId = model.CurrentCalculationVersionId;
            @this.IsEmpty = model.IsEmpty;

            return @this;
        }

        /// <summary>
        /// Refreshes an item from a project with the same fields and the same NumberOfCalculations
        /// rule as the project ToCockpitItemModel overload, then returns the item it was called on.
        /// </summary>
        public static CockpitItemModel Update(this CockpitItemModel @this, ProjectModel model)
        {
            @this.SetValues(customer: model.Customer?.CustomerName,
                            responsible: model.ProjectResponsible,
                            itemId: model.ProjectId
                            , createdBy: model.CreatedBy
                            , createdOn: model.CreatedOn
                            , lastChangedBy: model.LastModifiedBy
                            , lastChangedOn: model.LastModifiedOn
                            );

            @this.Name = model.ProjectName;
            @this.IsEmpty = model.NumberOfCalculations == 0;

            return @this;
        }

        /// <summary>
        /// SetValues is not given a current version id here; CurrentCalculationVersionId is written
        /// directly, and it becomes null when the calculation has no current version.
        /// </summary>
        public static CockpitItemModel Update(this CockpitItemModel @this, CalculationModel model)
        {
            @this.SetValues(customer: string.Empty,
                    responsible: string.Empty,
                    itemId: model.Project?.ProjectId,
                    createdBy: model.CreatedBy,
                    createdOn: model.CreatedOn,
                    lastChangedBy: model.LastModifiedBy,
                    lastChangedOn: model.LastModifiedOn);

            @this.Name = model.Name;
            @this.CurrentCalculationVersionId = model.CurrentCalculationVersion?.Id;
            @this.IsEmpty = model.NumberOfVersions == 0;

            return @this;
        }

        /// <summary>
        /// Mirrors the version ToCockpitItemModel overload field for field, but does not touch the
        /// item type fixed at construction. A version whose VersionType has since moved between
        /// lifecycle and ordinary values keeps the type the item was created with.
        /// </summary>
        public static CockpitItemModel Update<T>(this CockpitItemModel @this, CalculationVersionBaseModel<T> model)
            where T : ItemBaseModel
        {
            @this.SetValues(customer: model.Customer?.CustomerName,
                            responsible: string.Empty,
                            itemId: model.Calculation?.Project?.ProjectId,
                            totalCost: model.RootItem?.TotalCost,
                            totalCostCurrency: model.ReportCurrency,
                            totalQuantity: model.RootItem?.TotalQuantity,
                            totalQuantityUoM: model.RootItem?.TotalQuantityUoM,
                            currentVersionId: default,
                            hasVariantMatrix: model.VersionType.HasFlag(Enums.CalculationVersionType.VariantBase),
                            isManual: model.VersionType.HasFlag(Enums.CalculationVersionType.ManualLifecycleVersion),
                            isGenerated: model.VersionType.HasFlag(Enums.CalculationVersionType.GeneratedFromVariant),
                            isFrozen: model.IsFrozen ?? default,
                            status: model.Status?.Id,
                            createdBy: model.RootItem?.CreatedBy,
                            createdOn: model.RootItem?.CreatedOn,
                            lastChangedBy: model.LastModifiedBy,
                            lastChangedOn: model.LastModifiedOn);

            @this.Name = model.Name;
            @this.IsEmpty = model.HasLifecycles != null ? !model.HasLifecycles.GetValueOrDefault() : true;

            return @this;
        }
    }
}
