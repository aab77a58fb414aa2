// The host's part: creates the execution context, starts the library as the host framework does,
// then lists the gateway's hubs and their projects through the Forge client.
// Usage: dotnet run --project example -- http://127.0.0.1:5080
using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.C4R.Client;
using Autodesk.C4R.Client.Forge.Model;

var gateway = new Uri(args.Length > 0 ? args[0] : "http://127.0.0.1:5080");
var context = new DefaultExecutionContext();
var properties = new Dictionary<string, object>
{
    [C4RClientApplication.ContextTenantProperty] = "example-tenant",
    [C4RClientApplication.ConsumerSourceProperty] = "example",
    [C4RClientApplication.EndpointProperty] = new EndpointElement { Scheme = gateway.Scheme, Host = gateway.Host, Port = gateway.Port, Path = gateway.AbsolutePath }
};
new C4RClientApplication().Initialize(context, properties);

var forge = context.GetForgeClient();
foreach (var hub in (await forge.GetHubsAsync(new GetHubsRequest())).Hubs)
{
    Console.WriteLine($"{hub.Name} ({hub.Region}) {hub.Id}");
    foreach (var project in (await forge.GetProjectsAsync(new GetProjectsRequest { HubId = hub.Id })).Projects)
    {
        Console.WriteLine($"  {project.Name} {project.Id} root folder {project.RootFolderUrn}");
    }
}
