/*
 * Result of a feature-flag lookup, filled from the JSON body.
 */
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.FeatureFlags.Model
{
    public class FeatureFlagsEnabledResponse : RestServiceResponse
    {
        public bool IsEnabled { get; set; }
    }
}
