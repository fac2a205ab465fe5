/*
 * Describes the attributes of a semantic data type: length, precision, scale, optional bounds, an
 * uppercase setting, digit grouping and extended settings read from JSON.
 */
using Newtonsoft.Json;

namespace Sap.Plc.DataModel.Metadata
{
    public struct SemanticDataTypesAttributes : ISemanticDataTypesAttributes
    {
        #region Properties

        public int Length { get; set; }

        public int Precision { get; set; }

        public int Scale { get; set; }

        public int? Min { get; set; }

        public int? Max { get; set; }

        public int Uppercase { get; set; }

        public bool IsDigitGroupSeparationEnabled { get; set; }

        #endregion Properties

        #region Derived Properties

        /// <summary>
        /// Zero counts as not set, so an explicit length of 0 cannot be told apart from no length;
        /// Min and Max use null instead, so a bound of 0 counts as set.
        /// </summary>
        public bool IsLengthSet => Length != default(int);

        public bool IsPrecisionSet => Precision != default(int);

        public bool IsScaleSet => Scale != default(int);

        public bool IsMinSet => Min.HasValue;

        public bool IsMaxSet => Max.HasValue;

        public bool IsUppercaseSet => Uppercase != default(int);

        public SemanticDataExtended SemanticDataExtended { get; set; }

        #endregion Derived Properties

        #region Other fields

        /// <summary>
        /// default values will be used in case that semantic type doesn't match with metadata or metadata doesn't contains some values
        /// </summary>
        public static readonly SemanticDataTypesAttributes Default = new SemanticDataTypesAttributes
        {
            IsDigitGroupSeparationEnabled = true
        };
        #endregion

        #region C'tor

        /// <summary>
        /// Object-initializer syntax like Default's runs the zeroing struct constructor, not this
        /// one, so only explicit calls get digit grouping on by default.
        /// default(SemanticDataTypesAttributes) has digit grouping off.
        /// </summary>
        public SemanticDataTypesAttributes(int length = 0, int precision = 0, int scale = 0,
            int? min = null, int? max = null, int uppercase = 0, bool isDigitSeparationEnabled = true, string jsonString = "")
        {
           
            Length = length;
            Precision = precision;
            Scale = scale;
            Min = min;
            Max = max;
            Uppercase = uppercase;
            IsDigitGroupSeparationEnabled = isDigitSeparationEnabled;
            // Null or empty JSON leaves SemanticDataExtended null; any other text is parsed by
            // Json.NET, which throws on malformed input.
            SemanticDataExtended = string.IsNullOrEmpty(jsonString) ? null : JsonConvert.DeserializeObject<SemanticDataExtended>(jsonString);
        }

        #endregion C'tor
    }
}
