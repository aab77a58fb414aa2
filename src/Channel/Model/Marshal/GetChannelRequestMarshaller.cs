/*
 * Maps a channel request to request metadata: the model id becomes the last path segment and the
 * skip flag becomes a query parameter.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model.Marshal
{
    internal class GetChannelRequestMarshaller : RestServiceRequestMarshaller<GetChannelRequest>
    {
        /// <summary>
        /// Produces GET channel/v1/{modelId} with the skipChannelCreation query parameter.
        /// </summary>
        public override async Task<IRequestMetadata> MarshalAsync(GetChannelRequest input)
        {
            var requestMetadata = await base.MarshalAsync(input).ConfigureAwait(false);

            // Each parameter maps a name to a set of values. Because bool.ToString gives "True" or
            // "False" with a capital letter, the service receives that exact text.
            var skipChannelCreationParameter = new KeyValuePair<string, HashSet<string>>("skipChannelCreation", new HashSet<string>{input.SkipChannelCreation.ToString()});

            requestMetadata.Method = HttpMethod.Get;
            requestMetadata.PathComponents.Add("channel");
            requestMetadata.PathComponents.Add("v1");
            // Guid.ToString() with no format uses the hyphenated 36-character D form in lower
            // case.
            requestMetadata.PathComponents.Add(input.ModelId.ToString());
            requestMetadata.Parameters.Add(skipChannelCreationParameter);

            return requestMetadata;
        }
    }
}
