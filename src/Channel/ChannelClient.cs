/*
 * Fetches a model's channel through a v1 or v2 request, and fetches the channel configuration.
 * Each method pairs its request with a marshaller that shapes the HTTP call and an unmarshaller
 * that fills the response object, then leaves the call to the base class's InvokeAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Channel.Model;
using Autodesk.C4R.Client.Channel.Model.Marshal;

namespace Autodesk.C4R.Client.Channel
{
    /// <summary>
    /// Channel client; transport, signing and credentials come from the base class through the
    /// constructor arguments.
    /// </summary>
    internal class ChannelClient : RestServiceClientBase, IChannelClient
    {
        /// <summary>
        /// Every argument goes to the base class as it is; the client adds no fields of its own.
        /// </summary>
        public ChannelClient(IExecutionContext context, IWebServiceClientConfig config, IWebServiceCredentials credentials, IWebServiceRequestSigner signer, string contextTenant, string consumerSource, EndpointElement endpoint)
            : base(context, config, credentials, signer, contextTenant, consumerSource, endpoint)
        { }

        public async Task<GetChannelResponse> GetChannelAsync(GetChannelRequest request, CancellationToken cancellationToken)
        {
            var marshaller = new GetChannelRequestMarshaller();
            var unmarshaller = new GetChannelResponseMarshaller();

            return await InvokeAsync(request, marshaller, unmarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The v2 request has its own request marshaller but shares GetChannelResponseMarshaller
        /// with GetChannelAsync, so both versions return the same GetChannelResponse shape.
        /// </summary>
        public async Task<GetChannelResponse> GetChannelV2Async(GetChannelRequestV2 request, CancellationToken cancellationToken)
        {
            var marshaller = new GetChannelRequestV2Marshaller();
            var unmarshaller = new GetChannelResponseMarshaller();

            return await InvokeAsync(request, marshaller, unmarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// The request object carries no properties, so this call always targets the same
        /// configuration path.
        /// </summary>
        public async Task<GetChannelConfigurationResponse> GetChannelConfigurationAsync(GetChannelConfigurationRequest request, CancellationToken cancellationToken)
        {
            var marshaller = new GetChannelConfigurationRequestMarshaller();
            var unmarshaller = new GetChannelConfigurationResponseMarshaller();

            return await InvokeAsync(request, marshaller, unmarshaller, cancellationToken).ConfigureAwait(false);
        }
    }
}
