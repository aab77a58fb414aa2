using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.Bcg.Net.Http;
using System;

namespace Autodesk.C4R.Client
{
    /// <summary>
    /// Base class for the Web Service clients.
    /// A concrete client implementation defines constructor with a config section name to pass in,
    /// that allows easier configuration of specific endpoints to interact with.
    /// Constructor injection allows the BCG Application Execution context instance used to register this class with,
    /// to be passed. At the same time, credentials need not be pre-configured to default, but can be configured before
    /// the client class is registered in the BCG Application context.
    /// </summary>
    internal abstract class RestServiceClientBase : RestServiceClient
    {
        internal readonly EndpointElement Endpoint;
        private readonly string ContextTenant;
        private readonly string ConsumerSource;
        /// <summary>
        /// Initializes RestServiceClientBase's constuctor params.
        /// </summary>
        /// <param name="context">BCG Application Execution context.</param>
        /// <param name="config">Client app's config.</param>
        /// <param name="credentials">Client app credentials.</param>
        /// <param name="signer">Client app signer.</param>
        /// <param name="contextTenant">Context tenant.</param>
        /// <param name="consumerSource">Source of incoming request.</param>
        public RestServiceClientBase(IExecutionContext context,
            IWebServiceClientConfig config,
            IWebServiceCredentials credentials,
            IWebServiceRequestSigner signer,
            string contextTenant,
            string consumerSource,
            EndpointElement endpoint)
            : base(context, config, credentials)
        {
            // Endpoint has to be set before Initialize, because an override may call
            // GetDefaultEndpoint, which reads it.
            this.Endpoint = endpoint;
            // Tenant, consumer source and signer are not yet assigned here, so overrides must not
            // read them.
            this.Initialize();
            this.ContextTenant = contextTenant;
            this.ConsumerSource = consumerSource;
            this.DefaultSigner = signer;
            // The handler is attached once per instance; since instances are container singletons,
            // every request from them gets these headers.
            this.BeforeRequest += this.RestServiceClientBase_BeforeRequest;
        }

        /// <summary>
        /// Handles the BeforeRequest event by setting all the metadata.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event argument.</param>
        private void RestServiceClientBase_BeforeRequest(object sender, BeforeRequestEventArgs e)
        {
            // Extract the oauth accessToken from the context (will be a TokenCredential object) through the getFixedCredentials method
            // Pass the accessToken as the ContextIdentity of the request metadata 
            e.Request.Metadata.ContextIdentity = this.Credentials.GetFixedCredentials().Token;
            // Data.Add throws if a key already exists on the request metadata.
            e.Request.Metadata.Data.Add("x-ads-ctx-tenant", this.ContextTenant);
            e.Request.Metadata.Data.Add("x-ads-consumer-src", this.ConsumerSource);
            // The session key is process-wide, so every client and region shares it until
            // StartNewSession is called.
            e.Request.Metadata.Data.Add("x-ads-ctx-session", SessionManager.SessionKey);
            // A new correlation id is generated per request, not per client.
            e.Request.Metadata.Data.Add("x-ads-correlation-id", Guid.NewGuid().ToString());
        }

        /// <summary>
        /// Method to initialize any public/private members (post construction) in implementing class.
        /// Called from the constructor. Initialize Method allows initialization of any members needed, 
        /// like optional APIs or handlers etc.
        /// </summary>
        protected override void Initialize()
        {
        }

        /// <summary>
        /// Method override to provide the default, fall back endpoint (in case none is provided in the config).
        /// Concrete implementations should provide their own default endpoint URLs (if required).
        /// </summary>
        /// <returns>A default endpoint URI.</returns>
        protected override Uri GetDefaultEndpoint()
        {
            return new UriStringBuilder(this.Endpoint.Scheme,
                this.Endpoint.Host,
                this.Endpoint.Port,
                this.Endpoint.Path).ToUri();
        }
    }
}
