using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Analytics.Model;

namespace Autodesk.C4R.Client.Analytics
{
	/// <summary>
	/// Contract for sending usage analytics to the service; implementations are disposable, so the
	/// caller that creates one should dispose it when done.
	/// </summary>
	public interface IAnalyticsClient : IWebServiceClient, IDisposable
	{
		/// <summary>
		/// LogAnalytics
		/// </summary>
		/// <param name="request">The request</param>
		/// <param name="cancellationToken">The (optional) cancellation token</param>
		/// <returns>AnalyticsServiceResponse</returns>
		/// <exception cref="AutodeskClientException">An AutodeskClientException containing additional info</exception>
		Task<AnalyticsServiceResponse> LogAnalytics(LogAnalyticsRequest request, CancellationToken cancellationToken = default(CancellationToken));
	}
}
