using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model
{
    /// <summary>
    /// Filled from the JSON body.
    /// </summary>
    public class GetChannelResponse : RestServiceResponse
    {
        public string ChannelId { get; set; }
    }
}
