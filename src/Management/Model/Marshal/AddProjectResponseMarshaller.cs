using Autodesk.Bcg.Net.Http;
using Autodesk.Extensions;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Autodesk.C4R.Client.Management.Model.Marshal
{
    /// <summary>
    /// Marshaller for AddProject operation
    /// </summary>
    public class AddProjectResponseMarshaller : RestServiceResponseMarshaller<AddProjectResponse>
    {
        /// <summary> Marshals the given input object asynchronously.</summary>
        /// <param name="output">The given output object to marshal.</param>
        /// <param name="input">The input HTTP response object to marshal from.</param>
        /// <returns>A task, which completes upon actual completion of the marshalling of the response.</returns>
        protected override async Task MarshalAsync(AddProjectResponse output, HttpResponseMessage input)
        {
            var content = await input.Content.ReadAsStringAsync().ConfigureAwait(false);
            // Populates output.Project, so the JSON root must be the project object itself and not
            // a wrapper around it.
            Newtonsoft.Json.JsonConvert.PopulateObject(content, output.Project, this.Formatters.JsonFormatter.SerializerSettings);
        }
    }
}
