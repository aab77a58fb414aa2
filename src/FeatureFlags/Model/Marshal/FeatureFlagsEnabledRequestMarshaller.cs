/*
 * Builds a GET to the feature-flag root path followed by the trimmed flag name. A namespace header
 * is sent only when the namespace is not blank, and a default-result query parameter only when
 * DefaultResult has a value.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;
using Autodesk.C4R.Client.CollectionsWorkaround;

namespace Autodesk.C4R.Client.FeatureFlags.Model.Marshal
{
    internal class FeatureFlagsEnabledRequestMarshaller : RestServiceRequestMarshaller<FeatureFlagsEnabledRequest>
    {
        public override async Task<IRequestMetadata> MarshalAsync(FeatureFlagsEnabledRequest input)
        {
            var requestMetadata = await base.MarshalAsync(input).ConfigureAwait(false);
            requestMetadata.Method = HttpMethod.Get;
            requestMetadata.PathComponents.Add(FeatureFlagsConstants.FeatureFlagsRootPath);
            if (!string.IsNullOrWhiteSpace(input.Namespace))
            {
                requestMetadata.Headers["x-ads-acm-namespace"] = input.Namespace;
            }
            // Trim needs a non-null FeatureFlagName; surrounding spaces are dropped from the path
            // segment.
            requestMetadata.PathComponents.Add(input.FeatureFlagName.Trim());
            if (input.DefaultResult.HasValue)
            {
                // The value is sent as True or False, from bool.ToString.
                requestMetadata.Parameters.Add(FeatureFlagsConstants.FeatureFlagDefaultResultParameter, new HashSet<string>(new[] { input.DefaultResult.Value.ToString() }));
            }
            return requestMetadata;
        }
    }
}
