using System.Collections.Generic;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Analytics.Model
{
    /// <summary>
    /// One analytics event; the whole request is sent as the JSON body.
    /// </summary>
    public class LogAnalyticsRequest : RestServiceRequest
    {
        public string EventName { get; set; }

        public Dictionary<string, object> Properties { get; set; }
    }
}
