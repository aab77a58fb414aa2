namespace Autodesk.C4R.Client.Forge.Model.Generic
{
    using Autodesk.Bcg;

    /// <summary>
    /// The base request to Hub Project.
    /// </summary>
    public class HubProjectBasedRequest : HubBasedRequest
    {
        #region Constructors

        /// <summary>
        /// Adds the project id to a hub-scoped request, for paths that need both ids.
        /// </summary>
        protected HubProjectBasedRequest()
        {
        }

        #endregion

        #region Properties

        public string ProjectId { get; set; }
        #endregion
    }
}
