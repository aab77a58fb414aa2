using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Analytics.Model
{
    /// <summary>
    /// Filled from the JSON body with the id the service gave the logged event.
    /// </summary>
    public class AnalyticsServiceResponse : RestServiceResponse
    {
        public string EventId { get; set; }
    }
}
