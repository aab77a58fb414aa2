/*
 * Field-name keys for the skybase diagnostics facet, and the subset that must be present.
 */
using System.Collections.Generic;

namespace Autodesk.C4R.Client.Diagnostics
{
    public static class SkyBaseFacet
    {
        public const string FacetName = "skybase";
        public const string ModelSize = "skybase_model_size_bytes";
        public const string ModelGuid = "skybase_model_guid";
        public const string CorrelationId = "skybase_correlation_id";
        public const string ProjectGuid = "skybase_project_guid";

        /// <summary>
        /// Model size, model GUID and project GUID are required; the correlation ID is not.
        /// </summary>
        private static readonly string[] _requiredFields;

        /// <summary>
        /// The static constructor runs before the first access, so RequiredFields is never null.
        /// </summary>
        static SkyBaseFacet()
        {
            _requiredFields = new[] { ModelSize, ModelGuid, ProjectGuid };
        }

        public static IEnumerable<string> RequiredFields => _requiredFields;
    }
}
