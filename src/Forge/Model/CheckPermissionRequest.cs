/*
 * Builds the JSON:API body for a permission-check command: one resource of the commands entity
 * type whose extension attribute names the check-permission command, version 1.0 and the required
 * actions, with the resources to check carried as a collection relationship. The project id stored
 * beside it is read by the request marshaller to form the URL path, while the document becomes the
 * posted body.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.C4R.Client.CollectionsWorkaround;
using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.Extensions;
using Autodesk.JsonApi.Model;
using Newtonsoft.Json.Linq;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The request used to fetch the permissions for an action and resource
    /// </summary>
    public class CheckPermissionRequest : CommandRequest
    {
        /// <summary>
        /// This constructor leaves ProjectId and Document unset, so the caller has to assign both
        /// before the request is marshalled.
        /// </summary>
        public CheckPermissionRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CheckPermissionRequest" /> class.
        /// </summary>
        /// <param name="projectId">The project id.</param>
        /// <param name="actions">The actions to check permissions for.</param>
        /// <param name="resources">The resources to check permissions for.</param>
        public CheckPermissionRequest(string projectId, IEnumerable<string> actions, IEnumerable<ApiResourceIdentifier> resources)
        {
            ProjectId = projectId;
            // The resources sequence is copied into a list by ToList when the body is built here.
            Document = CreateRequestBody(actions, resources);
        }

        private static ApiDocument CreateRequestBody(IEnumerable<string> actions, IEnumerable<ApiResourceIdentifier> resources)
        {
            // The single command resource goes through AsEnumerable to fit the sequence-typed
            // Resources, and IsCollection is false on the document but true on the resources
            // relationship, so the primary data is one resource while the related resources form a
            // list.
            return new ApiDocument
            {
                Resources = new ApiResource(ForgeDmEntityTypes.Commands)
                {
                    Attributes = {
                        ["extension"] = new JObject
                        {
                            new JProperty("type", ForgeDmTypes.CommandsCheckPermission),
                            new JProperty("version", "1.0"),
                            new JProperty("data", new JObject
                            {
                                new JProperty("requiredActions", actions)
                            })
                        }
                    },
                    Relationships = new Dictionary<string, ApiRelationship>
                    {
                        {
                            "resources", new ApiRelationship
                            {
                                Data = resources.ToList(),
                                IsCollection = true
                            }
                        }
                    }
                }.AsEnumerable(),
                IsCollection = false
            };
        }
    }
}
