/*
 * Holds the feature-flag lookup: the flag name, an optional namespace and an optional default
 * result. The constructors chain from three arguments to one to none, so the configured namespace
 * is always read first. A later non-blank namespace argument can then replace it.
 */
using Autodesk.Bcg.Net.Http;
using Autodesk.Bcg.Configuration;

namespace Autodesk.C4R.Client.FeatureFlags.Model
{
    public class FeatureFlagsEnabledRequest : RestServiceRequest
    {
        public string Namespace { get; set; }

        public string FeatureFlagName { get; set; }

        public bool? DefaultResult { get; set; }

        /// <summary>
        /// Reads the namespace constant from the general settings. If the constant is missing or
        /// blank, Namespace stays null and the marshaller sends no namespace header.
        /// </summary>
        public FeatureFlagsEnabledRequest()
        {
            ConstantElement featureFlagsNamespaceConstant = Settings.GeneralSettings.Constants.GetConstant(FeatureFlagsConstants.FeatureFlagNamespaceConstantName);
            if (featureFlagsNamespaceConstant != null && !string.IsNullOrWhiteSpace(featureFlagsNamespaceConstant.Value))
            {
                Namespace = featureFlagsNamespaceConstant.Value;
            }
        }

        public FeatureFlagsEnabledRequest(string featureName)
            : this()
        {
            FeatureFlagName = featureName;
        }

        /// <summary>
        /// Replaces the configured namespace unless featureNamespace is null or blank, which keeps
        /// it.
        /// </summary>
        public FeatureFlagsEnabledRequest(string featureName, string featureNamespace, bool? defaultResult = null)
            : this(featureName)
        {
            Namespace = string.IsNullOrWhiteSpace(featureNamespace) ? Namespace : featureNamespace;
            // A null defaultResult means the marshaller adds no default-result query parameter.
            DefaultResult = defaultResult;
        }
    }
}
