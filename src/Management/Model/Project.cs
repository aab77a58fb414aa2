using System;
using System.Collections.Generic;

namespace Autodesk.C4R.Client.Management.Model
{
    public class Project
    {
        public Project()
        {
        }

        /// <summary>
        /// Project id eg project guid
        /// </summary>
        public Guid Id { get; set; }
        /// <summary>
        /// Serialized as part of the add-project body along with the other properties.
        /// </summary>
        public ProjectVersion Version { get; set; }

        /// <summary>
        /// Name eg. proj 1
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// May be null; the serializer's settings decide whether it is sent as null.
        /// </summary>
        public IEnumerable<ExternalService> ExternalServices { get; set; }
    }
}
