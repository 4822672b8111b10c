using TORSATRA.ServicesWrapper.Proxy;

namespace TORSATRA.ServicesWrapper.BMService
{
    public static partial class TORSATRAFactory
    {
        /// <summary>The Numi level-of-care service, for the service account.</summary>
        public static InpatientSoapClient InpatientSoapClientWindows
        {
            get { return Get(() => new InpatientSoapClient("InpatientSoap")); }
        }
    }
}
