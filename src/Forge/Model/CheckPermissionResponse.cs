using System.Collections.Generic;
using System.Linq;
using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The response from a CheckPermission request
    /// </summary>
    public class CheckPermissionResponse : JsonApiResponse
    {
        /// <summary>
        /// Taken from extension.data.permissions of the single resource in the reply.
        /// </summary>
        public IEnumerable<ResourcePermission> Permissions { get; set; }
    }
}
