// Stand-in for the SAP .NET Connector 3.0 (see README.md): a destination is found through the one
// registered IDestinationConfiguration, and its repository is read from repository.txt instead of
// an SAP system.
using System;
using System.Collections.Generic;

namespace SAP.Middleware.Connector
{
    public interface IDestinationConfiguration
    {
        RfcConfigParameters GetParameters(string destinationName);

        bool ChangeEventsSupported();

        event RfcDestinationManager.ConfigurationChangeHandler ConfigurationChanged;
    }

    /// <summary>
    /// The logon parameters of one destination, by the key constants below
    /// </summary>
    public class RfcConfigParameters : Dictionary<string, string>
    {
        public const string Name = "Name";
        public const string AppServerHost = "AppServerHost";
        public const string SystemNumber = "SystemNumber";
        public const string SystemID = "SystemID";
        public const string User = "User";
        public const string Password = "Password";
        public const string Client = "Client";
        public const string Language = "Language";
        public const string PoolSize = "PoolSize";
        public const string IdleTimeout = "IdleTimeout";
        public const string SAPRouter = "SAPRouter";
    }

    public static class RfcDestinationManager
    {
        public delegate void ConfigurationChangeHandler(string destinationName, EventArgs args);

        private static IDestinationConfiguration configuration;

        /// <summary>
        /// Keeps the configuration; only one may be registered
        /// </summary>
        public static void RegisterDestinationConfiguration(IDestinationConfiguration config)
        {
            if (configuration != null)
            {
                throw new InvalidOperationException("A destination configuration is already registered.");
            }
            configuration = config;
        }

        /// <summary>
        /// Returns null while no registered configuration supplies the destination
        /// </summary>
        public static RfcDestination TryGetDestination(string destinationName)
        {
            RfcConfigParameters parameters = configuration == null ? null : configuration.GetParameters(destinationName);
            return parameters == null ? null : new RfcDestination();
        }

        public static RfcDestination GetDestination(string destinationName)
        {
            if (configuration == null)
            {
                throw new InvalidOperationException("No destination configuration is registered, so destination " + destinationName + " can't be found.");
            }
            return TryGetDestination(destinationName)
                ?? throw new InvalidOperationException("The destination configuration has no parameters for destination " + destinationName + ".");
        }
    }

    public class RfcDestination
    {
        internal RfcDestination()
        {
        }

        public RfcRepository Repository { get; } = new RfcRepository();
    }
}
