/*
 * Declares the data-management calls of the Forge client, covering hubs, projects, folders, items,
 * version items, permission checks and a plans-folder relation. Every operation comes as a pair of
 * overloads, one without and one with a CancellationToken. Each overload takes a request model and
 * returns a task of its response model. The interface also extends IWebServiceClient and
 * IDisposable, so a holder of the client is expected to dispose it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Forge.Model;

namespace Autodesk.C4R.Client.Forge
{
	/// <summary>
	/// Contract for the data-management calls; every overload without a token forwards to the one
	/// that takes one, and failures surface as AutodeskClientException.
	/// </summary>
	public interface IForgeClient : IWebServiceClient, IDisposable
	{
		Task<GetHubsResponse> GetHubsAsync(GetHubsRequest request);
		Task<GetHubsResponse> GetHubsAsync(GetHubsRequest request, CancellationToken cancellationToken);
		/// <summary>
		/// Projects are listed per hub: the request takes a HubId, such as the Id of a hub returned
		/// by GetHubsAsync.
		/// </summary>
		Task<GetProjectsResponse> GetProjectsAsync(GetProjectsRequest request);
		Task<GetProjectsResponse> GetProjectsAsync(GetProjectsRequest request, CancellationToken cancellationToken);
		Task<GetFolderContentsResponse> GetFolderContentsAsync(GetFolderContentsRequest request);
		Task<GetFolderContentsResponse> GetFolderContentsAsync(GetFolderContentsRequest request, CancellationToken cancellationToken);
		Task<GetTopFoldersResponse> GetTopFoldersAsync(GetTopFoldersRequest request);
		Task<GetTopFoldersResponse> GetTopFoldersAsync(GetTopFoldersRequest request, CancellationToken cancellationToken);
		Task<GetItemResponse> GetItemAsync(GetItemRequest request);
		Task<GetItemResponse> GetItemAsync(GetItemRequest request, CancellationToken cancellationToken);
		/// <summary>
		/// Version item lookups return the same GetItemResponse type as GetItemAsync; only the
		/// request type differs.
		/// </summary>
		Task<GetItemResponse> GetVersionItemAsync(GetVersionItemRequest request);
		Task<GetItemResponse> GetVersionItemAsync(GetVersionItemRequest request, CancellationToken cancellationToken);
		Task<CheckPermissionResponse> CheckPermissionAsync(CheckPermissionRequest request);
		Task<CheckPermissionResponse> CheckPermissionAsync(CheckPermissionRequest request, CancellationToken cancellationToken);
		Task<GetRelationToPlansFolderResponse> GetRelationToPlansFolderAsync(GetRelationToPlansFolderRequest request);
		Task<GetRelationToPlansFolderResponse> GetRelationToPlansFolderAsync(GetRelationToPlansFolderRequest request, CancellationToken cancellationToken);
	}
}
