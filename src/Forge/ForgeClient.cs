using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Forge.Model;
using Autodesk.C4R.Client.Forge.Model.Marshal;

namespace Autodesk.C4R.Client.Forge
{
    /// <summary>
    /// Client for the data-management endpoints. Each operation pairs a request marshaller with a
    /// response marshaller and sends both through InvokeAsync. Every overload without a token
    /// forwards to the overload that takes one.
    /// </summary>
    internal class ForgeClient : RestServiceClientBase, IForgeClient
    {
        /// <summary>
        /// Everything is handed to the base unchanged, and this class keeps no state of its own.
        /// </summary>
        public ForgeClient(IExecutionContext context, IWebServiceClientConfig config, IWebServiceCredentials credentials, IWebServiceRequestSigner signer, string contextTenenant, string consumerSource, EndpointElement endpoint)
            : base(context, config, credentials, signer, contextTenenant, consumerSource, endpoint)
        {
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        protected override void Initialize()
        {
            // This is set before base.Initialize, so the value is already in place while the base
            // initializes. Moving it after the call reverses that order.
            Configuration.RecordDiagnostics = true;
            base.Initialize();
        }

        /// <summary>
        /// Gets a list of available hubs.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// Returns the list of hubs if the request is successful; throws an exception otherwise.
        /// </returns>
        public async Task<GetHubsResponse> GetHubsAsync(GetHubsRequest request)
        {
            // default(CancellationToken) can never be cancelled, so the call runs until the
            // service answers or fails. ConfigureAwait(false) resumes off the caller's
            // synchronization context, which avoids a deadlock when an add-in UI thread blocks on
            // the result.
            return await GetHubsAsync(request, default (CancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asynchronously gets a list of available hubs.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>
        /// Returns a task representing the asynchronous operation.
        /// </returns>
        public async Task<GetHubsResponse> GetHubsAsync(GetHubsRequest request, CancellationToken cancellationToken)
        {
            // New marshallers are made on every call, so concurrent calls never share a marshaller
            // instance.
            var requestMarshaller = new GetHubsRequestMarshaller();
            var responseMarshaller = new GetHubsResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list of projects in a hub.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// Returns the list of projects if the request is successful; throws an exception otherwise.
        /// </returns>
        public async Task<GetProjectsResponse> GetProjectsAsync(GetProjectsRequest request)
        {
            // Same non-cancellable default token as the hubs overload.
            return await GetProjectsAsync(request, default (CancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asynchronously gets a list of projects in a hub.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>
        /// Returns a task representing the asynchronous operation.
        /// </returns>
        public async Task<GetProjectsResponse> GetProjectsAsync(GetProjectsRequest request, CancellationToken cancellationToken)
        {
            var requestMarshaller = new GetProjectsRequestMarshaller();
            // One page is returned per call. request.PageParams picks the page, and NextPage on
            // the response gives the parameters for the following one.
            var responseMarshaller = new GetProjectsResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list of project folders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// Returns the list of project folders if the request is successful; throws an exception otherwise.
        /// </returns>
        public async Task<GetFolderContentsResponse> GetFolderContentsAsync(GetFolderContentsRequest request)
        {
            // Same non-cancellable default token.
            return await GetFolderContentsAsync(request, default (CancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asynchronously gets a list of project folders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>
        /// Returns a task representing the asynchronous operation.
        /// </returns>
        public async Task<GetFolderContentsResponse> GetFolderContentsAsync(GetFolderContentsRequest request, CancellationToken cancellationToken)
        {
            var requestMarshaller = new GetFolderContentsRequestMarshaller();
            // Folders and items arrive mixed in one page. The response exposes them separately
            // through Folders and FolderItems.
            var responseMarshaller = new GetFolderContentsResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list of project top folders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// Returns the list of top folders if the request is successful; throws an exception otherwise.
        /// </returns>
        public async Task<GetTopFoldersResponse> GetTopFoldersAsync(GetTopFoldersRequest request)
        {
            // Same non-cancellable default token.
            return await GetTopFoldersAsync(request, default (CancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asynchronously gets a list of project top folders.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>
        /// Returns a task representing the asynchronous operation.
        /// </returns>
        public async Task<GetTopFoldersResponse> GetTopFoldersAsync(GetTopFoldersRequest request, CancellationToken cancellationToken)
        {
            var requestMarshaller = new GetTopFoldersRequestMarshaller();
            var responseMarshaller = new GetTopFoldersResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a specific project item.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// Returns the list of project item if the request is successful; throws an exception otherwise.
        /// </returns>
        public async Task<GetItemResponse> GetItemAsync(GetItemRequest request)
        {
            // Same non-cancellable default token.
            return await GetItemAsync(request, default (CancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asynchronously gets a specific project item.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>
        /// Returns a task representing the asynchronous operation.
        /// </returns>
        public async Task<GetItemResponse> GetItemAsync(GetItemRequest request, CancellationToken cancellationToken)
        {
            var requestMarshaller = new GetItemRequestMarshaller();
            var responseMarshaller = new GetItemResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a specific project item for the specified version id.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// Returns the list of project item if the request is successful; throws an exception otherwise.
        /// </returns>
        public async Task<GetItemResponse> GetVersionItemAsync(GetVersionItemRequest request)
        {
            // Same non-cancellable default token.
            return await GetVersionItemAsync(request, default (CancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asynchronously gets a specific project item for the specified version id.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>
        /// Returns a task representing the asynchronous operation.
        /// </returns>
        public async Task<GetItemResponse> GetVersionItemAsync(GetVersionItemRequest request, CancellationToken cancellationToken)
        {
            var requestMarshaller = new GetVersionItemRequestMarshaller();
            // The version endpoint answers with the item that owns the version, so the GetItem
            // response marshaller and response type are reused. Changing that marshaller changes
            // both calls.
            var responseMarshaller = new GetItemResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets permissions for the requested action(s) and resource(s).
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>
        /// Returns the permissions if the request is successful; throws an exception otherwise.
        /// </returns>
        public async Task<CheckPermissionResponse> CheckPermissionAsync(CheckPermissionRequest request)
        {
            // Same non-cancellable default token.
            return await CheckPermissionAsync(request, default(CancellationToken)).ConfigureAwait(false);
        }

        /// <summary>
        /// Asynchronously gets permissions for the requested action(s) and resource(s).
        /// </summary>
        /// <param name="request">The request.</param>
        /// <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        /// <returns>
        /// Returns a task representing the asynchronous operation.
        /// </returns>
        public async Task<CheckPermissionResponse> CheckPermissionAsync(CheckPermissionRequest request, CancellationToken cancellationToken)
        {
            var requestMarshaller = new CheckPermissionRequestMarshaller();
            // Permissions are read from the single command resource in the reply. A reply with
            // zero or several resources throws.
            var responseMarshaller = new CheckPermissionResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }

        ///  <summary>
        /// Gets the relation to the Plans folder of the given folder.
        ///  </summary>
        ///  <param name="request">The request.</param>
        ///  <returns>
        ///  Returns the result if the request is successful; throws an exception otherwise.
        ///  </returns>
        public async Task<GetRelationToPlansFolderResponse> GetRelationToPlansFolderAsync(GetRelationToPlansFolderRequest request)
        {
            // Same non-cancellable default token.
            return await GetRelationToPlansFolderAsync(request, default(CancellationToken)).ConfigureAwait(false);
        }

        ///  <summary>
        /// Asynchronously gets the relation to the Plans folder of the given folder.
        ///  </summary>
        ///  <param name="request">The request.</param>
        ///  <param name="cancellationToken">A cancellation token that can be used to cancel the operation.</param>
        ///  <returns>
        ///  Returns a task representing the asynchronous operation.
        ///  </returns>
        public async Task<GetRelationToPlansFolderResponse> GetRelationToPlansFolderAsync(GetRelationToPlansFolderRequest request, CancellationToken cancellationToken)
        {
            var requestMarshaller = new GetRelationToPlansFolderRequestMarshaller();
            // This reply is read as plain JSON straight onto the response object, unlike the
            // JsonApiResponse-based replies of the other calls.
            var responseMarshaller = new GetRelationToPlansFolderResponseMarshaller();

            return await InvokeAsync(request, requestMarshaller, responseMarshaller, cancellationToken).ConfigureAwait(false);
        }
    }
}
