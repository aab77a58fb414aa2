/*
 * Names the analytics service and its root path segment.
 */
namespace Autodesk.C4R.Client.Analytics
{
    public static class AnalyticsConstants
    {
        public const string ServiceName = "Analytics";

        public const string AnalyticsRootPath = "analytics";
    }
}
