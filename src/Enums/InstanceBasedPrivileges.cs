namespace Sap.Plc.DataModel.Enums {
    /// <summary>
    /// Repräsentiert den Typ des Privileg-Eintrages
    /// </summary>
    public enum InstanceBasedPrivileges {
        /// <summary>
        /// Reiner Lesezugriff
        /// </summary>
        Read = 0,

        /// <summary>
        /// Ermöglicht das Erstellen und überschreiben des Items
        /// </summary>
        CreateEdit = 1,

        /// <summary>
        /// Ermöglicht das Editieren sowie Löschen
        /// </summary>
        FullEdit = 2,

        /// <summary>
        /// Ermöglicht sämliche Änderungen, sowie das Ändern der Sharings und Privileges
        /// </summary>
        Administrate = 3
    }
}
