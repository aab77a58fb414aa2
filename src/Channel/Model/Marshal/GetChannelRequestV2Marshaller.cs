using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model.Marshal
{
    internal class GetChannelRequestV2Marshaller : RestServiceRequestMarshaller<GetChannelRequestV2>
    {
        /// <summary>
        /// Produces GET channel/v1/{projectId}/{modelId} with skipChannelCreation and versionUrn
        /// query parameters.
        /// </summary>
        public override async Task<IRequestMetadata> MarshalAsync(GetChannelRequestV2 input)
        {
            var requestMetadata = await base.MarshalAsync(input).ConfigureAwait(false);

            // A null VersionUrn still yields a set holding one null entry.
            var set = new HashSet<string>{input.VersionUrn};
            var versionUrnParameter = new KeyValuePair<string, HashSet<string>>("versionUrn", set);

            var skipChannelCreationSet = new HashSet<string>{input.SkipChannelCreation.ToString()};
            var skipChannelCreationParameter = new KeyValuePair<string, HashSet<string>>("skipChannelCreation", skipChannelCreationSet);
            
            requestMetadata.Method = HttpMethod.Get;
            requestMetadata.PathComponents.Add("channel");
            requestMetadata.PathComponents.Add("v1");
            requestMetadata.PathComponents.Add(input.ProjectId.ToString());
            requestMetadata.PathComponents.Add(input.ModelId.ToString());
            ((ICollection<KeyValuePair<string, HashSet<string>>>)requestMetadata.Parameters).Add(skipChannelCreationParameter);
            ((ICollection<KeyValuePair<string, HashSet<string>>>)requestMetadata.Parameters).Add(versionUrnParameter);

            return requestMetadata;
        }
    }
}
