/*
 * Shared string keys for the client: the gateway service name, the caching-level property name,
 * and the names used for config, signer and credential entries.
 */
namespace Autodesk.C4R.Client
{
    public static class C4RConstants
    {
        public const string GatewayServiceName = "Gateway";

        public const string CacheLevelPropertyName = "ClientCachingLevel";

        public const string Config = nameof(Config);

        public const string GatewaySigner = nameof(GatewaySigner);

        public const string GatewayCredentials = nameof(GatewayCredentials);

        public const string GatewayConfig = nameof(GatewayConfig);
    }
}
