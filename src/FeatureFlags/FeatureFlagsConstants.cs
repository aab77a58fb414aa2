/*
 * String constants for the feature-flags service: its name, root path, a namespace setting name
 * and a default-result parameter name.
 */
using System;

namespace Autodesk.C4R.Client.FeatureFlags
{
	public static class FeatureFlagsConstants
	{
        public const String FeatureFlagsRootPath = "featureflags";
        public const String ServiceName = "FeatureFlags";
        public const String FeatureFlagNamespaceConstantName = "FeatureFlagNamespace";
        public const String FeatureFlagDefaultResultParameter = "defaultResult";
	}
}
