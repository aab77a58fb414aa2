using System;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client.ModelRpc.Model
{
    /// <summary>A structure that encapsulates the operation's input parameters.</summary>
    public class RpcReadAllPermissionsUpdatesRequest : RestServiceRequest
    {
        /// <summary>
        /// Gets or sets the client modelGuid.
        /// </summary>
        /// <value>
        /// Client modelGuid requesting read transaction.
        /// </value>
        public Guid ClientModelGuid { get; set; }

        /// <summary>
        /// Gets or sets the latest episode guid.
        /// </summary>
        /// <value>
        /// The latest episode guid.
        /// </value>
        public Guid LatestEpisodeGuid { get; set; }

        /// <summary>
        /// Gets or sets the major version.
        /// </summary>
        /// <value>
        /// Major version of the latest episode
        /// </value>
        public int MajorVersion { get; set; }

        /// <summary>
        /// Gets or sets the minor version.
        /// </summary>
        /// <value>
        /// Minor version of the latest episode
        /// </value>
        public int MinorVersion { get; set; }

        /// <summary>
        /// Gets or sets the local trans identifier.
        /// </summary>
        /// <value>
        /// Last client transaction Id received by the client.
        /// </value>
        public int LocalTransId { get; set; }

        /// <summary>
        /// Gets or sets the full name of the user.
        /// </summary>
        /// <value>
        /// The requester's username.
        /// </value>
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether no wait on contention.
        /// </summary>
        /// <value>
        /// Specifies if the operation should wait or immediately returns when there are transaction conflicts. Default to be false. Set
        /// this value to true to prevent serviceStackOverflow.
        /// </value>
        public bool NoWaitOnContention { get; set; }

        /// <summary>
        /// Gets or sets the project identifier.
        /// </summary>
        /// <value>
        /// The project identifier.
        /// </value>
        public Guid ProjectId { get; set; }

        /// <summary>
        /// Gets or sets the model identifier.
        /// </summary>
        /// <value>
        /// The model identifier.
        /// </value>
        public Guid ModelId { get; set; }
    }

    /// <summary>A structure that encapsulates the operation's output parameters.</summary>
    public class RpcReadAllPermissionsUpdatesResponse : RestServiceResponse
    {
        /// <summary>
        /// Gets or sets the updates.
        /// </summary>
        /// <value>
        /// A list of all entries in json format for each transaction id, where each of the transaction ids are greater than or equal
        /// to the requested transactionId.
        /// </value>
        public string Updates { get; set; }

        /// <summary>
        /// Gets or sets the permissions identity unique identifier.
        /// </summary>
        /// <value>
        /// The permissions identity unique identifier.
        /// </value>
        public Guid PermissionsIdentityGuid { get; set; }

        /// <summary>
        /// Gets or sets the transaction identifier.
        /// </summary>
        /// <value>
        /// The transaction identifier.
        /// </value>
        public int TransactionId { get; set; }
    }
}
