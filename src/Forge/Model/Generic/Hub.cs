/*
 * Hub attributes deserialized from a JSON API resource; Id is copied from the resource itself.
 */
using Autodesk.JsonApi.Model;
using Newtonsoft.Json;

namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   public class Hub
   {
      public string Name { get; set; }
      public string Id { get; set; }
      public string Region { get; set; }
   }
}
