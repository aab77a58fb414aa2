/*
 * A project-scoped request that adds a JSON API document as its payload.
 */
namespace Autodesk.C4R.Client.Forge.Model.Generic
{
   using Autodesk.Bcg;
   using Autodesk.Bcg.Net.Http;
   using Autodesk.Extensions;
   using Autodesk.JsonApi.Model;
   using global::System;
   using global::System.Runtime.CompilerServices;

   using Newtonsoft.Json;
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;

   public class DocumentBasedRequest : ProjectBasedRequest
   {
      #region Properties

      /// <summary>
      /// JsonApiRequestMarshaller.CreateJsonApiContent can turn such a document into HTTP content,
      /// dropping null values.
      /// </summary>
      public ApiDocument Document { get; set; }

      #endregion
   }
}
