using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Management.Model;
using Autodesk.C4R.Client.Management.Model.Marshal;
using System.Threading;
using System.Threading.Tasks;

namespace Autodesk.C4R.Client.Management
{
    /// <summary>
    /// Class wrapping the add project operation of the Management Service
    /// By default, all logging and timeout information will be injected by the REST HTTP client abstraction, and the user does not need to handle any
    /// logging or timeout inforamtion.
    /// The class is expected to obtain the client credentials and sign each HTTP request using the client credentials. The class only supports the client credentials
    /// for HTTP request authorization at this time. The format of the authorization will be that of a complete OAuth access token request style of authorization.
    /// </summary>
    internal class ManagementClient : RestServiceClientBase, IManagementClient
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ManagementClient" /> class.
        /// </summary>
        public ManagementClient(IExecutionContext context,
            IWebServiceClientConfig config,
            IWebServiceCredentials credentials,
            IWebServiceRequestSigner signer,
            string contextTenant,
            string consumerSource,
            EndpointElement endpoint)
            : base(context, config, credentials, signer, contextTenant, consumerSource, endpoint)
        {
        }

        /// <summary>
        /// Uses CancellationToken.None in effect, so this call cannot be cancelled.
        /// </summary>
        public async Task<AddProjectResponse> AddProjectAsync(AddProjectRequest request)
        {
            return await AddProjectAsync(request, new CancellationToken()).ConfigureAwait(false);
        }
        
        /// Returns a task to handle the actual Add Project HTTP method invocation asynchronously.
        public async Task<AddProjectResponse> AddProjectAsync(AddProjectRequest request, CancellationToken cancellationToken)
        {
            /// an implementation of IMarshaller<TRequest, TRequestMetadata> or IRequestMarshaller<TRequest> to marshal the given TRequest request object to a properly formatted Http Request message.
            AddProjectRequestMarshaller reqMarshaller = new AddProjectRequestMarshaller();
            /// an implementation of IMarshaller<HttpResponseMessage, TResponse> or IResponseUnmarshaller<TResponse> to unmarshall the Http Response message into a valid TResponse response object.
            AddProjectResponseMarshaller respMarshaller = new AddProjectResponseMarshaller();

            /// make a call to the base implementation (from RestClientBase) with our arguments to initiate the async HTTP op invocation workflow
            // The response holds only the Project populated from the body.
            return await base.InvokeAsync
                <AddProjectRequest, AddProjectResponse>(
                request, reqMarshaller, respMarshaller, cancellationToken).ConfigureAwait(false);
        }
    }
}
