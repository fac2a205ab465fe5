using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Sap.Plc.DataModel.Messages;
using Sap.Plc.DataModel.Transactional;
using Sap.Plc.DataModel.Transactional.Calculation;

namespace Sap.Plc.DataModel.Services
{
    /// <summary>
    /// Interface defining repository containing all calculation versions that are in use. These calculation versions will be subjected to calculation.
    /// </summary>
    public interface ICalculationVersionTempModelRepository
    {
        /// <summary>
        /// Gets the read only observable collection containing all open calculation versions.
        /// </summary>
        /// <value>
        /// The opened calculation versions.
        /// </value>
        ReadOnlyObservableCollection<CalculationVersionTempModel> OpenedCalculationVersions { get; }

        /// <summary>
        /// Gets or sets the active calculation version.
        /// </summary>
        /// <value>
        /// The active calculation version.
        /// </value>
        CalculationVersionTempModel ActiveCalculationVersion { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance can add a new calculation version.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance can add a new calculation version; otherwise, <c>false</c>.
        /// </value>
        bool CanAddCalculationVersion { get; }

        /// <summary>
        /// Opens the calculation versions.
        /// </summary>
        /// <param name="ids">The ids.</param>
        /// <param name="loadedProjects">Collection of already loaded <see cref="ProjectModel">Projects</see>.</param>
        /// <param name="loadedCalculations">Collection of already loaded <see cref="CalculationModel">Calculations</see>.</param>
        /// <returns>
        /// 1. List of already loaded CalcVersions that haven't been already opened,
        /// 2. List of newly opened CalcVersions,
        /// 3. List of IDs for which there's no CV,
        /// 4. Collection of ids and async result containing calculation versions that were failed to load or an error occurred while loading.
        /// </returns>
        Task<Tuple<List<CalculationVersionTempModel>, List<CalculationVersionTempModel>, List<long>, List<RequestResult<CalculationVersionTempModel>>>>
            OpenCalculationVersions(IEnumerable<long> ids, IEnumerable<ProjectModel> loadedProjects, IList<CalculationModel> loadedCalculations);

        /// <summary>
        /// Opens the calculation version.
        /// </summary>
        /// <param name="calculationVersionId">The calculation version identifier.</param>
        /// <returns>
        /// Calculation version when loaded.
        /// </returns>
        Task<RequestResult<CalculationVersionTempModel>> OpenCalculationVersion(long calculationVersionId);

        /// <summary>
        /// Copies the calculation version.
        /// </summary>
        /// <param name="id">The calculation version identifier.</param>
        /// <param name="model">A Calculation in which to set the copied version.</param>
        /// <returns>
        /// The new calculation version is assigned to the active calculation automatically.
        /// </returns>
        Task<CalculationVersionServiceResult> CopyCalculationVersion(long id, CalculationModel model);

        /// <summary>
        /// Closes the calculation version.
        /// </summary>
        /// <param name="calculationVersion">The calculation version.</param>
        /// <returns>
        /// Result of operation.
        /// </returns>
        Task<CalculationVersionServiceResult> CloseCalculationVersion(CalculationVersionTempModel calculationVersion);

        /// <summary>
        /// Gets the open calculation versions of given calculation.
        /// </summary>
        /// <param name="calculation">The calculation.</param>
        /// <returns>
        /// Enumerable of calculation version temp model matching given calculation.
        /// </returns>
        IEnumerable<CalculationVersionTempModel> GetOpenCalculationVersions(CalculationModel calculation);

        /// <summary>
        /// Gets the open calculation versions of given project.
        /// </summary>
        /// <param name="project">The project.</param>
        /// <returns>
        /// Enumerable of calculation version temp model matching given project.
        /// </returns>
        IEnumerable<CalculationVersionTempModel> GetOpenCalculationVersions(ProjectModel project);

        /// <summary>
        /// Gets open calculation versions.
        /// </summary>
        /// <returns>Enumerable of currently opened calculation versions.</returns>
        IEnumerable<CalculationVersionTempModel> GetOpenCalculationVersions();

        /// <summary>
        /// Gets the open calculation version temporary model.
        /// </summary>
        /// <param name="id">The identifier.</param>
        /// <returns>Calculation version temp model with specified id.</returns>
        CalculationVersionTempModel GetOpenCalculationVersionTempModel(long id);

        /// <summary>
        /// Informs about open state of calculation version.
        /// </summary>
        /// <param name="calculationVersionId">Calculation version ID.</param>
        /// <returns>
        /// Information if calculation version is already open or not.
        /// </returns>
        bool IsOpen(long calculationVersionId);

        /// <summary>
        /// Adds the calculation version if it is possible.
        /// </summary>
        /// <param name="calculationVersion">The calculation version.</param>
        /// <returns>
        /// True if it was added, false otherwise.
        /// </returns>
        bool AddCalculationVersion(CalculationVersionTempModel calculationVersion);

        /// <summary>
        /// Gets calculation results for calculation version and subscribes to changes of statuses.
        /// </summary>
        /// <param name="cvTemp">Calculation version.</param>
        /// <param name="recalculate">Force recalculation.</param>
        Task GetCalculationResultsAsync(CalculationVersionTempModel cvTemp, bool recalculate = false);

        /// <summary>
        /// Triggers the calculation for given calculation version.
        /// </summary>
        /// <param name="cvTemp">The calculation version temporary.</param>
        Task TriggerCalculationAsync(CalculationVersionTempModel cvTemp);
    }
}
