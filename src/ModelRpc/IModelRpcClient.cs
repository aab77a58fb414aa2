using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.ModelRpc.Model;

namespace Autodesk.C4R.Client.ModelRpc
{
	/// <summary>
	/// Contract for reading permission changes on a model; the request picks the change number to
	/// start from, so callers can poll for only newer updates.
	/// </summary>
	public interface IModelRpcClient : IWebServiceClient, IDisposable
	{
		/// <summary>
		/// Read all permission updates (since or after an arbitrary change number) for temporary/permanent path held for a specific model.
		/// </summary>
		/// <param name="request">The request</param>
		/// <param name="token">The (optional) cancellation token</param>
		/// <returns>RpcReadAllPermissionsUpdatesResponse</returns>
		/// <exception cref="AutodeskClientException">An AutodeskClientException containing additional info</exception>
		Task<RpcReadAllPermissionsUpdatesResponse> ReadAllPermissionsUpdatesAsync(RpcReadAllPermissionsUpdatesRequest request, CancellationToken token = default(CancellationToken));
	}
}
