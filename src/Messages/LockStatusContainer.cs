/*
 * Plain holder of a lock flag and a user id string.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.Messages
{
    public class LockStatusContainer 
    {
        public bool IsLocked { get; set; }

        public string UserId { get; set; }
    }
}
