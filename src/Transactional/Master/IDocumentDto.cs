namespace Sap.Plc.DataModel.Transactional.Master
{
    /// <summary>
    /// Interface providing document attributes.
    /// </summary>
    public interface IDocumentDto
    {
        /// <summary>
        /// Gets or sets the document Id.
        /// <para>It is identifier for document inside PLM module.
        /// It will be set based on certain rules, predefined for every organization.</para>
        /// </summary>
        string DocumentId { get; set; }

        /// <summary>
        /// Gets or sets the PLM document type identifier.
        /// </summary>
        /// <value>
        /// The document type identifier.
        /// </value>
        string DocumentTypeId { get; set; }

        /// <summary>
        /// Gets or sets the document part.
        /// <para>Text field for identifying part of the document </para>
        /// </summary>
        string DocumentPart { get; set; }

        /// <summary>
        /// Gets or sets the document status identifier.
        /// </summary>
        /// <value>
        /// The document status identifier.
        /// </value>
        string DocumentStatusId { get; set; }

        /// <summary>
        /// Gets or sets the document version.
        /// <para>If it is valid a material has been recorded.
        /// A combination of document number, document part and document version is only allowed once in the system (key).</para>
        /// </summary>
        string DocumentVersion { get; set; }

        /// <summary>
        /// Gets or sets the design office identifier.
        /// </summary>
        /// <value>
        /// The design office identifier.
        /// </value>
        /// <remarks>
        /// It is used in titlebar in header cockpit.
        /// </remarks>
        string DesignOfficeId { get; set; }
    }
}
