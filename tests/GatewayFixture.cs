/*
 * Starts the gateway web app on a loopback address and builds a client execution context against
 * it, for test classes that share one instance. InitializeAsync starts the app first, then reads
 * the URL it actually bound to, then turns that URL into the client's tenant, consumer-source and
 * endpoint properties and passes them through Start. Start follows the host's order: it creates a
 * context, runs an optional callback on its container, then calls Initialize. StartRecorder is a
 * separate listener that tests start themselves when they need to see which headers a client sent.
 */
using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client;
using Gateway;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Unity;
using Xunit;

namespace Tests
{
    /// <summary>The gateway stand-in on 127.0.0.1 with the tests' data, and a context started against it.</summary>
    public sealed class GatewayFixture : IAsyncLifetime
    {
        public WebApplication Gateway { get; private set; }
        public Uri Url { get; private set; }
        public IExecutionContext Context { get; private set; }

        public async Task InitializeAsync()
        {
            // Port 0 lets the operating system pick a free port, so the real address is only known
            // once the server has started.
            Gateway = GatewayApp.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning", Path.Combine(AppContext.BaseDirectory, "gateway.json") });
            await Gateway.StartAsync();
            // Urls is read after StartAsync, so it holds the bound address with its real port, not
            // the requested port 0.
            Url = new Uri(Gateway.Urls.First());
            // Built last because the endpoint property needs the Url that was read above.
            Context = Start(Properties(Url));
        }

        public Task DisposeAsync() => Gateway.DisposeAsync().AsTask();

        /// <summary>
        /// Path "/" roots every client request at the server itself.
        /// </summary>
        public static EndpointElement Endpoint(Uri url) => new EndpointElement { Scheme = url.Scheme, Host = url.Host, Port = url.Port, Path = "/" };

        public static Dictionary<string, object> Properties(Uri url) => new Dictionary<string, object>
        {
            [C4RClientApplication.ContextTenantProperty] = "tenant-1",
            [C4RClientApplication.ConsumerSourceProperty] = "tests",
            [C4RClientApplication.EndpointProperty] = Endpoint(url)
        };

        /// <summary>What the host does: a context, then Initialize; before runs first on the container.</summary>
        public static IExecutionContext Start(IDictionary<string, object> properties, Action<IUnityContainer> before = null)
        {
            var context = new DefaultExecutionContext();
            // Runs before Initialize, so anything the callback registers or replaces is already in
            // the container when Initialize reads it.
            before?.Invoke(context.Container);
            new C4RClientApplication().Initialize(context, properties);
            return context;
        }

        /// <summary>A listener that records the headers of each request and answers an enabled flag.</summary>
        public static async Task<(WebApplication App, Uri Url, List<Dictionary<string, string>> Requests)> StartRecorder()
        {
            var requests = new List<Dictionary<string, string>>();
            var app = WebApplication.Create(new[] { "--urls", "http://127.0.0.1:0", "--Logging:LogLevel:Default=Warning" });
            app.MapGet("featureflags/{name}", (HttpRequest request) =>
            {
                // Keys ignore case, so lookups work however the client spelled a header; a header
                // sent with several values becomes one comma-joined string.
                requests.Add(request.Headers.ToDictionary(h => h.Key, h => h.Value.ToString(), StringComparer.OrdinalIgnoreCase));
                // Every flag name gets the same enabled answer, so tests check only the recorded
                // headers.
                return Results.Json(new { isEnabled = true });
            });
            await app.StartAsync();
            // The returned list is the one the handler appends to, so the caller sees each request
            // once it has been handled.
            return (app, new Uri(app.Urls.First()), requests);
        }
    }

    public class TokenCredentials : IWebServiceCredentials
    {
        public TokenCredential GetFixedCredentials() => new TokenCredential("token-1");
    }

    /// <summary>
    /// Tests marked with the "gateway" collection share one GatewayFixture, which is started before
    /// the first of them runs and disposed after the last.
    /// </summary>
    [CollectionDefinition("gateway")]
    public class GatewayCollection : ICollectionFixture<GatewayFixture>
    {
    }
}
