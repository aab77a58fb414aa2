/*
 * Channel service contract: it looks up a channel through either request version and reads channel
 * configuration. It is disposable, and every method needs an explicit cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client.Channel.Model;

namespace Autodesk.C4R.Client
{
    public interface IChannelClient : IWebServiceClient, IDisposable
    {
        /// <summary>
        /// The Obsolete attribute makes callers of this overload get a compiler warning that points
        /// them to the V2 request.
        /// </summary>
        [Obsolete("This method is used by older Revit. Please use GetChannelRequestV2 instead.")]
        Task<GetChannelResponse> GetChannelAsync(GetChannelRequest request, CancellationToken cancellationToken);
        Task<GetChannelResponse> GetChannelV2Async(GetChannelRequestV2 request, CancellationToken cancellationToken);
        Task<GetChannelConfigurationResponse> GetChannelConfigurationAsync(GetChannelConfigurationRequest request, CancellationToken cancellationToken);
    }
}
