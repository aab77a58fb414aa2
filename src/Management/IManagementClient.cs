using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Management.Model;

namespace Autodesk.C4R.Client.Management
{
	/// <summary>
	/// Contract for adding a project; the overload without a token cannot be cancelled, so long
	/// calls should pass one.
	/// </summary>
	public interface IManagementClient : IWebServiceClient, IDisposable
	{
		/// <exception cref="AutodeskClientException">An AutodeskClientException containing additional info</exception>
		Task<AddProjectResponse> AddProjectAsync(AddProjectRequest request);
		/// <param name="cancellationToken">A cancellation token</param>
		/// <exception cref="AutodeskClientException">An AutodeskClientException containing additional info</exception>
		Task<AddProjectResponse> AddProjectAsync(AddProjectRequest request, CancellationToken cancellationToken);
	}
}
