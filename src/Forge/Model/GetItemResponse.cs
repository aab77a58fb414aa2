using Autodesk.C4R.Client.Forge.Model.Generic;

namespace Autodesk.C4R.Client.Forge.Model
{
    /// <summary>
    /// The response from a GetItem request
    /// </summary>
    public class GetItemResponse : JsonApiResponse
    {
        /// <summary>
        /// Shared by GetItemAsync and GetVersionItemAsync. For a version lookup it holds the item
        /// that owns that version.
        /// </summary>
        public Item Item { get; set; }
    }
}
