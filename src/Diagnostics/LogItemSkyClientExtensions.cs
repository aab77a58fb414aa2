/*
 * Extension setters that tag a LogItem with the SkyClient facet and record one long-valued count
 * or measurement under that facet's property key. Every method takes the same two steps: it
 * includes the facet name, then assigns its property.
 */
namespace Autodesk.C4R.Client.Diagnostics
{
   using Autodesk.Bcg.Diagnostics;
   using Autodesk.Bcg.Diagnostics.Logging;

   /// <summary>
   /// Listing of extensions of LogItem class for SkyClient.
   /// </summary>
   public static class LogItemSkyClientExtensions
   {
      #region Methods \ Public methods

      public static void SetNumberOfElements(this LogItem item, long value)
      {
         item.AddIncludedFacet(SkyClientFacet.FacetName);
         item.Properties[SkyClientFacet.NumberOfElements] = value;
      }

      public static void SetNumberOfCollaborators(this LogItem item, long value)
      {
         item.AddIncludedFacet(SkyClientFacet.FacetName);
         item.Properties[SkyClientFacet.NumberOfCollaborators] = value;
      }

      public static void SetDelta(this LogItem item, long value)
      {
         item.AddIncludedFacet(SkyClientFacet.FacetName);
         item.Properties[SkyClientFacet.Delta] = value;
      }

      /// <summary>
      /// No unit conversion happens here; the long is stored as passed in, so callers must agree on
      /// the unit of the duration.
      /// </summary>
      public static void SetTimeDuration(this LogItem item, long value)
      {
         item.AddIncludedFacet(SkyClientFacet.FacetName);
         item.Properties[SkyClientFacet.TimeDuration] = value;
      }

      #endregion
   }
}
