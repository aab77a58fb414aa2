namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using System.Net.Http;
   using System.Runtime.CompilerServices;

   using Autodesk.Bcg;
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;
   using Autodesk.Bcg.Net;
   using Autodesk.Extensions;
   using Autodesk.JsonApi.Model;
   using Autodesk.JsonApi.Serialization;

   using Newtonsoft.Json;

   /// <summary>
   /// The request to add, delete and move commands
   /// </summary>
   public class CommandRequest : DocumentBasedRequest
   {
   }
}
