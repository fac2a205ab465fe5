/*
 * Observable, metadata-annotated model for one lifecycle entry: a project id, a calculation name,
 * a unit, a periods value sum and a lazily created collection of per-period quantities. It reports
 * itself editable, but CheckAttributeIsReadOnly flags three columns whose ids are built from its
 * annotation names. Both IsReadOnly and CheckAttributeIsReadOnly are virtual, so derived types can
 * replace them.
 */
using Sap.Plc.Common.Contracts;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System;

namespace Sap.Plc.DataModel.Lifecycle
{
    [Metadata("LifecycleModel")]
    public class LifecycleModel : MetadataEnrichedObject, IModel, IReadOnly
    {
        /// <summary>
        /// Id, TotalQuantityUoM and PeriodsValueSum are plain auto-properties, so their changes
        /// bypass Set, unlike the other properties.
        /// </summary>
        public long Id { get; set; }

        public LifecycleModel(long Id)
        {
            this.Id = Id;
        }

        /// <summary>
        /// Sets Id to -1, the same value as LayoutModel.UndefinedId, without referring to that
        /// field.
        /// </summary>
        public LifecycleModel()
        {
            Id = -1;
        }

        public string ProjectId
        {
            get => projectId;
            set => Set(ref projectId, value);
        }

        private string projectId;

        [Metadata("CALCULATION_NAME")]
        public virtual string CalculationName
        {
            get => calculationName;
            set => Set(ref calculationName, value);
        }

        private string calculationName;


        /// <summary>
        /// TOTAL QUANTITY UOM
        /// </summary>
        [Metadata("TOTAL_QUANTITY_UOM")]
        public UnitOfMeasure TotalQuantityUoM { get; set; }


        /// <summary>
        /// Stored separately; nothing in this class recomputes it from Periods.
        /// </summary>
        [Metadata("PERIODS_VALUE_SUM")]
        public decimal PeriodsValueSum
        {
            get; set;
        }

        public IObservableCollectionExtension<LifecycleQuantityPerPeriodModel> Periods
        {
            // A new collection is created on first read and again after null is assigned, so the
            // getter never returns null.
            get => periods ?? (periods = new ObservableCollectionExtension<LifecycleQuantityPerPeriodModel>());
            set => Set(ref periods, value);
        }

        private IObservableCollectionExtension<LifecycleQuantityPerPeriodModel> periods;


        public virtual bool IsReadOnly
        {
            get => false;
            set
            {
            }
        }

        public virtual bool CheckAttributeIsReadOnly(string columnId)
        {
            if (columnId == null)
            {
                return false;
            }

            // These values are cached in this class's own static fields. An id matches when it
            // equals the class annotation, a dot and the property annotation, upper-cased, and the
            // comparison is case-sensitive.
            annotationForLifecycleModel = annotationForLifecycleModel ?? MetadataAttributeParser.GetAnnotationForClass(typeof(LifecycleModel));
            annotationForCalculationName = annotationForCalculationName ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(LifecycleModel), nameof(CalculationName));
            annotationForPeriodsValueSum = annotationForPeriodsValueSum ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(LifecycleModel), nameof(PeriodsValueSum));
            annotationForTotalQuantityUoM = annotationForTotalQuantityUoM ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(LifecycleModel), nameof(TotalQuantityUoM));


            if (columnId.Equals((annotationForLifecycleModel + "." + annotationForCalculationName).ToUpper())
                || columnId.Equals((annotationForLifecycleModel + "." + annotationForPeriodsValueSum).ToUpper())
                || columnId.Equals((annotationForLifecycleModel + "." + annotationForTotalQuantityUoM).ToUpper()))
            {
                return true;
            }

            // ProjectId, Periods and any other column fall through as editable.
            return false;
        }

        private static string annotationForLifecycleModel;
        private static string annotationForCalculationName;
        private static string annotationForPeriodsValueSum;
        private static string annotationForTotalQuantityUoM;
    }
}
