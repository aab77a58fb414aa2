namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using Autodesk.Bcg.Net.Http;

   using Autodesk.JsonApi.Model;

   /// <summary>
   /// The JsonApiDoc based response.
   /// </summary>
   public class JsonApiResponse : RestServiceResponse
   {
      /// <summary>
      /// Set on every parsed response, whether it succeeded or failed.
      /// </summary>
      public ApiDocument Document { get; internal set; }
   }
}
