/*
 * Material-per-plant record keyed by material and plant, carrying an overhead group, valuation
 * class and lot size with its unit. The Plant and OverheadGroup setters keep the two values
 * consistent. Setting an overhead group pulls in its plant, and changing the plant drops an
 * overhead group that belongs to a different plant. Unlike the account relation, no reset event is
 * raised and the default constructor starts with empty references.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Resources;
    using Sap.Plc.DataModel.Metadata;
    using System;

    [Metadata("Material_Plant")]
    public class MaterialPlantRelation : MasterModelBase<Tuple<Material, Plant>>
    {
        #region Fields

        private Material material;

        private Plant plant;

        private OverheadGroup overheadGroup;

        private ValuationClass valuationClass;

        private decimal? lotSize;

        private UnitOfMeasure lotSizeUom;
        #endregion

        #region Properties

        /// <summary>
        /// The getter returns a fresh tuple. The setter assigns Material and then Plant, so the
        /// plant rule below runs on every key assignment.
        /// </summary>
        public override Tuple<Material, Plant> Key
        {
            get
            {
                return Tuple.Create(this.Material, this.Plant);
            }
            protected set
            {
                // A null key clears both parts; the Plant setter then also clears the overhead
                // group.
                if (value == null)
                {
                    this.Material = null;
                    this.Plant = null;
                    return;
                }

                this.Material = value.Item1;
                this.Plant = value.Item2;
            }
        }

        [Metadata("MATERIAL")]
        public Material Material
        {
            get
            {
                return this.material;
            }

            set
            {
                this.Set(ref this.material, value);
            }
        }

        [Metadata("PLANT")]
        public Plant Plant
        {
            get
            {
                return this.plant;
            }

            set
            {
                this.Set(ref this.plant, value);

                // The overhead group is cleared when the plant becomes null, when the group has no
                // plant, or when the group's plant id differs. Example: plant "P1" replacing a
                // group tied to "P2" clears the group.
                if (value == null || (this.OverheadGroup != null && ((this.OverheadGroup.Plant == null) || (this.OverheadGroup.Plant != null && this.OverheadGroup.Plant.Id != value.Id))))
                {
                    this.OverheadGroup = null;
                }
            }
        }

        [Metadata("OVERHEAD_GROUP")]
        public OverheadGroup OverheadGroup
        {
            get
            {
                return this.overheadGroup;
            }

            set
            {
                this.Set(ref this.overheadGroup, value);
                // Example: with plant "P1", setting a group of plant "P2" switches Plant to "P2".
                // The Plant setter then finds matching ids and keeps the group.
                if (value?.Plant != null)
                {
                    if (this.Plant == null || value.Plant.Id != this.Plant.Id)
                    {
                        this.Plant = value.Plant;
                    }
                }
            }
        }

        [Metadata("VALUATION_CLASS")]
        public ValuationClass ValuationClass
        {
            get
            {
                return this.valuationClass;
            }

            set
            {
                this.Set(ref this.valuationClass, value);
            }
        }

        [Metadata("MATERIAL_LOT_SIZE")]
        public decimal? LotSize
        {
            get
            {
                // Nullable, so an absent lot size stays distinct from zero.
                return this.lotSize;
            }

            set
            {
                this.Set(ref this.lotSize, value);
            }
        }

        [Metadata("MATERIAL_LOT_SIZE_UOM_ID")]
        public UnitOfMeasure LotSizeUom
        {
            get
            {
                return this.lotSizeUom;
            }

            set
            {
                this.Set(ref this.lotSizeUom, value);
            }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Passes a null ModelService to the base and sets no defaults.
        /// </summary>
        public MaterialPlantRelation() 
            : base((Services.ModelService)null)
        {
        }

        public MaterialPlantRelation(Tuple<Material, Plant> key)
            : base(key)
        {
        }
        #endregion

        #region Methods

        public override string GetKeyDescription()
        {
            // Missing parts produce an empty value after their label.
            return Resource.XFLD_SidePanel_DisplayName_MaterialId + " " + (this.Material != null ? this.Material.Id : string.Empty) + ", " + Resource.XFLD_SidePanel_DisplayName_Plant + " " + (this.Plant != null ? this.Plant.Id : string.Empty);
        }
        #endregion
    }
}
