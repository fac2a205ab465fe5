using System.Linq;
using Sap.Plc.DataModel.Enums;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Services;
using System.Globalization;
using Sap.Plc.Common.Resources;
using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Represents a unit of measure.
    /// </summary>
    [Metadata("Unit_Of_Measure")]
    public class UnitOfMeasure : PooledMasterModel<string, UnitOfMeasure>
    {
        /// <summary>
        /// Starts empty rather than null, so Key, ToString and DisplayName have a string before
        /// Code is assigned.
        /// </summary>
        string code = string.Empty;
        DimensionType dimensionId;
        int numerator;
        int denominator;
        int exponentBase10;
        decimal siConstant;

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitOfMeasure"/> class.
        /// </summary>
        public UnitOfMeasure()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnitOfMeasure"/> class.
        /// </summary>
        /// <param name="key">The string.</param>
        public UnitOfMeasure(string key) : base(key)
        {
        }

        /// <summary>
        /// This refers to the unique identifier of a PooledMasterModel.
        /// <para>This <c>Key</c> should maps to any Keys of any inner classes or variables from ABAP</para>
        /// </summary>
        public override string Key
        {
            // Key and Code share one field, so a pool lookup by Key and a change to Code always
            // refer to the same value.
            get => Code;
            // Goes through Code, so assigning the key raises the same change notification as
            // setting Code directly.
            protected set => Code = value;
        }

        /// <summary>
        /// The unit of measure ID.
        /// </summary>
        [Metadata("UOM_ID")]
        public string Code
        {
            get => code;
            set => Set(ref code, value);
        }

        /// <summary>
        /// The unit of measure tag.
        /// </summary>
        [Metadata("UOM_CODE", MetadataIsMultiLanguageText = true)]
        public string Name
        {
            // Texts are keyed by the upper-cased current UI culture name, so switching the UI
            // culture switches which stored text is read and written.
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        /// <summary>
        /// Gets or sets the text.
        /// </summary>
        /// <value>
        /// The text.
        /// </value>
        [Metadata("UOM_DESCRIPTION", MetadataIsMultiLanguageText = true)]
        public string Text
        {
            // Uses the same language key as Name, so both properties read and write the entry for
            // the current UI culture.
            get => GetText(CultureInfo.CurrentUICulture.Name.ToUpper());
            set => SetText(value, CultureInfo.CurrentUICulture.Name.ToUpper());
        }

        /// <summary>
        /// The unit of measure's dimension ID.
        /// </summary>
        [Metadata("DIMENSION_ID")]
        public DimensionType Dimension
        {
            get => dimensionId;
            set => Set(ref dimensionId, value);
        }

        /// <summary>
        /// The unit of measure's numerator value.
        /// </summary>
        [Metadata("NUMERATOR")]
        public int Numerator
        {
            // Numerator, Denominator, ExponentBase10 and SiConstant are stored as loaded. No
            // conversion is computed here, and a zero Denominator is not rejected.
            get => numerator;
            set => Set(ref numerator, value);
        }

        /// <summary>
        /// The unit of measure's denominator value.
        /// </summary>
        [Metadata("DENOMINATOR")]
        public int Denominator
        {
            get => denominator;
            set => Set(ref denominator, value);
        }

        /// <summary>
        /// The unit of measure's ExponentBase10 value.
        /// </summary>
        [Metadata("EXPONENT_BASE10")]
        public int ExponentBase10
        {
            get => exponentBase10;
            set => Set(ref exponentBase10, value);
        }

        /// <summary>
        /// The unit of measure's SiConstant value.
        /// </summary>
        [Metadata("SI_CONSTANT")]
        public decimal SiConstant
        {
            get => siConstant;
            set => Set(ref siConstant, value);
        }

        /// <summary>
        /// Gets the displayed unit of measurement name (<see cref="Name"/> if filled in, <see cref="Code"/> otherwise.
        /// This is the <see cref="Name"/> for display only, do not save to database!
        /// </summary>
        public string DisplayName => !string.IsNullOrWhiteSpace(this.Name) ? this.Name : this.Code;

        /// <summary>
        /// Creates a string representation of this object.
        /// </summary>
        public override string ToString() => Code ?? string.Empty;

        /// <summary>
        /// Used Internally to get the description of the key.
        /// </summary>
        public override string GetKeyDescription() => $"{Resource.XFLD_SidePanel_DisplayName_UoM} {Code}";

        /// <summary>
        /// Update the current object with the attribute of the new instance
        /// This will be eventually used to update the instance of the pool.
        /// </summary>
        /// <param name="instance">New instance.</param>
        protected override void UpdateFromInstance(UnitOfMeasure instance)
        {
            // The base copy runs first and the language-specific fields are copied afterwards.
            base.UpdateFromInstance(instance);
            SiConstant = instance.SiConstant;
            ExponentBase10 = instance.ExponentBase10;
            Denominator = instance.Denominator;
            Numerator = instance.Numerator;
            Dimension = instance.Dimension;
            Name = instance.Name;
            Text = instance.Text;
            // Only the entry for the current UI culture has its audit and validity fields copied.
            // Entries for other languages keep their earlier values.
            var currentLanguageKey = CultureInfo.CurrentUICulture.Name.ToUpper();
            // Indexes both Texts collections by the current language key, so this assumes each
            // instance already holds an entry for that key.
            Texts[currentLanguageKey].LastModifiedOn = instance.Texts[currentLanguageKey].LastModifiedOn;
            Texts[currentLanguageKey].LastModifiedByUserId = instance.Texts[currentLanguageKey].LastModifiedByUserId;
            Texts[currentLanguageKey].ValidFrom = instance.Texts[currentLanguageKey].ValidFrom;
            Texts[currentLanguageKey].ValidTo = instance.Texts[currentLanguageKey].ValidTo;
        }
    }
}
