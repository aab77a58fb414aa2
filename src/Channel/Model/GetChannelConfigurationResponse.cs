using System.Collections.Generic;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model
{
    /// <summary>
    /// Filled from the JSON body; Settings holds the configuration by name.
    /// </summary>
    public class GetChannelConfigurationResponse : RestServiceResponse
    {
        public Dictionary<string, string> Settings { get; set; }
    }
}
