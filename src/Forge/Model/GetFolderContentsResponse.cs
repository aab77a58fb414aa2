/*
 * Holds one page of folder contents, exposing folders and items as filtered views over the mixed
 * entries, plus optional parameters for the neighbouring pages.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Bcg.Net.Http;
using Autodesk.C4R.Client.Entities;
using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.Extensions;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The response from a get folder contents request
    /// </summary>
    /// <seealso cref="Autodesk.Bcg.Net.Http.RestServiceResponse"/>
    public class GetFolderContentsResponse : JsonApiResponse
    {
        public IEnumerable<FolderContents> FolderContents { get; set; }

        /// <summary>
        /// Recomputed on each access from FolderContents; it is null when FolderContents is null
        /// and empty when no entry is a folder.
        /// </summary>
        public IEnumerable<Folder> Folders => 
                FolderContents?.Where(x => x.Type == FolderContentsType.Folders).Select(x => x.Folder);

        public IEnumerable<Item> FolderItems => 
                FolderContents?.Where(x => x.Type == FolderContentsType.Items).Select(x => x.Item);

        public Maybe<PageParams> PreviousPage { get; set; }

        public Maybe<PageParams> NextPage { get; set; }
    }
}
