using System.Collections.Generic;
using System.ServiceModel;
using TORSATRA.FaultContracts;

namespace TORSATRA.ServicesWrapper.BMService
{
    /// <summary>
    /// The bed manager's configuration service: application configuration sections per domain
    /// (selected by a section key prefix and, for one section, its key) and user profiles.
    /// </summary>
    [ServiceContract]
    public interface IConfigurationOperationsService
    {
        /// <summary>
        /// The sections of the domain whose key starts with keyPrefix, or only the section
        /// configId when it is given; SectionList is null when none is stored.
        /// </summary>
        [OperationContract]
        DataContracts.Configuration GetApplicationConfiguration(string domainId, string keyPrefix, string configId);

        /// <summary>
        /// Stores the section configId as given (a missing one is deleted), or, with no configId,
        /// replaces every section of the domain whose key starts with keyPrefix.
        /// </summary>
        [OperationContract]
        void SetApplicationConfiguration(DataContracts.Configuration config, string keyPrefix, string configId);

        [OperationContract]
        [FaultContract(typeof(DefaultConfigException))]
        DataContracts.Configuration GetUserProfile(string userName, string domainId);

        [OperationContract]
        void SetUserProfile(DataContracts.Configuration config);

        /// <summary>The configuration of each key prefix, as GetApplicationConfiguration gives it.</summary>
        [OperationContract]
        Dictionary<string, DataContracts.Configuration> GetApplicationConfigurationForHomePage(string domainId, List<string> configIds);
    }

    public partial class ConfigurationOperationsClient : ClientBase<IConfigurationOperationsService>, IConfigurationOperationsService
    {
        public ConfigurationOperationsClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public DataContracts.Configuration GetApplicationConfiguration(string domainId, string keyPrefix, string configId)
        {
            return base.Channel.GetApplicationConfiguration(domainId, keyPrefix, configId);
        }

        public void SetApplicationConfiguration(DataContracts.Configuration config, string keyPrefix, string configId)
        {
            base.Channel.SetApplicationConfiguration(config, keyPrefix, configId);
        }

        public DataContracts.Configuration GetUserProfile(string userName, string domainId)
        {
            return base.Channel.GetUserProfile(userName, domainId);
        }

        public void SetUserProfile(DataContracts.Configuration config)
        {
            base.Channel.SetUserProfile(config);
        }

        public Dictionary<string, DataContracts.Configuration> GetApplicationConfigurationForHomePage(string domainId, List<string> configIds)
        {
            return base.Channel.GetApplicationConfigurationForHomePage(domainId, configIds);
        }
    }
}
