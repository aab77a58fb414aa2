/*
 * A channel request that also carries a project ID and a version URN, which the V2 marshaller puts
 * into the URL.
 */
using System;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Channel.Model
{
    public class GetChannelRequestV2 : GetChannelRequest
    {
        public string VersionUrn { get; set; }

        public Guid ProjectId { get; set; }

        /// <summary>
        /// ModelId is inherited from GetChannelRequest; VersionUrn starts unset.
        /// </summary>
        public GetChannelRequestV2(Guid projectId, Guid modelId)
        {
            ProjectId = projectId;
            ModelId = modelId;
        }
    }
}
