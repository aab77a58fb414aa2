using System;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model
{
    /// <summary>
    /// Asks for the channel of a model; with SkipChannelCreation none is made when the model has
    /// none yet.
    /// </summary>
    public class GetChannelRequest : RestServiceRequest
    {
        public Guid ModelId { get; set; }

        public bool SkipChannelCreation { get; set; }
    }
}
