/*
 * A JSON API resource identifier paired with a permission flag.
 */
using Autodesk.JsonApi.Model;

namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   public class ResourcePermission : ApiResourceIdentifier
   {
      public bool Permission { get; set; }
   }
}
