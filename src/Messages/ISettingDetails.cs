namespace Sap.Plc.DataModel.Messages
{
    /// <summary>
    /// Interface for information of setting.
    /// </summary>
    public interface ISettingDetails
    {
        /// <summary>
        /// Id of setting.
        /// </summary>
        int SettingId { get; set; }
        /// <summary>
        /// Name of setting.
        /// </summary>
        string SettingName { get; set; }
    }
}
