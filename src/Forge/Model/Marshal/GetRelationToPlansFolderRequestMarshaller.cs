using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Extensions;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    /// <summary>
    /// Marshals the request for the relation of a folder to the Plans folder.
    /// </summary>
    /// <seealso cref="IMarshaller{TInput, TOutput}"/>
    internal class GetRelationToPlansFolderRequestMarshaller : JsonApiRequestMarshaller<GetRelationToPlansFolderRequest>
    {
        /// <summary>
        /// Marshalls the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>The HTTP request</returns>
        public override async Task<IRequestMetadata> MarshalAsync(GetRelationToPlansFolderRequest input)
        {
            // A null request throws here, before the base builds anything.
            Check.IsNotNull(input, "input");
            
            var marshalled = await base.MarshalAsync(input).ConfigureAwait(false);

            marshalled.Method = HttpMethod.Get;

            // Path: dm/v1/projects/{ProjectId}/folders/{FolderUrn}/relationToPlansFolder, read
            // with GET.
            marshalled.PathComponents.Add("dm");
            marshalled.PathComponents.Add("v1");
            marshalled.PathComponents.Add("projects");
            marshalled.PathComponents.Add(input.ProjectId);
            marshalled.PathComponents.Add("folders");
            // The URN goes in as its ToString() form with no URL encoding. A null FolderUrn throws
            // here.
            marshalled.PathComponents.Add(input.FolderUrn.ToString());
            marshalled.PathComponents.Add("relationToPlansFolder");

            return marshalled;
        }
    }
}
