using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;
using Autodesk.Extensions;

namespace Autodesk.C4R.Client.ModelRpc.Model.Marshal
{
    /// <summary>
    /// Marshaller for ReadAllPermissionsUpdates operation
    /// </summary>
    public class ReadAllPermissionsUpdatesRequestMarshaller : RestServiceRequestMarshaller<RpcReadAllPermissionsUpdatesRequest>
    {
        /// <summary> Marshals the given request input object asynchronously.</summary>
        /// <param name="request">The given request input object to marshal.</param>
        /// <returns>A task, which completes upon actual completion of the marshalling of the request.</returns>
        public override async Task<IRequestMetadata> MarshalAsync(RpcReadAllPermissionsUpdatesRequest request)
        {
            // Throws before any HTTP work if the request is null.
            Check.IsNotNull(request, "RpcReadAllPermissionsUpdatesRequest");

            // Here we construct a minimal metadata object (with just the operation's input properties specified in it).
            // This object will be decorated in the base class during the actual HTTP invocation with proper headers based upon other settings in the config, etc.
            var result = await base.MarshalAsync(request).ConfigureAwait(false);

            // we now marshal all request properties based upon the operation's expected HTTP method.
            result.Method = HttpMethod.Post;
            // ProjectId, ModelId and NoWaitOnContention are left out of the body because they
            // travel in the path and the query.
            var body = new
            {
                request.ClientModelGuid,
                request.LatestEpisodeGuid,
                request.MajorVersion,
                request.MinorVersion,
                request.LocalTransId,
                request.UserName
            };
            // Uses the first configured formatter, so changing the formatter order changes how the
            // body is serialized.
            result.Content = new ObjectContent(
                body.GetType(),
                body,
                this.Formatters.First());

            // request URI path
            result.PathComponents.Add("modelrpc");
            result.PathComponents.Add("readallpermissionsupdates");
            // Default Guid ToString gives the hyphenated "D" format, for example
            // 00000000-0000-0000-0000-000000000000.
            result.PathComponents.Add(request.ProjectId.ToString());
            result.PathComponents.Add(request.ModelId.ToString());

            // request Query string
            result.Parameters.Add("noWaitOnContention", new System.Collections.Generic.HashSet<string> { request.NoWaitOnContention.ToString() });

            return result;
        }
    }
}
