/*
 * Holds settings for the Ina connection on top of AoConnectionBase: a system id, an authentication
 * type and a name. The server is a single Uri here, where AoBipConnection keeps server, port and
 * scheme as separate strings.
 */
using System;

namespace Sap.Plc.DataModel.AoConnection
{
    public class AoInaConnection : AoConnectionBase
    {
        private string systemId;
        private string authenticationType;
        private string name;
        private Uri fullServer;

        public Uri FullServer
        {
            get { return fullServer; }
            set { Set(ref fullServer, value); }
        }
        public string SystemId
        {
            get { return systemId; }
            set { Set(ref systemId, value); }
        }
        public string AuthenticationType
        {
            get { return authenticationType; }
            set { Set(ref authenticationType, value); }
        }
        public string Name
        {
            get { return name; }
            set { Set(ref name, value); }
        }
    }
}
