/*
 * Field-name keys for the skyclient diagnostics facet, and the subset that must be present.
 */
using System.Collections.Generic;

namespace Autodesk.C4R.Client.Diagnostics
{
    public static class SkyClientFacet
    {
        public const string FacetName = "skyclient";
        public const string NumberOfElements = "skyclient_element_count";
        public const string NumberOfCollaborators = "skyclient_collaborator_count";
        public const string Delta = "skyclient_model_delta";
        public const string TimeDuration = "skyclient_time_duration";

        /// <summary>
        /// Only the element count and the collaborator count are required; the delta and the time
        /// duration are optional.
        /// </summary>
        private static readonly string[] _requiredFields;

        /// <summary>
        /// The static constructor runs before the first access, so RequiredFields is never null.
        /// </summary>
        static SkyClientFacet()
        {
            _requiredFields = new[] { NumberOfElements, NumberOfCollaborators };
        }

        public static IEnumerable<string> RequiredFields => _requiredFields;
    }
}
