/*
 * Builds a C4RModelItem from a generic item and its version resource, reading model metadata from
 * the version's extension data, and parses GUID strings that may carry a GUID prefix.
 */
using System;
using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.Extensions;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json.Linq;

namespace Autodesk.C4R.Client.Forge.Model.Marshal
{
    /// <summary>
    /// Helper to create a C4RModel from a response object.
    /// </summary>
    internal static class C4RModelItemResponseMarshaller
    {
        internal static C4RModelItem Marshall(Item item, ApiResource version)
        {
            C4RModelItem result = null;

            // An item of any other extension type yields null, so callers must handle a null
            // result.
            if (item.ExtensionType == C4RModelItem.C4RModelExtensionType)
            {
                result = new C4RModelItem(item);

                var extensionData = version.Attributes["extension"]["data"];

                result.MimeType = extensionData["mimeType"]?.ToString();
                result.ModelGuid = ParseC4RGuid(extensionData["modelGuid"]?.ToString());
                result.ProjectGuid = ParseC4RGuid(extensionData["projectGuid"]?.ToString());
                // Missing keys fall back to defaults: 0 for the model version, false for composite
                // design, and null for the strings and the original item urn.
                result.ModelVersion = extensionData["modelVersion"]?.Value<int>() ?? 0;

                result.IsCompositeDesign = extensionData["isCompositeDesign"]?.Value<bool>() ?? false;
                result.CompositeParentFile = extensionData["compositeParentFile"]?.ToString();

                var originalItemUrn = extensionData["originalItemUrn"]?.ToString();
                result.OriginalItemUrn = string.IsNullOrWhiteSpace(originalItemUrn) ? null : Urn.FromString(originalItemUrn);
            }

            return result;
        }

        internal static Guid ParseC4RGuid(string guidAsString)
        {
            // The prefix is matched case-insensitively and its four characters are removed, so
            // "guid" followed by a GUID value becomes just that value before parsing.
            string guid = !string.IsNullOrWhiteSpace(guidAsString) && guidAsString.StartsWith("GUID", StringComparison.OrdinalIgnoreCase)
                              ? guidAsString.Remove(0, 4)
                              : guidAsString;

            // Null, empty or whitespace text returns Guid.Empty; other text that is not a valid
            // GUID makes the Guid constructor throw.
            return !string.IsNullOrWhiteSpace(guid) ? new Guid(guid) : Guid.Empty;
        }
    }
}
