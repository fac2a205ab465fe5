using System;

namespace Sap.Plc.DataModel.Transactional.Master
{
    /// <summary>
    /// Interface providing material attributes.
    /// </summary>
    public interface IMaterialDto
    {
        /// <summary>
        /// Gets or sets a value indicating whether this instance is configurable material.
        /// <para>Indicator (checkbox is only visible, if the material has been set to 'configurable').
        /// </para>
        /// </summary>
        Nullable<bool> IsConfigurableMaterial { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is material with more than one assembly option.
        /// <para>It is Indicator (checkbox is only visible, if it is clear about the materials based on existing relation
        /// between document types and phantom item categories).
        /// </para>
        /// </summary>
        Nullable<bool> IsPhantomMaterial { get; set; }

        /// <summary>
        /// Gets or sets the material number SAP.
        /// </summary>
        string MaterialId { get; set; }

        /// <summary>
        /// Gets or sets the material group identifier.
        /// </summary>
        /// <value>
        /// The group identifier.
        /// </value>
        string MaterialGroupId { get; set; }

        /// <summary>
        /// Gets or sets the material type of the PLC.
        /// Identifies the type of route: Standard for internal processing and Phantom for outsourced processing.
        /// </summary>
        string MaterialTypeId { get; set; }
    }
}
