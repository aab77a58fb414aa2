/*
 * Sends analytics events: LogAnalytics pairs the request with a marshaller that shapes it into a
 * JSON POST and an unmarshaller that reads the service's reply into a response, then leaves the
 * call itself to the base class's InvokeAsync.
 */
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Analytics.Model;
using Autodesk.C4R.Client.Analytics.Model.Marshal;

namespace Autodesk.C4R.Client.Analytics
{
    /// <summary>
    /// Analytics client; transport, signing and credentials come from the base class through the
    /// constructor arguments.
    /// </summary>
    internal class AnalyticsClient : RestServiceClientBase, IAnalyticsClient
    {
        /// <summary>
        /// All seven arguments go to the base class unchanged; this class keeps no state of its
        /// own.
        /// </summary>
        public AnalyticsClient(IExecutionContext context, IWebServiceClientConfig config, IWebServiceCredentials credentials, IWebServiceRequestSigner signer, string contextTenant, string consumerSource, EndpointElement endpoint)
            : base(context, config, credentials, signer, contextTenant, consumerSource, endpoint)
        { }

        public async Task<AnalyticsServiceResponse> LogAnalytics(LogAnalyticsRequest request, CancellationToken cancellationToken = default(CancellationToken))
        {
            // Both marshallers are created anew on each call, so concurrent calls never share a
            // marshaller instance.
            var marshaller = new LogAnalyticsRequestMarshaller();
            var unmarshaller = new AnalyticsServiceResponseMarshaller();

            return await InvokeAsync(request, marshaller, unmarshaller, cancellationToken).ConfigureAwait(false);
        }
    }
}
