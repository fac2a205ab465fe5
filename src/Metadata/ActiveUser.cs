namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Record containing all information about an active user to support run time lock information.
    /// </summary>
    public class ActiveUser
    {
        /// <summary>
        /// Gets or sets the user id.
        /// </summary>
        /// <value>
        /// The user id.
        /// </value>
        public string UserId { get; set; }

        /// <summary>
        /// Gets or sets the language.
        /// </summary>
        /// <value>
        /// The language.
        /// </value>
        public string Language { get; set; }

        /// <summary>
        /// Gets or sets the last ping seconds between last ping and current
        /// </summary>
        /// <value>
        /// The last ping seconds between last ping and current.
        /// </value>
        public double SecondsBetween { get; set; }
    }
}
