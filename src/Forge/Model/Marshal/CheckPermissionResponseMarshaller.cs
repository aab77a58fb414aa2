/*
 * Reads the permission list out of the single command resource returned for a permission check.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Extensions;
using Autodesk.JsonApi.Serialization;
using Newtonsoft.Json;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    internal class CheckPermissionResponseMarshaller : JsonApiResponseMarshaller<CheckPermissionResponse>
    {
        protected override void Marshal(CheckPermissionResponse output)
        {
            Check.IsNotNull(output, nameof(output));

            // Single throws unless the document holds exactly one resource; that resource's
            // permissions array is then deserialized into ResourcePermission objects.
            output.Permissions = output.Document.Resources.Single().Attributes["extension"]["data"]["permissions"].ToObject<IEnumerable<Generic.ResourcePermission>>();
        }
    }
}
