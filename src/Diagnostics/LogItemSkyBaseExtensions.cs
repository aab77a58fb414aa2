/*
 * Extension setters that tag a LogItem with the SkyBase facet and store one model or project value
 * under that facet's property key. Each method does the same two steps: it adds the facet name to
 * the item, then assigns its property.
 */
namespace Autodesk.C4R.Client.Diagnostics
{
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;

   /// <summary>
   /// Listing of extensions of LogItem class for SkyBase.
   /// </summary>
   public static class LogItemSkyBaseExtensions
   {
      #region Methods \ Public methods

      /// <summary>
      /// The value is the model size in bytes, stored as a long as given.
      /// </summary>
      public static void SetModelSize(this LogItem item, /* bytes */ long value)
      {
         item.AddIncludedFacet(SkyBaseFacet.FacetName);
         item.Properties[SkyBaseFacet.ModelSize] = value;
      }

      public static void SetModelGuid(this LogItem item, string value)
      {
         item.AddIncludedFacet(SkyBaseFacet.FacetName);
         item.Properties[SkyBaseFacet.ModelGuid] = value;
      }

      public static void SetCorrelationId(this LogItem item, string value)
      {
         item.AddIncludedFacet(SkyBaseFacet.FacetName);
         item.Properties[SkyBaseFacet.CorrelationId] = value;
      }

      public static void SetProjectGuid(this LogItem item, string value)
      {
         item.AddIncludedFacet(SkyBaseFacet.FacetName);
         item.Properties[SkyBaseFacet.ProjectGuid] = value;
      }

      #endregion
   }
}
