/*
 * Turns a permission-check request into a POST to the project's commands path, sending the
 * prebuilt JSON:API document as the body.
 */
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Extensions;
using Autodesk.JsonApi.Serialization;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    internal class CheckPermissionRequestMarshaller : JsonApiRequestMarshaller<CheckPermissionRequest>
    {
        public override async Task<IRequestMetadata> MarshalAsync(CheckPermissionRequest request)
        {
            Check.IsNotNull(request, nameof(request));

            var marshalled = await base.MarshalAsync(request).ConfigureAwait(false);

            marshalled.Method = HttpMethod.Post;
            marshalled.Content = CreateJsonApiContent(request.Document);

            // Segments are appended in order: dm, v1, projects, the project id, then commands.
            marshalled.PathComponents.Add("dm");
            marshalled.PathComponents.Add("v1");
            marshalled.PathComponents.Add("projects");
            marshalled.PathComponents.Add(request.ProjectId);
            marshalled.PathComponents.Add("commands");

            return marshalled;
        }
    }
}
