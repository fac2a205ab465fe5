namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Record containing all information about an active job to support run time lock information.
    /// </summary>
    public class ActiveJob
    {
        /// <summary>
        /// Gets or sets the full name of the job.
        /// </summary>
        /// <value>
        /// The full name of the job.
        /// </value>
        public string JobName { get; set; }

        /// <summary>
        /// Gets or sets the fired time of the job.
        /// </summary>
        /// <value>
        /// The fired time of the job.
        /// </value>
        public string FiredTime { get; set; }
    }
}
