/*
 * A project-scoped request that also names a target folder by URN rather than by a plain string
 * id.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using Autodesk.Bcg;
   using Autodesk.Bcg.Net.Http;
   using Autodesk.Extensions;

   using global::System;
   using global::System.Runtime.CompilerServices;

   using Newtonsoft.Json;
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;

   public class FolderBasedRequest : ProjectBasedRequest
   {
      #region Properties

      /// <summary>
      /// GetFolderContentsRequestMarshaller writes the string form of this URN as a path segment.
      /// </summary>
      public Urn FolderUrn { get; set; }

      #endregion

      #region Constructors

      #endregion
   }
}
