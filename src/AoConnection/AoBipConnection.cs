/*
 * Holds connection settings as plain strings: server, port, scheme, authentication, session
 * service URL, and a document name and version. These sit on top of the shared settings inherited
 * from AoConnectionBase. Each setter goes through the inherited Set helper instead of assigning
 * the field. Nothing here validates or parses the values, so a Port of "abc" or an empty Server is
 * stored as given.
 */
using Sap.Plc.Common.Contracts;

namespace Sap.Plc.DataModel.AoConnection
{
    public class AoBipConnection : AoConnectionBase
    {

        private string server;
        private string port;
        private string authentication;
        private string scheme;
        private string sessionServiceUrl;
        private string documentName;
        private string documentVersion;

        public string Server
        {
            get { return server; }
            set { Set(ref server, value); }
        }
        public string Port
        {
            get { return port; }
            set { Set(ref port, value); }
        }
        public string Scheme
        {
            get { return scheme; }
            set { Set(ref scheme, value); }
        }
        public string Authentication
        {
            get { return authentication; }
            set { Set(ref authentication, value); }
        }
        public string SessionServiceUrl
        {
            get { return sessionServiceUrl; }
            set { Set(ref sessionServiceUrl, value); }
        }
        public string DocumentName
        {
            get { return documentName; }
            set { Set(ref documentName, value); }
        }
        public string DocumentVersion
        {
            get { return documentVersion; }
            set { Set(ref documentVersion, value); }
        }
    }
}
