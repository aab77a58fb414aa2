// Stand-in for the cloud gateway: the data it serves, read from a JSON file.
using Newtonsoft.Json.Linq;

namespace Gateway
{
    public class GatewayData
    {
        public string User { get; set; }
        public DateTime Time { get; set; }
        public List<HubData> Hubs { get; set; } = new();
        /// <summary>Flag states by namespace, then by flag name.</summary>
        public Dictionary<string, Dictionary<string, bool>> FeatureFlags { get; set; } = new();
        public Dictionary<string, string> ChannelConfiguration { get; set; } = new();
        public Dictionary<Guid, ModelUpdatesData> PermissionUpdates { get; set; } = new();
    }

    public class HubData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Region { get; set; }
        public List<ProjectData> Projects { get; set; } = new();
    }

    public class ProjectData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public Guid? Guid { get; set; }
        public FolderData RootFolder { get; set; }

        /// <summary>Folders and items by id, each with its folders from the top folder down.</summary>
        public Dictionary<string, (FolderData Folder, List<FolderData> Path)> Folders { get; } = new();
        public Dictionary<string, (ItemData Item, List<FolderData> Path)> Items { get; } = new();
        public Dictionary<string, ItemData> VersionOwners { get; } = new();

        public void Index(FolderData folder, List<FolderData> path)
        {
            foreach (var child in folder.Folders)
            {
                var childPath = path.Append(child).ToList();
                Folders[child.Id] = (child, childPath);
                Index(child, childPath);
            }
            foreach (var item in folder.Items)
            {
                Items[item.Id] = (item, path);
                item.Versions.ForEach(version => VersionOwners[version] = item);
            }
        }
    }

    public class FolderData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<string> Actions { get; set; } = new();
        public List<FolderData> Folders { get; set; } = new();
        public List<ItemData> Items { get; set; } = new();
    }

    public class ItemData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public List<string> Actions { get; set; } = new();
        /// <summary>Version ids, oldest first; the last is the tip.</summary>
        public List<string> Versions { get; set; } = new();
        /// <summary>The model extension data of a model item; null for a plain file.</summary>
        public JObject Model { get; set; }
    }

    public class ModelUpdatesData
    {
        public Guid PermissionsIdentityGuid { get; set; }
        /// <summary>Update entries, each with its transactionId.</summary>
        public List<JObject> Updates { get; set; } = new();
    }
}
