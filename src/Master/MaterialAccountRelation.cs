/*
 * Account-determination row whose key is controlling area, material type, plant and valuation
 * class, with an account as its result. The setters keep the controlling area consistent. Setting
 * a plant or an account that carries its own area pulls that area in. Changing the area clears an
 * account, or a non-wildcard plant, that belongs to a different area, and reports each reset
 * through RaisePropertyValueReset. The default constructor starts plant, material type and
 * valuation class as "*" wildcards.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Resources;
    using Sap.Plc.DataModel.Enums;
    using Sap.Plc.DataModel.Metadata;

    using System;

    [Metadata("Material_Account_Determination")]
    public class MaterialAccountRelation : MasterModelBase<Tuple<ControllingArea, MaterialType, Plant, ValuationClass>>
    {
        #region Fields

        private ControllingArea controllingArea;

        private MaterialType materialType;

        private ValuationClass valuationClass;

        private Account account;

        private Plant plant;
        #endregion

        #region Properties

        /// <summary>
        /// The getter builds a new tuple on every call. The setter assigns the area first and the
        /// plant later. A plant whose company code carries another area therefore replaces Item1:
        /// Item1 area "A" with an Item3 plant in area "B" leaves ControllingArea "B". A null key
        /// clears all four parts.
        /// </summary>
        public override Tuple<ControllingArea, MaterialType, Plant, ValuationClass> Key
        {
            get
            {
                return Tuple.Create(this.ControllingArea, this.MaterialType, this.Plant, this.ValuationClass);
            }
            protected set
            {
                this.ControllingArea = value?.Item1;
                this.MaterialType = value?.Item2;
                this.Plant = value?.Item3;
                this.ValuationClass = value?.Item4;
            }
        }

        [Metadata("CONTROLLING_AREA")]
        public ControllingArea ControllingArea
        {
            get
            {
                return this.controllingArea;
            }

            set
            {
                this.Set(ref this.controllingArea, value);
                // Clears the account when the area becomes null, when the account has no area, or
                // when its area id differs. Example: area "1000" with an account in area "2000"
                // leaves Account null.
                if (value == null || (this.Account != null && ((this.Account.ControllingArea == null) || (this.Account.ControllingArea != null && this.Account.ControllingArea.Id != value.Id))))
                {
                    this.Account = null;
                    this.RaisePropertyValueReset(nameof(this.Account), nameof(this.ControllingArea));
                }

                // A wildcard plant survives any non-null area. A plant with no company code or no
                // area is cleared, as is any plant when the area becomes null.
                if (value == null || (this.Plant != null && this.Plant.ObjectType != ObjectType.Wildcard && ((this.Plant.CompanyCode?.ControllingArea == null) || (this.Plant.CompanyCode.ControllingArea != null && this.Plant.CompanyCode.ControllingArea.Id != value.Id))))
                {
                    this.Plant = null;
                    this.RaisePropertyValueReset(nameof(this.Plant), nameof(this.ControllingArea));
                }
            }
        }

        [Metadata("MATERIAL_TYPE")]
        public MaterialType MaterialType
        {
            get
            {
                return this.materialType;
            }

            set
            {
                this.Set(ref this.materialType, value);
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
                // Adopts the plant's area only when the plant carries one and its id differs from
                // the current area. The nested area setter then sees matching ids and keeps the
                // plant, so the two setters do not loop.
                if (value?.CompanyCode?.ControllingArea != null)
                {
                    if (this.ControllingArea == null || value.CompanyCode.ControllingArea.Id != this.ControllingArea.Id)
                    {
                        this.ControllingArea = value.CompanyCode.ControllingArea;
                    }
                }
            }
        }

        [Metadata("ACCOUNT")]
        public Account Account
        {
            get
            {
                return this.account;
            }

            set
            {
                this.Set(ref this.account, value);
                // Pulling in the account's area can clear the plant. Example: an account in area
                // "B" set while the plant is in area "A" changes the area to "B", and the
                // ControllingArea setter then clears the plant.
                if (value?.ControllingArea != null)
                {
                    if (this.ControllingArea == null || value.ControllingArea.Id != this.ControllingArea.Id)
                    {
                        this.ControllingArea = value.ControllingArea;
                    }
                }
            }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// The wildcard plant has no company code, so assigning it leaves the controlling area
        /// null.
        /// </summary>
        public MaterialAccountRelation()
            : base((Services.ModelService)null)
        {
            this.Plant = new Plant()
            {
                Id = "*",
                ObjectType = ObjectType.Wildcard
            };
            this.MaterialType = new MaterialType()
            {
                Id = "*",
                ObjectType = ObjectType.Wildcard
            };
            this.ValuationClass = new ValuationClass()
            {
                Id = "*",
                ObjectType = ObjectType.Wildcard
            };
        }

        public MaterialAccountRelation(Tuple<ControllingArea, MaterialType, Plant, ValuationClass> key)
            : base(key)
        {
        }

        #endregion

        #region Methods

        public override string GetKeyDescription()
        {
            // A missing part leaves an empty value after its label, while the labels and
            // separators are still written.
            return Sap.Plc.Common.Resources.Resource.XFLD_SidePanel_DisplayName_ControllingArea + " " + (this.ControllingArea != null ? this.ControllingArea.Id : string.Empty) + ", " + Resource.XFLD_SidePanel_DisplayName_MaterialType + " " + (this.MaterialType != null ? this.MaterialType.Id : string.Empty) + ", " + Resource.XFLD_SidePanel_DisplayName_Plant + " " + (this.Plant != null ?  this.Plant.Id : string.Empty) + ", " + Resource.XFLD_SidePanel_DisplayName_ValuationClass + " " + (this.ValuationClass != null ? this.ValuationClass.Id : string.Empty);
        }
        #endregion
    }
}
