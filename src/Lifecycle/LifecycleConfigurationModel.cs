/*
 * Observable, metadata-annotated configuration that links a calculation and a calculation version
 * to a total quantity and its unit, a one-time cost flag, two surcharge strategies and
 * last-modified details. Most properties go through the base Set helper. TotalQuantityUoM is the
 * exception: its setter discards the value, and its getter fetches the pooled unit keyed "PC" on
 * first read and keeps it. The object as a whole reports itself editable, while
 * CheckAttributeIsReadOnly marks three column ids read-only; these ids are built from Metadata
 * annotation names that are cached in static fields on first use.
 */
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Master;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using Sap.Plc.DataModel.Transactional.Calculation;
using System;

namespace Sap.Plc.DataModel.Lifecycle
{
    /// <summary>
    /// CheckAttributeIsReadOnly reads this class's annotation through MetadataAttributeParser as
    /// the first segment of its column ids.
    /// </summary>
    [Metadata("LifecycleConfiguration")]
    public class LifecycleConfigurationModel : MetadataEnrichedObject, IModel, IReadOnly
    {
        private CalculationModel calculation;
        private DateTime? lastModifiedOn;
        private string lastModifiedBy;
        private bool isOneTimeCostAssigned;
        private decimal totalQuantity;
        private UnitOfMeasure totalQuantityUoM;
        private CalculationVersionModel calculationVersionModel;

        /// <summary>
        /// Both surcharge fields start at NoSurcharge rather than null.
        /// </summary>
        private SurchargeStrategy? materialPriceSurchargeStrategy = SurchargeStrategy.NoSurcharge;

        private SurchargeStrategy? activityPriceSurchargeStrategy = SurchargeStrategy.NoSurcharge;

        /// <summary>
        /// Calculation Element (inside of the project)
        /// </summary>
        [Metadata("CALCULATION")]
        public CalculationModel Calculation
        {
            get => calculation;
            set => Set(ref calculation, value);
        }

        /// <summary>
        /// Indicating if one time cost should be assigned by user
        /// </summary>
        [Metadata("ONE_TIME_COST")]
        public bool IsOneTimeCostAssigned
        {
            get => isOneTimeCostAssigned;
            set => Set(ref isOneTimeCostAssigned, value);
        }

        /// <summary>
        /// Total quantity used within the configuration
        /// </summary>
        [Metadata("TOTAL_QUANTITY")]
        public decimal TotalQuantity
        {
            get => totalQuantity;
            set => Set(ref totalQuantity, value);
        }

        /// <summary>
        /// Total quantity Unit of measure
        /// </summary>
        [Metadata("TOTAL_QUANTITY_UOM")]
        public UnitOfMeasure TotalQuantityUoM { get => totalQuantityUoM ?? (totalQuantityUoM = PooledMasterModel<string, UnitOfMeasure>.ObjectPool.GetObject("PC")); set { } }

        /// <summary>
        /// The model containing all information about the Costing Version calculation should be performed on 
        /// </summary>
        [Metadata("CALCULATION_VERSION_MODEL")]
        public CalculationVersionModel CalculationVersionModel
        {
            get => calculationVersionModel;
            set => Set(ref calculationVersionModel, value);
        }

        /// <summary>
        /// The surcharge strategy used for <see cref="SurchargeType.MaterialPrice">material price</see> calculation
        /// </summary>
        [Metadata("MATERIAL_PRICE_SURCHARGE_STRATEGY")]
        public SurchargeStrategy? MaterialPriceSurchargeStrategy
        {
            // A null stored through the setter still reads back as NoSurcharge, so callers never
            // see null here, and the same holds for ActivityPriceSurchargeStrategy.
            get => materialPriceSurchargeStrategy ?? SurchargeStrategy.NoSurcharge;
            set => Set(ref materialPriceSurchargeStrategy, value);
        }

        /// <summary>
        /// The surcharge strategy used for <see cref="SurchargeType.ActivityPrice">activity price</see> calculation
        /// </summary>
        [Metadata("ACTIVITY_PRICE_SURCHARGE_STRATEGY")]
        public SurchargeStrategy? ActivityPriceSurchargeStrategy
        {
            get => activityPriceSurchargeStrategy ?? SurchargeStrategy.NoSurcharge;
            set => Set(ref activityPriceSurchargeStrategy, value);
        }

        /// <summary>
        /// Last user modification time
        /// </summary>
        public DateTime? LastModifiedOn
        {
            get => lastModifiedOn;
            set => Set(ref lastModifiedOn, value);
        }

        /// <summary>
        /// Last user modified
        /// </summary>
        public string LastModifiedBy
        {
            get => lastModifiedBy;
            set => Set(ref lastModifiedBy, value);
        }

        /// <summary>
        /// Always reports editable and ignores assignments, so per-column read-only status has to
        /// come from CheckAttributeIsReadOnly.
        /// </summary>
        public bool IsReadOnly
        {
            get => false;
            set
            {
            }
        }

        public bool CheckAttributeIsReadOnly(string columnId)
        {
            // A null column id counts as editable.
            if (columnId == null)
            {
                return false;
            }

            // Each annotation string is looked up once and kept in a static field shared by all
            // instances, because the null check skips the parser on later calls.
            annotationForCalculationModel = annotationForCalculationModel ?? MetadataAttributeParser.GetAnnotationForClass(typeof(CalculationModel));
            annotationForLifecycleConfigurationModel = annotationForLifecycleConfigurationModel ?? MetadataAttributeParser.GetAnnotationForClass(typeof(LifecycleConfigurationModel));
            annotationForCalculationModelName = annotationForCalculationModelName ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(CalculationModel), nameof(CalculationModel.Name));
            annotationForTotalQuantity = annotationForTotalQuantity ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(LifecycleConfigurationModel), nameof(LifecycleConfigurationModel.TotalQuantity));
            annotationForTotalQuantityUoM = annotationForTotalQuantityUoM ?? MetadataAttributeParser.GetAnnotationForProperty(typeof(LifecycleConfigurationModel), nameof(LifecycleConfigurationModel.TotalQuantityUoM));

            // Each id is the class annotation, a dot and then the property annotation,
            // upper-cased; the calculation name also inserts the CalculationModel class
            // annotation. For example, with annotations A, B and C, the calculation name column is
            // A.B.C. Equals compares case-sensitively, so the incoming id must already be upper
            // case to match.
            if (columnId.Equals((annotationForLifecycleConfigurationModel + "." + annotationForCalculationModel + "." + annotationForCalculationModelName).ToUpper())
                || columnId.Equals((annotationForLifecycleConfigurationModel + "." + annotationForTotalQuantity).ToUpper())
                || columnId.Equals((annotationForLifecycleConfigurationModel + "." + annotationForTotalQuantityUoM).ToUpper()))
            {
                return true;
            }

            // Every other column, including the surcharge strategies and the one-time cost flag,
            // is reported editable.
            return false;
        }

        /// <summary>
        /// Filled lazily on the first CheckAttributeIsReadOnly call and shared across all
        /// instances.
        /// </summary>
        private static string annotationForCalculationModel;
        private static string annotationForLifecycleConfigurationModel;
        private static string annotationForCalculationModelName;
        private static string annotationForTotalQuantity;
        private static string annotationForTotalQuantityUoM;
    }
}
