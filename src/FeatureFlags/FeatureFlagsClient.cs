/*
 * Client that asks the feature-flag service whether a flag is enabled. The constructor passes all
 * configuration, credentials, signer and endpoint settings to RestServiceClientBase.
 * IsEnabledAsync pairs the request marshaller, which builds the GET, with the response marshaller,
 * which fills the result from JSON, and runs both through the base InvokeAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;
using Autodesk.C4R.Client.FeatureFlags.Model;
using Autodesk.C4R.Client.FeatureFlags.Model.Marshal;
using Autodesk.Bcg.Configuration;

namespace Autodesk.C4R.Client.FeatureFlags
{
    internal class FeatureFlagsClient : RestServiceClientBase, IFeatureFlagsClient
    {
        public FeatureFlagsClient(IExecutionContext context, IWebServiceClientConfig config, IWebServiceCredentials credentials, IWebServiceRequestSigner signer, string contextTenant, string consumerSource, EndpointElement endpoint)
            : base(context, config, credentials, signer, contextTenant, consumerSource, endpoint)
        { }

        public async Task<FeatureFlagsEnabledResponse> IsEnabledAsync(FeatureFlagsEnabledRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Each call creates its own marshaller pair, so calls share no marshaller state.
            var marshaller = new FeatureFlagsEnabledRequestMarshaller();
            var unmarshaller = new FeatureFlagsEnabledResponseMarshaller();

            return await InvokeAsync(request, marshaller, unmarshaller, cancellationToken).ConfigureAwait(false);
        }
    }
}
