using System.Configuration;
using SAP.Middleware.Connector;

namespace SAPColumnEntity
{
    /// <summary>
    /// This class supplies the SAP connection settings of the configuration file
    /// for the destination "abap_dev"
    /// </summary>
    public class SAPConfiguration : IDestinationConfiguration
    {
        public event RfcDestinationManager.ConfigurationChangeHandler ConfigurationChanged;

        /// <summary>
        /// The settings are read on every request, so no change events are raised
        /// </summary>
        /// <returns></returns>
        public bool ChangeEventsSupported()
        {
            return false;
        }

        /// <summary>
        /// This method returns the connection parameters of "abap_dev", and null for any other destination
        /// </summary>
        /// <param name="destinationName"></param>
        /// <returns></returns>
        public RfcConfigParameters GetParameters(string destinationName)
        {
            if (destinationName != "abap_dev")
            {
                return null;
            }
            RfcConfigParameters parms = new RfcConfigParameters();
            parms.Add(RfcConfigParameters.Name, destinationName);
            parms.Add(RfcConfigParameters.AppServerHost, ConfigurationManager.AppSettings["AppServerHost"]);
            parms.Add(RfcConfigParameters.SystemNumber, ConfigurationManager.AppSettings["SystemNumber"]);
            parms.Add(RfcConfigParameters.SystemID, ConfigurationManager.AppSettings["SystemID"]);
            parms.Add(RfcConfigParameters.User, ConfigurationManager.AppSettings["User"]);
            parms.Add(RfcConfigParameters.Password, ConfigurationManager.AppSettings["Password"]);
            parms.Add(RfcConfigParameters.Client, ConfigurationManager.AppSettings["Client"]);
            parms.Add(RfcConfigParameters.Language, ConfigurationManager.AppSettings["Language"]);
            parms.Add(RfcConfigParameters.PoolSize, ConfigurationManager.AppSettings["PoolSize"]);
            parms.Add(RfcConfigParameters.IdleTimeout, ConfigurationManager.AppSettings["IdleTimeout"]);
            parms.Add(RfcConfigParameters.SAPRouter, ConfigurationManager.AppSettings["SAPRouter"]);
            return parms;
        }
    }
}
