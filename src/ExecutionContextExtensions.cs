/*
 * Hands out the service clients that C4RClientApplication.Initialize registers in the execution
 * context's Unity container. Each client type has two overloads. The plain one resolves the
 * unnamed registration built from the single endpoint property. The region one resolves the
 * registration named by a key of the multi-region endpoints dictionary. Initialize must run on the
 * same context first. Because RegisterClient uses a container-controlled lifetime, repeated calls
 * for the same name return the same client instance.
 */
using System;
using Autodesk.Bcg;
using Autodesk.C4R.Client.Analytics;
using Autodesk.C4R.Client.FeatureFlags;
using Autodesk.C4R.Client.Forge;
using Autodesk.C4R.Client.Management;
using Autodesk.C4R.Client.ModelRpc;
using Unity;
using Unity.Injection;
using Unity.Lifetime;

namespace Autodesk.C4R.Client
{
    /// <summary>
    /// Convenience methods for easy access to C4R services.
    /// </summary>
    public static class ExecutionContextExtensions
    {
        /// <summary>
        /// Resolves the default client, whose endpoint is the endpoint property passed to
        /// Initialize.
        /// </summary>
        public static IFeatureFlagsClient GetFeatureFlagsClient(this IExecutionContext context)
        {
            return context.Container.Resolve<IFeatureFlagsClient>();
        }
        public static IFeatureFlagsClient GetFeatureFlagsClient(this IExecutionContext context, string region)
        {
            // Null and empty are both rejected, since a null name would make Unity return the
            // default client rather than a regional one.
            if (string.IsNullOrEmpty(region))
            {
                throw new ArgumentNullException("region");
            }

            // The region must match a key of the multi-region endpoints dictionary; for example
            // "eu" resolves the client registered under "eu" with that dictionary's
            // EndpointElement.
            return context.Container.Resolve<IFeatureFlagsClient>(region);
        }
        public static IModelRpcClient GetModelRpcClient(this IExecutionContext context)
        {
            return context.Container.Resolve<IModelRpcClient>();
        }

        public static IModelRpcClient GetModelRpcClient(this IExecutionContext context, string region)
        {
            if (string.IsNullOrEmpty(region))
            {
                throw new ArgumentNullException("region");
            }

            return context.Container.Resolve<IModelRpcClient>(region);
        }

        public static IAnalyticsClient GetAnalyticsClient(this IExecutionContext context)
        {
            return context.Container.Resolve<IAnalyticsClient>();
        }

        public static IAnalyticsClient GetAnalyticsClient(this IExecutionContext context, string region)
        {
            if (string.IsNullOrEmpty(region))
            {
                throw new ArgumentNullException("region");
            }

            return context.Container.Resolve<IAnalyticsClient>(region);
        }

        public static IForgeClient GetForgeClient(this IExecutionContext context)
        {
            return context.Container.Resolve<IForgeClient>();
        }

        public static IForgeClient GetForgeClient(this IExecutionContext context, string region)
        {
            if (string.IsNullOrEmpty(region))
            {
                throw new ArgumentNullException("region");
            }

            return context.Container.Resolve<IForgeClient>(region);
        }

        public static IManagementClient GetManagementClient(this IExecutionContext context)
        {
            return context.Container.Resolve<IManagementClient>();
        }

        public static IManagementClient GetManagementClient(this IExecutionContext context, string region)
        {
            if (string.IsNullOrEmpty(region))
            {
                throw new ArgumentNullException("region");
            }

            return context.Container.Resolve<IManagementClient>(region);
        }

        public static IChannelClient GetChannelClient(this IExecutionContext context)
        {
            return context.Container.Resolve<IChannelClient>();
        }

        public static IChannelClient GetChannelClient(this IExecutionContext context, string region)
        {
            if (string.IsNullOrEmpty(region))
            {
                throw new ArgumentNullException("region");
            }

            // If the region has no named registration (for instance when no multi-region endpoints
            // were passed to Initialize), the container cannot resolve it.
            return context.Container.Resolve<IChannelClient>(region);
        }
    }
}
