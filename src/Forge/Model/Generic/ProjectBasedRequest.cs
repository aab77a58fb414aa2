/*
 * Base request for project-scoped calls; only derived types can construct it, through the
 * protected constructor.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using Autodesk.Bcg;
   using Autodesk.Bcg.Net.Http;

   public class ProjectBasedRequest : ForgeBasedRequest
   {
      #region Constructors

      protected ProjectBasedRequest()
      {
      }

      #endregion

      #region Properties

      public string ProjectId { get; set; }

      #endregion
   }
}
