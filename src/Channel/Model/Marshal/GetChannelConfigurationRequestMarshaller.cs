/*
 * Maps the empty configuration request onto fixed request metadata; nothing from the input reaches
 * the call.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model.Marshal
{
    internal class GetChannelConfigurationRequestMarshaller : RestServiceRequestMarshaller<GetChannelConfigurationRequest>
    {
        /// <summary>
        /// Produces GET channel/v1/configuration.
        /// </summary>
        public override async Task<IRequestMetadata> MarshalAsync(GetChannelConfigurationRequest input)
        {
            var requestMetadata = await base.MarshalAsync(input).ConfigureAwait(false);
            requestMetadata.Method = HttpMethod.Get;
            // Path segments are appended in order, so reordering these lines changes the URL; the
            // input object is never read.
            requestMetadata.PathComponents.Add("channel");
            requestMetadata.PathComponents.Add("v1");
            requestMetadata.PathComponents.Add("configuration");
            return requestMetadata;
        }
    }
}
