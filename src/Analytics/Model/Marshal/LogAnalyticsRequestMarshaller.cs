/*
 * Turns a LogAnalyticsRequest into a POST to the analytics root path, whose body is the whole
 * request written by the JSON formatter.
 */
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;
using Autodesk.Extensions;
using System.Net.Http;
using System.Threading.Tasks;

namespace Autodesk.C4R.Client.Analytics.Model.Marshal
{
    /// <summary>
    /// Marshaller for LogAnalytics operation
    /// </summary>
    internal class LogAnalyticsRequestMarshaller : RestServiceRequestMarshaller<LogAnalyticsRequest>
    {
        /// <summary>
        /// Posts the request as a JSON body to analytics.
        /// </summary>
        public override async Task<IRequestMetadata> MarshalAsync(LogAnalyticsRequest request)
        {
            Check.IsNotNull(request, "LogAnalyticsRequest");

            var result = await base.MarshalAsync(request).ConfigureAwait(false);

            result.Method = HttpMethod.Post;
            // ObjectContent serializes the request when the body is written out, not here, so the
            // request's properties are read at send time.
            result.Content = new ObjectContent(
                request.GetType(),
                request,
                Formatters.JsonFormatter);

            // Only the root path is added; this operation sets no query parameters and no further
            // path segments.
            result.PathComponents.Add(AnalyticsConstants.AnalyticsRootPath);
            return result;
        }
    }
}
