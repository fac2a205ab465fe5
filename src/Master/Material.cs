/*
 * Material master-data record keyed by one string id; Key simply forwards to Id. Description is
 * stored as per-language text under the current UI culture name in upper case, so "en-US" becomes
 * "EN-US". The ObjectType property hides the base one with new: for Temporary and Wildcard objects
 * it overwrites the description with a resource placeholder. The remaining properties hold related
 * records and flags, all stored through the base Set helper.
 */
namespace Sap.Plc.DataModel.Master
{
    using Sap.Plc.Common.Resources;
    using Sap.Plc.DataModel.Enums;
    using Sap.Plc.DataModel.Metadata;
    using System.Globalization;

    [Metadata("Material")]
    public class Material : IdentifieableMasterModelBase<string>
    {
        #region Fields

        /// <summary>
        /// Starts as an empty string rather than null, so ToString and GetKeyDescription have text
        /// before any id is assigned.
        /// </summary>
        private string id = string.Empty;

        private UnitOfMeasure baseUom;

        private MaterialGroup materialGroup;

        private MaterialType materialType;

        private bool isCreatedViaCadIntegration;

        private bool isPhantomMaterial;

        private bool isConfigurableMaterial;

        #endregion

        #region Properties

        /// <summary>
        /// Key and Id are the same value. The protected setter delegates to Id, so both paths store
        /// through Set.
        /// </summary>
        public override string Key
        {
            get
            {
                return this.Id;
            }

            protected set
            {
                this.Id = value;
            }
        }

        [Metadata("MATERIAL_ID", FilterAlias = "materialId")]
        public override string Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.Set(ref this.id, value);
            }
        }

        /// <summary>
        /// The getter reads the text for the current UI culture, so the same object shows different
        /// text under "DE" and "EN-US".
        /// </summary>
        [Metadata("MATERIAL_DESCRIPTION", MetadataIsMultiLanguageText = true, FilterAlias = "materialDescription")]
        public string Description
        {
            get
            {
                return this.GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            }

            set
            {
                // Normal and Dummy store the given value. Temporary and Wildcard ignore it and
                // store their placeholder text. Any other ObjectType stores nothing.
                switch (this.ObjectType)
                {
                    case ObjectType.Normal:
                        this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
                        break;
                    case ObjectType.Dummy:
                        this.SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
                        break;
                    case ObjectType.Temporary:
                        this.SetText(Resource.XFLD_AutoComplete_TemporaryId, CultureInfo.CurrentUICulture.Name.ToUpper());
                        break;
                    case ObjectType.Wildcard:
                        this.SetText(Resource.XFLD_AutoComplete_Wildcard, CultureInfo.CurrentUICulture.Name.ToUpper());
                        break;
                }
            }
        }

        /// <summary>
        /// Declared with new, so this setter runs only through a Material-typed reference;
        /// assigning through a base-typed reference skips the placeholder text.
        /// </summary>
        public new ObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set
            {
                // The base value is assigned first so that the switch below reads the new type.
                base.ObjectType = value;
                switch (this.ObjectType)
                {
                    case ObjectType.Temporary:
                        // Names the column explicitly, matching the MATERIAL_DESCRIPTION metadata
                        // on Description.
                        this.SetTextExplicit(Resource.XFLD_AutoComplete_TemporaryId, CultureInfo.CurrentUICulture.Name.ToUpper(), "MATERIAL_DESCRIPTION");
                        break;
                    case ObjectType.Wildcard:
                        this.SetTextExplicit(Resource.XFLD_AutoComplete_Wildcard, CultureInfo.CurrentUICulture.Name.ToUpper(), "MATERIAL_DESCRIPTION");
                        break;
                }
            }
        }

        [Metadata("BASE_UOM_ID")]
        public UnitOfMeasure BaseUom
        {
            get
            {
                return this.baseUom;
            }

            set
            {
                this.Set(ref this.baseUom, value);
            }
        }

        [Metadata("MATERIAL_GROUP")]
        public MaterialGroup MaterialGroup
        {
            get
            {
                return this.materialGroup;
            }

            set
            {
                this.Set(ref this.materialGroup, value);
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

        [Metadata("IS_CREATED_VIA_CAD_INTEGRATION")]
        public bool IsCreatedViaCadIntegration
        {
            get
            {
                return this.isCreatedViaCadIntegration;
            }

            set
            {
                this.Set(ref this.isCreatedViaCadIntegration, value);
            }
        }

        [Metadata("IS_PHANTOM_MATERIAL")]
        public bool IsPhantomMaterial
        {
            get
            {
                return this.isPhantomMaterial;
            }

            set
            {
                this.Set(ref this.isPhantomMaterial, value);
            }
        }

        [Metadata("IS_CONFIGURABLE_MATERIAL")]
        public bool IsConfigurableMaterial
        {
            get
            {
                return this.isConfigurableMaterial;
            }

            set
            {
                this.Set(ref this.isConfigurableMaterial, value);
            }
        }
        #endregion

        #region Constructors

        public Material()
        {
        }

        public Material(string key) : base(key)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        /// Never returns null; a null Id yields an empty string.
        /// </summary>
        public override string ToString()
        {
            return this.Id ?? string.Empty;
        }

        /// <summary>
        /// Joins a resource label and the id with one space, e.g. Id "M1" gives the label followed
        /// by " M1".
        /// </summary>
        public override string GetKeyDescription()
        {
            return Sap.Plc.Common.Resources.Resource.XFLD_SidePanel_DisplayName_MaterialId + " " + this.Id;
        }
        #endregion
    }
}
