/*
 * Base request for hub-scoped calls; its protected constructor lets only derived request types
 * create it.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using Autodesk.Bcg;

   public class HubBasedRequest : ForgeBasedRequest
   {
      #region Constructors

      protected HubBasedRequest()
      { 
      }
      #endregion

      #region Properties

      public string HubId { get; set; }
      #endregion
   }
}
