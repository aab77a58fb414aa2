using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.Management.Model
{
    /// <summary>A structure that encapsulates the operation's input parameters.</summary>
    public class AddProjectRequest : RestServiceRequest
    {
        /// <summary>
        /// The project is required: marshalling dereferences it, so a null project fails at send
        /// time rather than here.
        /// </summary>
        public AddProjectRequest(Project project)
        {
            this.Project = project;
        }
        public Project Project { get; set; }
    }
    /// <summary>A structure that encapsulates the operation's output parameters.</summary>
    public class AddProjectResponse : RestServiceResponse
    {
        public AddProjectResponse()
        {
            // Pre-created because the response marshaller populates into this instance rather than
            // replacing it.
            this.Project = new Project();
        }
        public Project Project { get; set; }
    }
}
