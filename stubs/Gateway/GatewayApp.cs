// Stand-in for the cloud gateway, which can't be had here. It serves the routes that the clients
// of src/ call, computing each answer from its data file and from the request.
using System.Collections.Concurrent;
using Autodesk.JsonApi.Model;
using Autodesk.JsonApi.Serialization;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Gateway
{
    public static class GatewayApp
    {
        private const string JsonApiType = "application/vnd.api+json";

        /// <summary>The arguments of the web host, then the data file.</summary>
        public static WebApplication Create(string[] args)
        {
            var data = JsonConvert.DeserializeObject<GatewayData>(File.ReadAllText(args[^1]));
            var projects = data.Hubs.SelectMany(h => h.Projects).ToDictionary(p => p.Id);
            foreach (var project in projects.Values)
            {
                project.Index(project.RootFolder, new List<FolderData>());
            }
            var storedProjects = new ConcurrentDictionary<string, JObject>();
            var channels = new ConcurrentDictionary<Guid, string>();

            var app = WebApplication.CreateBuilder(args[..^1]).Build();

            app.MapGet("dm/v1/hubs", () => Document(data.Hubs.Select(HubResource)));

            app.MapGet("dm/v1/hubs/{hubId}/projects", (string hubId, HttpRequest request) =>
            {
                var hub = data.Hubs.SingleOrDefault(h => h.Id == hubId);
                if (hub == null)
                {
                    return NotFound("hub", hubId);
                }
                var document = new ApiDocument { IsCollection = true };
                document.Resources = Page(request, hub.Projects, document).Select(ProjectResource).ToList();
                return Document(document);
            });

            app.MapGet("dm/v1/hubs/{hubId}/projects/{projectId}/topFolders", (string hubId, string projectId, bool projectFilesOnly) =>
            {
                var project = data.Hubs.SingleOrDefault(h => h.Id == hubId)?.Projects.SingleOrDefault(p => p.Id == projectId);
                if (project == null)
                {
                    return NotFound("project", projectId);
                }
                var folders = project.RootFolder.Folders.Where(f => !projectFilesOnly || f.Name == "Project Files");
                return Document(folders.Select(f => FolderResource(data, f)));
            });

            app.MapGet("dm/v1/projects/{projectId}/folders/{folderUrn}/contents", (string projectId, string folderUrn, HttpRequest request) =>
            {
                if (!projects.TryGetValue(projectId, out var project) || !project.Folders.TryGetValue(folderUrn, out var folder))
                {
                    return NotFound("folder", folderUrn);
                }
                var contents = folder.Folder.Folders.Select(f => FolderResource(data, f))
                    .Concat(folder.Folder.Items.Select(i => ItemResource(data, i, null))).ToList();
                var document = new ApiDocument { IsCollection = true };
                document.Resources = Page(request, contents, document);
                document.Included = folder.Folder.Items.Where(i => document.Resources.Any(r => r.Id == i.Id))
                    .Select(i => VersionResource(data, i, i.Versions.Count - 1)).ToList();
                return Document(document);
            });

            app.MapGet("dm/v1/projects/{projectId}/items/{itemId}", (string projectId, string itemId, bool includePathInProject) =>
            {
                if (!projects.TryGetValue(projectId, out var project) || !project.Items.TryGetValue(itemId, out var item))
                {
                    return NotFound("item", itemId);
                }
                return ItemDocument(data, item.Item, includePathInProject ? "/" + string.Join("/", item.Path.Select(f => f.Name)) : null);
            });

            app.MapGet("dm/v1/projects/{projectId}/versions/{versionUrn}/item", (string projectId, string versionUrn) =>
            {
                if (!projects.TryGetValue(projectId, out var project) || !project.VersionOwners.TryGetValue(versionUrn, out var item))
                {
                    return NotFound("version", versionUrn);
                }
                return ItemDocument(data, item, null);
            });

            app.MapPost("dm/v1/projects/{projectId}/commands", async (string projectId, HttpRequest request) =>
            {
                if (!projects.TryGetValue(projectId, out var project))
                {
                    return NotFound("project", projectId);
                }
                var command = JsonConvert.DeserializeObject<ApiDocument>(await new StreamReader(request.Body).ReadToEndAsync(), new DocumentJsonConverter()).Resources.Single();
                var commandData = command.Attributes["extension"]["data"];
                var required = commandData["requiredActions"].ToObject<List<string>>();
                var permissions = command.Relationships["resources"].Data.Value.Select(r =>
                {
                    var actions = project.Folders.TryGetValue(r.Id, out var folder) ? folder.Folder.Actions
                        : project.Items.TryGetValue(r.Id, out var item) ? item.Item.Actions : new List<string>();
                    return new JObject { ["type"] = r.Type, ["id"] = r.Id, ["permission"] = required.All(actions.Contains) };
                });
                var result = new ApiResource("commands") { Id = Guid.NewGuid().ToString() };
                result.Attributes["extension"] = new JObject
                {
                    ["type"] = command.Attributes["extension"]["type"],
                    ["version"] = command.Attributes["extension"]["version"],
                    ["data"] = new JObject { ["requiredActions"] = new JArray(required), ["permissions"] = new JArray(permissions) }
                };
                return Document(new ApiDocument { Resources = new[] { result } });
            });

            app.MapGet("dm/v1/projects/{projectId}/folders/{folderUrn}/relationToPlansFolder", (string projectId, string folderUrn) =>
            {
                if (!projects.TryGetValue(projectId, out var project) || !project.Folders.TryGetValue(folderUrn, out var folder))
                {
                    return NotFound("folder", folderUrn);
                }
                return Results.Json(new { folderId = folderUrn, isPlansFolderOrDescendantOf = folder.Path[0].Name == "Plans" });
            });

            app.MapGet("featureflags/{name}", (string name, bool? defaultResult, HttpRequest request) =>
            {
                var featureNamespace = request.Headers["x-ads-acm-namespace"].ToString();
                var isEnabled = data.FeatureFlags.TryGetValue(featureNamespace, out var flags) && flags.TryGetValue(name, out var state)
                    ? state
                    : defaultResult ?? false;
                return Results.Json(new { isEnabled });
            });

            app.MapPost("modelrpc/readallpermissionsupdates/{projectId:guid}/{modelId:guid}", async (Guid projectId, Guid modelId, bool noWaitOnContention, HttpRequest request) =>
            {
                if (!data.PermissionUpdates.TryGetValue(modelId, out var model))
                {
                    return Results.NotFound();
                }
                var body = await ReadJson(request);
                var localTransId = body.GetValue("localTransId", StringComparison.OrdinalIgnoreCase).Value<int>();
                var updates = model.Updates.Where(u => u.Value<int>("transactionId") >= localTransId);
                return Results.Json(new
                {
                    updates = new JArray(updates).ToString(Formatting.None),
                    permissionsIdentityGuid = model.PermissionsIdentityGuid,
                    transactionId = model.Updates.Max(u => u.Value<int>("transactionId"))
                });
            });

            app.MapPost("management/projects", async (HttpRequest request) =>
            {
                var project = await ReadJson(request);
                var id = (string)project.GetValue("id", StringComparison.OrdinalIgnoreCase);
                return storedProjects.TryAdd(id, project)
                    ? Results.Text(project.ToString(Formatting.None), "application/json")
                    : Results.Conflict();
            });

            app.MapGet("channel/v1/configuration", () => Results.Json(new { settings = data.ChannelConfiguration }));
            app.MapGet("channel/v1/{projectId:guid}/{modelId:guid}", (Guid modelId, bool skipChannelCreation) => Channel(channels, modelId, skipChannelCreation));
            app.MapGet("channel/v1/{modelId:guid}", (Guid modelId, bool skipChannelCreation) => Channel(channels, modelId, skipChannelCreation));

            app.MapPost("analytics", async (HttpRequest request) =>
            {
                var analyticsEvent = await ReadJson(request);
                var eventId = Guid.NewGuid().ToString();
                Console.WriteLine($"analytics {eventId}: {analyticsEvent.ToString(Formatting.None)}");
                return Results.Json(new { eventId });
            });

            return app;
        }

        private static async Task<JObject> ReadJson(HttpRequest request)
        {
            return JObject.Parse(await new StreamReader(request.Body).ReadToEndAsync());
        }

        private static IResult Channel(ConcurrentDictionary<Guid, string> channels, Guid modelId, bool skipChannelCreation)
        {
            if (skipChannelCreation && !channels.ContainsKey(modelId))
            {
                return Results.NotFound();
            }
            return Results.Json(new { channelId = channels.GetOrAdd(modelId, _ => Guid.NewGuid().ToString()) });
        }

        /// <summary>
        /// With page[size] the first page and a next link; with page[cursor] the page it names,
        /// with prev and, while more remain, next links. Without either, everything.
        /// </summary>
        private static List<T> Page<T>(HttpRequest request, List<T> all, ApiDocument document)
        {
            int offset = 0, size;
            var cursor = request.Query["page[cursor]"].ToString().Split('_');
            if (cursor.Length == 2)
            {
                offset = int.Parse(cursor[0]);
                size = int.Parse(cursor[1]);
            }
            else if (!int.TryParse(request.Query["page[size]"], out size))
            {
                return all;
            }
            var self = $"{request.Scheme}://{request.Host}{request.PathBase}{request.Path}?";
            document.Links = new Dictionary<string, Link>();
            if (offset > 0)
            {
                document.Links["prev"] = new Link { Href = new Uri(self + (offset > size ? $"page%5Bcursor%5D={offset - size}_{size}" : $"page%5Bsize%5D={size}")) };
            }
            if (offset + size < all.Count)
            {
                document.Links["next"] = new Link { Href = new Uri(self + $"page%5Bcursor%5D={offset + size}_{size}") };
            }
            return all.Skip(offset).Take(size).ToList();
        }

        private static IResult ItemDocument(GatewayData data, ItemData item, string pathInProject)
        {
            return Document(new ApiDocument
            {
                Resources = new[] { ItemResource(data, item, pathInProject) },
                Included = new[] { VersionResource(data, item, item.Versions.Count - 1) }
            });
        }

        private static ApiResource HubResource(HubData hub)
        {
            return new ApiResource("hubs") { Id = hub.Id, Attributes = { ["name"] = hub.Name, ["region"] = hub.Region } };
        }

        private static ApiResource ProjectResource(ProjectData project)
        {
            var resource = new ApiResource("projects") { Id = project.Id, Attributes = { ["name"] = project.Name } };
            resource.Relationships["rootFolder"] = Relationship("folders", project.RootFolder.Id);
            if (project.Guid.HasValue)
            {
                resource.Relationships["c4rProject"] = Relationship("c4rProjects", project.Guid.ToString());
            }
            return resource;
        }

        private static ApiResource FolderResource(GatewayData data, FolderData folder)
        {
            var resource = new ApiResource("folders") { Id = folder.Id, Attributes = Stamp(data, folder.Name) };
            resource.Attributes["name"] = folder.Name;
            resource.Attributes["objectCount"] = folder.Folders.Count + folder.Items.Count;
            return resource;
        }

        private static ApiResource ItemResource(GatewayData data, ItemData item, string pathInProject)
        {
            var resource = new ApiResource("items") { Id = item.Id, Attributes = Stamp(data, item.Name) };
            resource.Attributes["extension"] = new JObject { ["type"] = item.Model == null ? "items:autodesk.core:File" : "items:autodesk.bim360:C4RModel", ["version"] = "1.0" };
            if (pathInProject != null)
            {
                resource.Attributes["pathInProject"] = pathInProject;
            }
            resource.Relationships["tip"] = Relationship("versions", item.Versions[^1]);
            return resource;
        }

        private static ApiResource VersionResource(GatewayData data, ItemData item, int index)
        {
            var resource = new ApiResource("versions") { Id = item.Versions[index], Attributes = Stamp(data, item.Name) };
            resource.Attributes["name"] = item.Name;
            resource.Attributes["versionNumber"] = index + 1;
            resource.Attributes["mimeType"] = item.Model?["mimeType"];
            resource.Attributes["extension"] = new JObject
            {
                ["type"] = item.Model == null ? "versions:autodesk.core:File" : "versions:autodesk.bim360:C4RModel",
                ["version"] = "1.0",
                ["data"] = item.Model ?? new JObject()
            };
            resource.Relationships["item"] = Relationship("items", item.Id);
            return resource;
        }

        /// <summary>The attributes every folder, item and version has.</summary>
        private static JObject Stamp(GatewayData data, string displayName)
        {
            return new JObject
            {
                ["displayName"] = displayName,
                ["createUserId"] = data.User,
                ["createTime"] = data.Time,
                ["lastModifiedUserId"] = data.User,
                ["lastModifiedTime"] = data.Time
            };
        }

        private static ApiRelationship Relationship(string type, string id)
        {
            return new ApiRelationship { Data = new List<ApiResourceIdentifier> { new ApiResourceIdentifier { Type = type, Id = id } } };
        }

        private static IResult Document(IEnumerable<ApiResource> resources)
        {
            return Document(new ApiDocument { Resources = resources.ToList(), IsCollection = true });
        }

        private static IResult Document(ApiDocument document, int statusCode = 200)
        {
            return Results.Text(JsonConvert.SerializeObject(document, new DocumentJsonConverter()), JsonApiType, statusCode: statusCode);
        }

        private static IResult NotFound(string kind, string id)
        {
            var error = new JObject { ["status"] = "404", ["title"] = $"No {kind} {id}" };
            return Document(new ApiDocument { Errors = new JArray(error) }, 404);
        }
    }
}
