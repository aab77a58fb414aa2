/*
 * Maps a version-item request to a GET whose path leads from a project's version to the item that
 * owns it.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Extensions;
using Newtonsoft.Json;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    /// <summary>
    /// Marshals the request for a specific item version.
    /// </summary>
    /// <seealso cref="IMarshaller{TInput, TOutput}"/>
    internal class GetVersionItemRequestMarshaller : JsonApiRequestMarshaller<GetVersionItemRequest>
    {
        /// <summary>
        /// Marshalls the specified input.
        /// </summary>
        /// <param name="input">The input.</param>
        /// <returns>The HTTP request</returns>
        public override async Task<IRequestMetadata> MarshalAsync(GetVersionItemRequest input)
        {
            Check.IsNotNull(input, "input");
            
            var marshalled = await base.MarshalAsync(input).ConfigureAwait(false);

            marshalled.Method = HttpMethod.Get;

            marshalled.PathComponents.Add("dm");
            marshalled.PathComponents.Add("v1");
            marshalled.PathComponents.Add("projects");
            // The project id is added as given, unlike the version id below.
            marshalled.PathComponents.Add(input.ProjectId);
            marshalled.PathComponents.Add("versions");
            // The version urn is URL-encoded so characters reserved in URLs, such as colons or
            // slashes, stay inside this single path segment.
            marshalled.PathComponents.Add(WebUtility.UrlEncode(input.VersionId.ToString()));
            // The appended segments read dm, v1, projects, the project id, versions, the encoded
            // version id and item, in that order.
            marshalled.PathComponents.Add("item");

            return marshalled;
        }
    }
}
