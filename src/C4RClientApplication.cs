using System.Collections.Generic;
using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Channel;
using Autodesk.C4R.Client.Analytics;
using Autodesk.C4R.Client.FeatureFlags;
using Autodesk.C4R.Client.Forge;
using Autodesk.C4R.Client.ModelRpc;
using Unity;
using Unity.Injection;
using Unity.Lifetime;
using Autodesk.Bcg.Net.Http;
using Autodesk.C4R.Client.Management;

namespace Autodesk.C4R.Client
{
    /// <summary>
    /// BCG passes an execution context into a BCG application.
    /// An application can configure the execution context with various instances.
    /// The execution context can be shared and resolved in different application environments, such as Xamarin Client application and Windows Server application.
    /// </summary>
    public class C4RClientApplication : IApplication
    {
        /// <summary>
        /// These keys must be present in the dictionary passed to Initialize; the indexer throws
        /// for a missing key before any guard runs.
        /// </summary>
        public const string ContextTenantProperty = "context_tenant";
        public const string ConsumerSourceProperty = "consumer_src";
        public static readonly string EndpointProperty = "endpoint";
        /// <summary>
        /// Optional key whose value must be an IDictionary of region name to EndpointElement; each
        /// entry becomes a named client registration.
        /// </summary>
        public static readonly string MultiRegionEndpointsProperty = "multiregionendpoints";

        /// <summary>
        /// Method to register Web Service Clients with the DI container.
        /// </summary>
        /// <param name="properties">Properties.</param>
        private void RegisterClient<TClientInterface, TClient>(IExecutionContext context, IDictionary<string, object> properties)
            where TClientInterface : IWebServiceClient
            where TClient : RestServiceClientBase, TClientInterface
        {
            // Registration is skipped when the interface already has a default registration, so a
            // caller's own client wins, and that includes its regional variants.
            var container = context.Container;
            if (!container.IsRegistered<TClientInterface>())
            {
                // Each client is a container-controlled singleton built from the shared gateway
                // config, credentials and signer, all resolved by name when the client is first
                // resolved.
                container.RegisterType<TClientInterface, TClient>(
                    new ContainerControlledLifetimeManager(),
                    new InjectionConstructor(new object[]
                        {
                            context,
                            new ResolvedParameter<IWebServiceClientConfig>(C4RConstants.GatewayConfig),
                            new ResolvedParameter<IWebServiceCredentials>(C4RConstants.GatewayCredentials),
                            new ResolvedParameter<IWebServiceRequestSigner>(C4RConstants.GatewaySigner),
                            properties[ContextTenantProperty],
                            properties[ConsumerSourceProperty],
                            properties[EndpointProperty] as EndpointElement
                        }));
                // The regional registrations reuse the tenant and consumer source and change only
                // the endpoint, so every region sends the same identity headers.
                if (properties.ContainsKey(MultiRegionEndpointsProperty))
                {
                    // If the value is not that dictionary type, the cast yields null and the loop
                    // throws.
                    var multiregions = properties[MultiRegionEndpointsProperty] as IDictionary<string, EndpointElement>;
                    foreach (var region in multiregions.Keys)
                    {
                        container.RegisterType<TClientInterface, TClient>(
                            region,
                            new ContainerControlledLifetimeManager(),
                        new InjectionConstructor(new object[]
                        {
                            context,
                            new ResolvedParameter<IWebServiceClientConfig>(C4RConstants.GatewayConfig),
                            new ResolvedParameter<IWebServiceCredentials>(C4RConstants.GatewayCredentials),
                            new ResolvedParameter<IWebServiceRequestSigner>(C4RConstants.GatewaySigner),
                            properties[ContextTenantProperty],
                            properties[ConsumerSourceProperty],
                            multiregions[region]
                        }));
                    }
                }
            }
        }

        /// <summary>
        /// Initializes the application instance with a given container.
        /// </summary>
        /// <param name="context">The execution context this application should use.</param>
        public void Initialize(IExecutionContext context, IDictionary<string, object> properties)
        {
            var container = context.Container;
            // Values with the wrong type cast to null as well, so they are rejected here in the
            // same way as missing ones.
            Guard.IsNull(properties[ContextTenantProperty] as string, "Context Tenant Property");
            Guard.IsNull(properties[ConsumerSourceProperty] as string, "Consumer Source Property");
            Guard.IsNull(properties[EndpointProperty] as EndpointElement, "Endpoint Property");

            // register null credentials if not registered already
            if (!container.IsRegistered<IWebServiceCredentials>(C4RConstants.GatewayCredentials))
            {
                // Registered only as a fallback, so a caller that registers real credentials
                // before Initialize keeps them.
                container.RegisterType<IWebServiceCredentials, NullCredentials>(C4RConstants.GatewayCredentials,
                    new ContainerControlledLifetimeManager());
            }

            // register OAuth request signer if not registered already
            if (!container.IsRegistered<IWebServiceRequestSigner>(C4RConstants.GatewaySigner))
            {
                // This must come before the clients are registered, because they resolve
                // "GatewaySigner" by name.
                container.RegisterType<IWebServiceRequestSigner, OAuthRequestSigner>(C4RConstants.GatewaySigner,
                    new ContainerControlledLifetimeManager());
            }

            // load client side configuration into the BCG Application Context with module namespaces
            context.AddClientSideClientConfig(C4RConstants.GatewayServiceName, C4RConstants.GatewayConfig);

            // register individual client side rest service clients with passing multiple constructor values including configurations previously registered
            this.RegisterClient<IAnalyticsClient, AnalyticsClient>(context, properties);
            // The order of the clients does not matter; each one only depends on the named
            // registrations made above.
            this.RegisterClient<IFeatureFlagsClient, FeatureFlagsClient>(context, properties);
            this.RegisterClient<IModelRpcClient, ModelRpcClient>(context, properties);
            this.RegisterClient<IForgeClient, ForgeClient>(context, properties);
            this.RegisterClient<IManagementClient, ManagementClient>(context, properties);
            this.RegisterClient<IChannelClient, ChannelClient>(context, properties);
        }
    }
}
