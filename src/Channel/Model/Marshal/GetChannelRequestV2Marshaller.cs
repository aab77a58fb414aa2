/*
 * Turns a GetChannelRequestV2 into an HTTP GET. The base marshaller fills the shared request
 * metadata first. Then the path gets channel, v1, the project ID and the model ID, in that order,
 * and two query parameters are added.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model.Marshal
{
    internal class GetChannelRequestV2Marshaller : RestServiceRequestMarshaller<GetChannelRequestV2>
    {
        public override async Task<IRequestMetadata> MarshalAsync(GetChannelRequestV2 input)
        {
            var requestMetadata = await base.MarshalAsync(input).ConfigureAwait(false);

            var versionUrnParameter = new KeyValuePair<string, HashSet<string>>("versionUrn", new HashSet<string>{input.VersionUrn});

            // bool.ToString yields True or False, so the query value is capitalized.
            var skipChannelCreationParameter = new KeyValuePair<string, HashSet<string>>("skipChannelCreation", new HashSet<string>{input.SkipChannelCreation.ToString()});
            
            requestMetadata.Method = HttpMethod.Get;
            requestMetadata.PathComponents.Add("channel");
            requestMetadata.PathComponents.Add("v1");
            // Guid.ToString uses the default hyphenated form without braces.
            requestMetadata.PathComponents.Add(input.ProjectId.ToString());
            requestMetadata.PathComponents.Add(input.ModelId.ToString());
            // The skipChannelCreation parameter is added before versionUrn.
            requestMetadata.Parameters.Add(skipChannelCreationParameter);
            requestMetadata.Parameters.Add(versionUrnParameter);

            return requestMetadata;
        }
    }
}
