using Sap.Plc.Common.Contracts;
using System.Linq;

namespace Sap.Plc.DataModel.Metadata
{
    /// <summary>
    /// Record containing information if and which user and/or jobs are locking an object
    /// </summary>
    public class LockActiveStatusInformation
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is locked.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is locked; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocked { get; set; }

        /// <summary>
        /// Gets or sets the active users.
        /// </summary>
        /// <value>
        /// The active users.
        /// </value>
        public ObservableCollectionExtension<ActiveUser> ActiveUsers { get; set; }

        /// <summary>
        /// Gets or sets the active jobs.
        /// </summary>
        /// <value>
        /// The active jobs.
        /// </value>
        public ObservableCollectionExtension<ActiveJob> ActiveJobs { get; set; }

        /// <summary>
        /// Determines whether this instance is locked active.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is locked active; otherwise, <c>false</c>.
        /// </returns>
        public bool IsLockedActive()
        {
            // True as soon as at least one user or one job is present; null collections count as
            // empty.
            return this.ActiveUsers != null && this.ActiveUsers.Any() || this.ActiveJobs != null && this.ActiveJobs.Any();
        }

        /// <summary>
        /// Determines whether this instance is multiple locked.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is multiple locked; otherwise, <c>false</c>.
        /// </returns>
        public bool IsMultipleLocked()
        {
            // True only when both users and jobs are present at the same time, not for several
            // users alone.
            return this.ActiveUsers != null && this.ActiveUsers.Any() && this.ActiveJobs != null && this.ActiveJobs.Any();
        }
    }
}
