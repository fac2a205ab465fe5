/*
 * Carries what a validation step needs about one value: its semantic type and attributes, the
 * object and parent it belongs to, its property and display names, whether it is mandatory, and a
 * regular expression.
 */
using System.Text.RegularExpressions;
using Sap.Plc.DataModel.Metadata;

namespace Sap.Plc.DataModel.Messages
{
    public class ValidationInput
    {
        public SemanticDataType DataType { get; set; }
        public ISemanticDataTypesAttributes DataTypeAttributes { get; set; }
        public Metadata.IMetadataEnrichedObject ValidatedObject { get; set; }
        public Metadata.IMetadataEnrichedObject ParentObject { get; set; }
        public string PropertyName { get; set; }
        public object ValidatedValue { get; set; }
        public string DisplayName { get; set; }
        public bool IsMandatory { get; set; }
        public Regex ValidationRegEx { get; set; }
    }
}
