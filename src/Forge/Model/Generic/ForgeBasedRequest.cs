namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using System.Net.Http;
   using System.Net.Http.Headers;

   using Autodesk.Bcg.Net.Http;

   /// <summary>
   /// The base Forge request.
   /// </summary>
   public class ForgeBasedRequest : RestServiceRequest
   {
      #region Constructors

      #endregion
   }
}
