using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;
using Autodesk.Extensions;
using System.Net.Http;
using System.Threading.Tasks;

namespace Autodesk.C4R.Client.Management.Model.Marshal
{
    /// <summary>
    /// Marshaller for AddProject operation
    /// </summary>
    public class AddProjectRequestMarshaller : RestServiceRequestMarshaller<AddProjectRequest>
    {
        /// <summary> Marshals the given request input object asynchronously.</summary>
        /// <param name="request">The given request input object to marshal.</param>
        /// <returns>A task, which completes upon actual completion of the marshalling of the request.</returns>
        public override async Task<IRequestMetadata> MarshalAsync(AddProjectRequest request)
        {
            Check.IsNotNull(request, "AddProjectRequest");

            // Here we construct a minimal metadata object (with just the operation's input properties specified in it).
            // This object will be decorated in the base class during the actual HTTP invocation with proper headers based upon other settings in the config, etc.
            var result = await base.MarshalAsync(request).ConfigureAwait(false);

            // we now marshal all request properties based upon the operation's expected HTTP method.
            result.Method = HttpMethod.Post;
            // Serializes using the runtime type, so fields of a subclass of Project are included.
            result.Content = new ObjectContent(
                request.Project.GetType(),
                request.Project,
                Formatters.JsonFormatter);

            // request URI path
            result.PathComponents.Add("management");
            // Posts to management/projects; the project id is sent in the body, not in the path.
            result.PathComponents.Add("projects");
            return result;
        }
    }
}
