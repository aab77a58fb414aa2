using System.Collections.Generic;

namespace Autodesk.C4R.Client.Management.Model
{
    public class ExternalService
    {
        /// <summary>
        ///  external service id eg forge id
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// external service type eg Forge, Data Mesh etc
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Free-form data; its shape depends on the service named by Name.
        /// </summary>
        public Dictionary<string, object> Data { get; set; }
    }
}
