using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.ModelRpc.Model;
using Autodesk.C4R.Client.ModelRpc.Model.Marshal;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Autodesk.C4R.Client.ModelRpc
{
    /// <summary>
    /// Class wrapping the ReadAllPermissionsUpdates operation of the Model Rpc Service.
    /// By default, all logging and timeout information will be injected by the REST HTTP client abstraction, and the user does not need to handle any
    /// logging or timeout inforamtion.
    /// The class is expected to obtain the client credentials and sign each HTTP request using the client credentials. The class only supports the client credentials
    /// for HTTP request authorization at this time. The format of the authorization will be that of a complete OAuth access token request style of authorization.
    /// </summary>
    internal class ModelRpcClient : RestServiceClientBase, IModelRpcClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ModelRpcClient" /> class.
        /// </summary>
        public ModelRpcClient(IExecutionContext context,
            IWebServiceClientConfig config, IWebServiceCredentials credentials, IWebServiceRequestSigner signer, string contextTenant, string consumerSource, EndpointElement endpoint)
            : base(context, config, credentials, signer, contextTenant, consumerSource, endpoint)
        {
        }

        /// Returns a task to handle the actual ReadAllPermissionsUpdates HTTP method invocation asynchronously.
        public async Task<RpcReadAllPermissionsUpdatesResponse> ReadAllPermissionsUpdatesAsync(RpcReadAllPermissionsUpdatesRequest request, System.Threading.CancellationToken token = default(System.Threading.CancellationToken))
        {
            /// an implementation of IMarshaller<TRequest, TRequestMetadata> or IRequestMarshaller<TRequest> to marshal the given TRequest request object to a properly formatted Http Request message.
            ReadAllPermissionsUpdatesRequestMarshaller reqMarshaller = new ReadAllPermissionsUpdatesRequestMarshaller();
            /// an implementation of IMarshaller<HttpResponseMessage, TResponse> or IResponseUnmarshaller<TResponse> to unmarshall the Http Response message into a valid TResponse response object.
            ReadAllPermissionsUpdatesResponseMarshaller respMarshaller = new ReadAllPermissionsUpdatesResponseMarshaller();

            /// make a call to the base implementation (from RestClientBase) with our arguments to initiate the async HTTP op invocation workflow
            // Transport errors and cancellation propagate from InvokeAsync; the response fields
            // come from the response marshaller's JSON population.
            return await base.InvokeAsync
                <RpcReadAllPermissionsUpdatesRequest, RpcReadAllPermissionsUpdatesResponse>(
                request, reqMarshaller, respMarshaller, token).ConfigureAwait(false);
        }
    }
}
