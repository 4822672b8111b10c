using System;
using System.ServiceModel;
using System.ServiceModel.Channels;

namespace TORSATRA.VistaIntegration.Mdws
{
    /// <summary>
    /// Simplifies the process of using WCF client proxy objects.
    /// </summary>
    public static class WcfClient
    {
        /// <summary>
        /// Creates and opens a WCF client inside a using statement localling streamlinging boilerplate client code.
        /// </summary>
        /// <typeparam name="TClient">The type of the client to create.</typeparam>
        /// <param name="client"></param>
        /// <param name="action">The code to execute with the created client.</param>
        public static void Using<TClient>(TClient client, Action<TClient> action)
            where TClient : ICommunicationObject
        {
            // The client is opened here, so it must be passed in unopened.
            if (client == null)
                throw new ArgumentNullException("client");

            if (action == null)
                throw new ArgumentNullException("action");

            try
            {
                client.Open();
                action(client);
                client.Close();
            }
            finally
            {
                // Anything short of a clean Close, whether an exception in Open, in the action, or
                // in Close itself, ends in Abort, so a faulted proxy is never left open.
                // Exceptions still propagate to the caller.
                if (client.State != CommunicationState.Closed)
                    client.Abort();
            }
        }

        public static void Using<TChannel>(ChannelFactory<TChannel> channelFactory, Action<TChannel> action)
            where TChannel : class
        {
            if (channelFactory == null)
                throw new ArgumentNullException("channelFactory");

            if (action == null)
                throw new ArgumentNullException("action");

            // The channel is created before the try block, so if CreateChannel throws, the factory
            // is not aborted.
            var channel = channelFactory.CreateChannel();
            try
            {
                if (channelFactory.State == CommunicationState.Created)
                    channelFactory.Open();
                action(channel);
                channelFactory.Close();
            }
            finally
            {
                if (channelFactory.State != CommunicationState.Closed)
                    channelFactory.Abort();

                // Only clears the local variable; the channel itself is closed through its
                // factory.
                channel = default(TChannel);
            }
        }
    }
}
