namespace Sap.Plc.DataModel.Utilities
{
    /// <summary>
    /// Identifies a calculation version together with its calculation and project.
    /// </summary>
    public class CalculationVersionIdentifiers
    {
        public string ProjectId { get; set; }

        public long CalculationId { get; set; }

        public long CalculationVersionId { get; set; }
    }
}
