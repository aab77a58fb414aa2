using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.FeatureFlags.Model;

namespace Autodesk.C4R.Client.FeatureFlags
{
	/// <summary>
	/// Contract for asking the service whether features are enabled; one request may cover several
	/// features, and failures surface as AutodeskClientException.
	/// </summary>
	public interface IFeatureFlagsClient : IWebServiceClient, IDisposable
	{
		/// <summary>
		/// The call to check for the enabled state of feature(s)
		/// </summary>
		/// <param name="request">The request</param>
		/// <param name="cancellationToken">The (optional) cancellation token</param>
		/// <returns>FeatureFlagsEnabledResponse</returns>
		/// <exception cref="AutodeskClientException">An AutodeskClientException containing additional info</exception>
        Task<FeatureFlagsEnabledResponse> IsEnabledAsync(FeatureFlagsEnabledRequest request, CancellationToken cancellationToken = default(CancellationToken));
	}
}
