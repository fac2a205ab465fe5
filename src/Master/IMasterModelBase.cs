using System;

using Sap.Plc.Common.Contracts.Interfaces;
using Sap.Plc.Common.Contracts.Interfaces.Eventing;
using Sap.Plc.DataModel.Metadata;
using Sap.Plc.DataModel.Enums;

namespace Sap.Plc.DataModel.Master
{
    /// <summary>
    /// Base interface for all master data entities
    /// </summary>
    public interface IMasterModelBase: IMetadataEnrichedObject, IPersistable, IReadOnly
    {
        /// <summary>
        /// Gets or sets the first valid from date from backend
        /// </summary>
        DateTime? ValidFromFirstVersion { get; set; }

        /// <summary>
        /// Gets or sets the user who created the first version of the object in backend
        /// </summary>
        string CreatedByFirstVersion { get; set; }

        /// <summary>
        /// Gets or sets the valid from date
        /// </summary>
        DateTime? ValidFrom { get; set; }

        /// <summary>
        /// Gets or sets the last-modified date
        /// </summary>
        DateTime? LastChangedOn { get; set; }

        /// <summary>
        /// Gets or sets the valid to date
        /// </summary>
        DateTime? ValidTo { get; set; }

        /// <summary>
        /// Gets or sets the created-by user
        /// </summary>
        string CreatedBy { get; set; }

        /// <summary>
        /// Gets or sets the last-modified user
        /// </summary>
        string LastChangedBy { get; set; }

        /// <summary>
        /// Gets or sets the object type
        /// </summary>

        ObjectType ObjectType { get; set; }

        /// <summary>
        /// Gets or sets the source of the data object <see cref="MasterdataSource"/>
        /// </summary>
        /// <value>
        /// Either Material, Activity, Manual or Calculated
        /// </value>
        MasterdataSource? Source { get; set; }

        /// <summary>
        /// Provides access to the texts
        /// </summary>
        MasterDataTextCollection Texts { get; }

        /// <summary>
        /// Flag to find out of Custom Code will be executed on server side or not.
        /// </summary>
        bool ServerOperationCustomExecution { get; }

        /// <summary>
        /// Raised when a property value has been reset to its default value.
        /// </summary>
        event PropertyValueResetEvent.PropertyValueResetEventHandler PropertyValueReset;

        /// <summary>
        /// Provides the business object name of the master data object.
        /// </summary>
        string GetBusinessObjectName();

        /// <summary>
        /// Provides the key to identify the master data object 
        /// </summary>
        string GetKey();

        /// <summary>
        /// Provides a surrogate key for read paths, where the true key is equal to one, but not all key parts are defined. <para/>
        /// Example: <br/>
        /// <see cref="CostCenter.Plant"/> is changed, no <see cref="CostCenter.ControllingArea"/> and <see cref="CostCenter.Id"/> is available yet. <br/>
        /// To prevent a null pointer in <see cref="IMasterDataContainer"/>, this surrogate key returns a representing string for this case called "Plant#MyPlant".
        /// </summary>
        string GetSurrogateKey();

        /// <summary>
        /// Provides the key as text to be read by user
        /// </summary>
        string GetKeyDescription();

        /// <summary>
        /// Provides the description of the master data object 
        /// </summary>
        string GetDescription();
    }

    /// <summary>
    /// General interface for accessing private data of IMasterModelBase
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    public interface IMasterModelBase<TKey> : Sap.Plc.DataModel.Master.IMasterModelBase, IComparable
    {
        /// <summary>
        /// Gets the key to identify the master data object
        /// </summary>
        TKey Key { get; }
    }
}
