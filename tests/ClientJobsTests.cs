/*
 * Runs each client job against the gateway that GatewayFixture supplies to the "gateway"
 * collection, takes clients from a context, and checks what comes back. Most tests share the
 * fixture's context and URL. Tests that need to see outgoing headers or reach a second region
 * start a recorder server with StartRecorder, then build their own context from Properties and
 * Start, optionally with a container callback. Many expectations, such as page links, object
 * counts and permission results, follow from how the gateway's routes compute answers from its
 * data file. One test changes a process-wide setting and restores it in a finally block.
 */
using System.Net;
using Autodesk.Bcg;
using Autodesk.Bcg.Configuration;
using Autodesk.Bcg.Net;
using Autodesk.C4R.Client;
using Autodesk.C4R.Client.Analytics.Model;
using Autodesk.C4R.Client.Channel.Model;
using Autodesk.C4R.Client.Entities;
using Autodesk.C4R.Client.FeatureFlags;
using Autodesk.C4R.Client.FeatureFlags.Model;
using Autodesk.C4R.Client.Forge;
using Autodesk.C4R.Client.Forge.Model;
using Autodesk.C4R.Client.Forge.Model.Generic;
using Autodesk.C4R.Client.Management.Model;
using Autodesk.C4R.Client.ModelRpc.Model;
using Autodesk.Extensions;
using Autodesk.JsonApi.Model;
using Unity;
using Xunit;
using ManagementProject = Autodesk.C4R.Client.Management.Model.Project;

namespace Tests
{
    /// <summary>One test a job of shared/JOBS.md, through the library as the host joins it.</summary>
    [Collection("gateway")]
    public class ClientJobsTests
    {
        /// <summary>
        /// Two tests assert this id: as the key of the gateway's permission updates and as
        /// ModelGuid of the model item in urn:f:files. Both pass only if the data file uses this id
        /// in both places.
        /// </summary>
        private static readonly Guid ModelGuid = Guid.Parse("aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee");
        /// <summary>
        /// xUnit injects this for the "gateway" collection. Tests that need other properties or
        /// registrations build a fresh context instead of changing this one.
        /// </summary>
        private readonly GatewayFixture fixture;

        public ClientJobsTests(GatewayFixture fixture)
        {
            this.fixture = fixture;
        }

        /// <summary>
        /// Resolved again on every use. Repeated use is only harmless because the context hands
        /// back a single instance, as the first test asserts.
        /// </summary>
        private IForgeClient Forge => fixture.Context.GetForgeClient();

        [Fact]
        public async Task Initialize_RegistersOneSingletonPerClientAndTheRegionalClients()
        {
            // A second server that records the headers of each request it gets. Its URL is given
            // only to the "emea" region, so any request it records came from a regional client.
            var (app, url, requests) = await GatewayFixture.StartRecorder();
            // Disposing the app stops the recorder even when an assertion fails.
            await using (app)
            {
                var properties = GatewayFixture.Properties(fixture.Url);
                // Maps the region name "emea" to the recorder, while the default clients keep the
                // fixture's URL.
                properties[C4RClientApplication.MultiRegionEndpointsProperty] = new Dictionary<string, EndpointElement> { ["emea"] = GatewayFixture.Endpoint(url) };
                var context = GatewayFixture.Start(properties);

                Assert.Same(context.GetAnalyticsClient(), context.GetAnalyticsClient());
                Assert.Same(context.GetFeatureFlagsClient(), context.GetFeatureFlagsClient());
                Assert.Same(context.GetModelRpcClient(), context.GetModelRpcClient());
                Assert.Same(context.GetManagementClient(), context.GetManagementClient());
                Assert.Same(context.GetChannelClient(), context.GetChannelClient());
                Assert.Same(context.GetForgeClient(), context.GetForgeClient());
                Assert.Same(context.GetFeatureFlagsClient("emea"), context.GetFeatureFlagsClient("emea"));
                // The regional client is its own instance, separate from the default one, yet
                // repeated calls for the same region share it.
                Assert.NotSame(context.GetFeatureFlagsClient(), context.GetFeatureFlagsClient("emea"));

                await context.GetFeatureFlagsClient("emea").IsEnabledAsync(new FeatureFlagsEnabledRequest("on", "tests"));
                // Exactly one recorded request shows that the emea client sent its call to the
                // recorder's endpoint. The default clients resolved above send nothing there.
                Assert.Single(requests);
            }
        }

        [Fact]
        public void Initialize_KeepsTheClientCredentialsAndSignerRegisteredFirst()
        {
            // A client taken from a separate context, so the assertion below can tell it apart
            // from any client the new context would make itself.
            var own = GatewayFixture.Start(GatewayFixture.Properties(fixture.Url)).GetForgeClient();
            var credentials = new TokenCredentials();
            var signer = new OAuthRequestSigner();
            // The callback registers instances in the container before Start returns. The
            // assertions require that initialization keeps these registrations and does not
            // replace them with its own.
            var context = GatewayFixture.Start(GatewayFixture.Properties(fixture.Url), container => container
                .RegisterInstance(own)
                .RegisterInstance<IWebServiceCredentials>(C4RConstants.GatewayCredentials, credentials)
                .RegisterInstance<IWebServiceRequestSigner>(C4RConstants.GatewaySigner, signer));

            Assert.Same(own, context.GetForgeClient());
            Assert.Same(credentials, context.Container.Resolve<IWebServiceCredentials>(C4RConstants.GatewayCredentials));
            Assert.Same(signer, context.Container.Resolve<IWebServiceRequestSigner>(C4RConstants.GatewaySigner));
        }

        [Theory]
        [InlineData(C4RClientApplication.ContextTenantProperty, 42)]
        [InlineData(C4RClientApplication.ConsumerSourceProperty, null)]
        [InlineData("endpoint", "http://127.0.0.1/")]
        public void Initialize_RefusesAMissingOrWronglyTypedProperty(string key, object value)
        {
            // Each case swaps one of the properties that Properties fills for null or a value of
            // another type, here 42 for the tenant or a string for the endpoint. Either way the
            // expected result is ArgumentNullException.
            var properties = GatewayFixture.Properties(fixture.Url);
            properties[key] = value;
            Assert.Throws<ArgumentNullException>(() => GatewayFixture.Start(properties));

            // The same dictionary is reused, so the second half runs with the key gone. That case
            // must give KeyNotFoundException instead.
            properties.Remove(key);
            Assert.Throws<KeyNotFoundException>(() => GatewayFixture.Start(properties));
        }

        [Fact]
        public void GetClient_RefusesAnEmptyRegionAndFailsInTheContainerForAnUnregisteredOne()
        {
            // A null or empty region fails before resolution, while a region that was never
            // configured reaches the Unity container and fails there.
            Assert.Throws<ArgumentNullException>(() => fixture.Context.GetAnalyticsClient(null));
            Assert.Throws<ArgumentNullException>(() => fixture.Context.GetChannelClient(""));
            Assert.Throws<ResolutionFailedException>(() => fixture.Context.GetForgeClient("mars"));
        }

        [Fact]
        public async Task IsEnabled_ReadsTheFlagOfTheNamespaceFromTheRequestOrTheSetting()
        {
            // The gateway looks up flags by the x-ads-acm-namespace header, then by name. When
            // either is missing it answers defaultResult, or false if none was sent.
            var client = fixture.Context.GetFeatureFlagsClient();
            Assert.True((await client.IsEnabledAsync(new FeatureFlagsEnabledRequest("on", "tests"))).IsEnabled);
            // "off" exists and is off, so the default of true is ignored. "unknown" has no entry,
            // so the default of true comes back.
            Assert.False((await client.IsEnabledAsync(new FeatureFlagsEnabledRequest("off", "tests", true))).IsEnabled);
            Assert.True((await client.IsEnabledAsync(new FeatureFlagsEnabledRequest("unknown", "tests", true))).IsEnabled);
            // With no namespace from the request or the setting, the expected false matches the
            // gateway's fallback when no default is sent.
            Assert.False((await client.IsEnabledAsync(new FeatureFlagsEnabledRequest(" on "))).IsEnabled);

            // This is a process-wide constant. The finally block sets it back to null so that
            // later tests again run without a namespace.
            Settings.GeneralSettings.Constants.SetConstant(FeatureFlagsConstants.FeatureFlagNamespaceConstantName, "tests");
            try
            {
                // The same name with spaces now passes, so the earlier false came from the missing
                // namespace.
                Assert.True((await client.IsEnabledAsync(new FeatureFlagsEnabledRequest(" on "))).IsEnabled);
                // A null namespace in the request lets the setting supply it. The default of false
                // is not needed because the flag exists.
                Assert.True((await client.IsEnabledAsync(new FeatureFlagsEnabledRequest("on", null, false))).IsEnabled);
            }
            finally
            {
                Settings.GeneralSettings.Constants.SetConstant(FeatureFlagsConstants.FeatureFlagNamespaceConstantName, null);
            }
        }

        [Fact]
        public async Task LogAnalytics_AnswersTheIdOfTheLoggedEvent()
        {
            // The gateway answers a freshly made GUID for each event, so only the form of EventId
            // can be checked.
            var request = new LogAnalyticsRequest { EventName = "opened", Properties = new Dictionary<string, object> { ["size"] = 3 } };
            var response = await fixture.Context.GetAnalyticsClient().LogAnalytics(request);
            Assert.True(Guid.TryParse(response.EventId, out _));
        }

        [Fact]
        public async Task ReadAllPermissionsUpdates_GivesTheUpdatesFromTheTransactionAsked()
        {
            // The gateway's route looks the model up only by ModelId, so any ProjectId will do.
            var request = new RpcReadAllPermissionsUpdatesRequest { ProjectId = Guid.NewGuid(), ModelId = ModelGuid, LocalTransId = 5, NoWaitOnContention = true };
            var response = await fixture.Context.GetModelRpcClient().ReadAllPermissionsUpdatesAsync(request);
            // The gateway keeps updates whose transactionId is at least localTransId, here 5. So
            // "view" must sit in an update of transaction 5 or later, and "edit" only in earlier
            // ones.
            Assert.Contains("\"view\"", response.Updates);
            Assert.DoesNotContain("\"edit\"", response.Updates);
            Assert.Equal(Guid.Parse("99999999-8888-7777-6666-555555555555"), response.PermissionsIdentityGuid);
            // TransactionId is the highest transactionId over all the model's updates, not just
            // the returned ones, so 7 is expected whatever LocalTransId is.
            Assert.Equal(7, response.TransactionId);
        }

        [Fact]
        public async Task AddProject_AnswersTheProjectAsStoredAndRefusesItTwice()
        {
            var client = fixture.Context.GetManagementClient();
            // A fresh Guid keeps the first add from clashing with an id stored earlier, since the
            // gateway keeps added projects by id for as long as it runs.
            var project = new ManagementProject { Id = Guid.NewGuid(), Name = "Delta", Version = ProjectVersion.V11, ExternalServices = new[] { new ExternalService { Id = "b.p1", Name = "Forge" } } };

            var added = (await client.AddProjectAsync(new AddProjectRequest(project))).Project;
            // The gateway echoes the stored JSON, so this checks that the client reads back what
            // it wrote, including the nested external service.
            Assert.Equal((project.Id, "Delta", ProjectVersion.V11), (added.Id, added.Name, added.Version));
            Assert.Equal("b.p1", added.ExternalServices.Single().Id);

            // The second add reuses the id, and TryAdd fails, so the gateway answers 409. The
            // client raises that as AutodeskClientException carrying the status.
            var error = await Assert.ThrowsAsync<AutodeskClientException>(() => client.AddProjectAsync(new AddProjectRequest(project), CancellationToken.None));
            Assert.Equal(HttpStatusCode.Conflict, error.StatusCode);
        }

#pragma warning disable CS0618 // the older channel call is one of the jobs
        [Fact]
        public async Task GetChannel_MakesTheChannelOnceAndSkipsCreationWhenAsked()
        {
            var client = fixture.Context.GetChannelClient();
            var modelId = Guid.NewGuid();
            // SkipChannelCreation for a model with no channel yet must give 404. This has to run
            // before any call creates a channel for the model.
            var error = await Assert.ThrowsAsync<AutodeskClientException>(() => client.GetChannelAsync(new GetChannelRequest { ModelId = modelId, SkipChannelCreation = true }, default));
            Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);

            // This call creates the channel. The gateway keys channels by model id only, so the
            // older call without a project id then finds the same channel even while skipping
            // creation.
            var created = await client.GetChannelV2Async(new GetChannelRequestV2(Guid.NewGuid(), modelId) { VersionUrn = "urn:v:model?version=2" }, default);
            var older = await client.GetChannelAsync(new GetChannelRequest { ModelId = modelId, SkipChannelCreation = true }, default);
            Assert.False(string.IsNullOrEmpty(created.ChannelId));
            Assert.Equal(created.ChannelId, older.ChannelId);
        }
#pragma warning restore CS0618

        [Fact]
        public async Task GetChannelConfiguration_GivesTheSettings()
        {
            var response = await fixture.Context.GetChannelClient().GetChannelConfigurationAsync(new GetChannelConfigurationRequest(), default);
            // The configuration settings are passed through unchanged from the gateway's data
            // file.
            Assert.Equal("30", response.Settings["heartbeat"]);
        }

        [Fact]
        public async Task GetHubs_GivesIdNameAndRegion()
        {
            var hub = (await Forge.GetHubsAsync(new GetHubsRequest())).Hubs.First();
            Assert.Equal(("b.hub-1", "Test Hub", "US"), (hub.Id, hub.Name, hub.Region));
        }

        [Fact]
        public async Task GetProjects_PagesThroughTheLinksOfTheReply()
        {
            // With page[size]=1 the gateway returns offset 0 with only a next link, cursor 1_1, so
            // there is no previous page.
            var first = await Forge.GetProjectsAsync(new GetProjectsRequest { HubId = "b.hub-1", PageParams = PageParams.CreateFirstPage(1) });
            var alpha = Assert.Single(first.Projects);
            Assert.Equal(("Alpha", "urn:f:root"), (alpha.Name, alpha.RootFolderUrn.ToString()));
            // Alpha's c4rProject relationship carries its Guid, which matches the project Guid
            // asserted for the model item further on.
            Assert.Equal(Guid.Parse("11111111-2222-3333-4444-555555555555"), alpha.Guid);
            Assert.False(first.PreviousPage.HasValue);

            var second = await Forge.GetProjectsAsync(new GetProjectsRequest { HubId = "b.hub-1", PageParams = first.NextPage.Value });
            // The second project has no Guid, so the gateway sends no c4rProject relationship,
            // which the client reads as Guid.Empty. At offset 1 with size 1, offset is not above
            // size, so the previous link is page[size]=1, giving Size 1.
            Assert.Equal(Guid.Empty, Assert.Single(second.Projects).Guid);
            Assert.Equal(1, second.PreviousPage.Value.Size);

            var third = await Forge.GetProjectsAsync(new GetProjectsRequest { HubId = "b.hub-1", PageParams = second.NextPage.Value });
            Assert.Equal("Gamma", Assert.Single(third.Projects).Name);
            // At offset 2 with size 1, the previous link is cursor 1_1, which carries no separate
            // size, hence null. Since 2 + 1 is not below the count, there is no next link, so the
            // hub must hold exactly three projects.
            Assert.Null(third.PreviousPage.Value.Size);
            Assert.False(third.NextPage.HasValue);
        }

        [Fact]
        public async Task GetTopFolders_NarrowsToTheProjectFiles()
        {
            var request = new GetTopFoldersRequest { HubId = "b.hub-1", ProjectId = "b.p1" };
            // Top folders come in data order. The flag narrows them to the one named "Project
            // Files".
            Assert.Equal(new[] { "Plans", "Project Files" }, (await Forge.GetTopFoldersAsync(request)).Folders.Select(f => f.Name));

            request.ProjectFilesOnly = true;
            var files = Assert.Single((await Forge.GetTopFoldersAsync(request)).Folders);
            // ObjectCount is the folder's subfolders plus its items. Here that is 3, which matches
            // the one folder and two items listed in the next test.
            Assert.Equal(("urn:f:files", 3), (files.Id, files.ObjectCount));
        }

        [Fact]
        public async Task GetFolderContents_SplitsFoldersAndItemsAndPages()
        {
            var request = new GetFolderContentsRequest { ProjectId = "b.p1", FolderUrn = Urn.FromString("urn:f:files") };
            // The gateway lists subfolders before items and includes the tip version of each
            // listed item. That is why Models is the only folder, the model item comes first and
            // notes comes last.
            var response = await Forge.GetFolderContentsAsync(request);
            Assert.Equal("Models", Assert.Single(response.Folders).Name);
            // The item is typed as a model because its data carries model extension data. Its tip
            // is the second of two versions, so VersionNumber is index 1 + 1 = 2.
            var model = Assert.IsType<C4RModelItem>(response.FolderItems.First());
            Assert.Equal((ModelGuid, 2, "urn:v:model?version=2"), (model.ModelGuid, model.TipVersion.VersionNumber, model.TipVersionUrn.ToString()));
            var notes = Assert.IsType<Item>(response.FolderItems.Last());
            Assert.Equal("urn:v:notes?version=1", notes.TipVersion.Id.ToString());

            // With size 2 the first page holds Models and the model item. The next link's cursor,
            // 2_2, leaves only notes on the second page.
            request.PageParams = PageParams.CreateFirstPage(2);
            var page = await Forge.GetFolderContentsAsync(request);
            Assert.Equal(2, page.FolderContents.Count());
            request.PageParams = page.NextPage.Value;
            Assert.Equal("urn:i:notes", Assert.Single((await Forge.GetFolderContentsAsync(request)).FolderItems).Id);
        }

        [Fact]
        public async Task GetItem_GivesTheModelItemWithItsPathWhenAsked()
        {
            var request = new GetItemRequest { ProjectId = "b.p1", ItemId = Urn.FromString("urn:i:model"), IncludePathInProject = true };
            var model = Assert.IsType<C4RModelItem>((await Forge.GetItemAsync(request)).Item);
            // The path joins the names of the folders above the item, starting below the root
            // folder. So an item directly in Project Files gives "/Project Files".
            Assert.Equal("/Project Files", model.PathInProject);
            // These values come from the model extension data that the gateway puts on the tip
            // version.
            Assert.Equal(("application/vnd.autodesk.r360", 2, true, "Site.rvt"), (model.MimeType, model.ModelVersion, model.IsCompositeDesign, model.CompositeParentFile));
            Assert.Equal(("urn:i:original", Guid.Parse("11111111-2222-3333-4444-555555555555")), (model.OriginalItemUrn.ToString(), model.ProjectGuid));
            // The gateway gives every version its item's name.
            Assert.Equal("Tower.rvt", model.TipVersion.Name);

            request.IncludePathInProject = false;
            // Without the flag the gateway leaves out pathInProject, which the client reads as
            // null.
            Assert.Null((await Forge.GetItemAsync(request)).Item.PathInProject);
        }

        [Fact]
        public async Task GetVersionItem_GivesTheItemThatOwnsTheVersion()
        {
            var request = new GetVersionItemRequest { ProjectId = "b.p1", VersionId = Urn.FromString("urn:v:model?version=1") };
            // The gateway maps every version to its item, not only the tip, so version 1 also
            // finds the model item.
            Assert.Equal("urn:i:model", (await Forge.GetVersionItemAsync(request)).Item.Id);
        }

        [Fact]
        public async Task CheckPermission_GivesAPermissionPerResource()
        {
            var resources = new[]
            {
                new ApiResourceIdentifier { Type = ForgeDmEntityTypes.Folders, Id = "urn:f:files" },
                new ApiResourceIdentifier { Type = ForgeDmEntityTypes.Items, Id = "urn:i:model" }
            };
            // The gateway grants a resource only when its actions include every required action,
            // here both view and create.
            var request = new CheckPermissionRequest("b.p1", new[] { ForgeDmActions.View, ForgeDmActions.Create }, resources);
            var permissions = (await Forge.CheckPermissionAsync(request)).Permissions.ToList();
            Assert.True(permissions.Single(p => p.Id == "urn:f:files").Permission);
            // The type is matched as well, so the check lands on the item entry. The model item
            // lacks at least one of the two actions.
            Assert.False(permissions.Single(p => p.Id == "urn:i:model" && p.Type == ForgeDmEntityTypes.Items).Permission);
        }

        [Fact]
        public async Task GetRelationToPlansFolder_TellsWhetherTheFolderLiesUnderPlans()
        {
            // The gateway checks only whether the first folder on the path, the top folder, is
            // named "Plans". So level1 counts because it lies somewhere under Plans.
            var level = await Forge.GetRelationToPlansFolderAsync(new GetRelationToPlansFolderRequest("b.p1", Urn.FromString("urn:f:level1")));
            Assert.Equal(("urn:f:level1", true), (level.FolderId, level.IsPlansFolderOrDescendantOf));
            // The Project Files top folder is itself the first folder on its own path, and it is
            // not named Plans.
            Assert.False((await Forge.GetRelationToPlansFolderAsync(new GetRelationToPlansFolderRequest("b.p1", Urn.FromString("urn:f:files")))).IsPlansFolderOrDescendantOf);
        }

        [Fact]
        public async Task FailedCall_ThrowsWithTheReplyAndItsJsonApiDocument()
        {
            var request = new GetItemRequest { ProjectId = "b.p1", ItemId = Urn.FromString("urn:i:missing") };
            // The gateway answers 404 with a JSON:API document whose only error has status "404".
            var error = await Assert.ThrowsAsync<AutodeskClientException>(() => Forge.GetItemAsync(request));
            Assert.Equal(HttpStatusCode.NotFound, error.StatusCode);
            // The exception carries the parsed reply, so callers can read the error document even
            // though no item came back.
            var response = Assert.IsType<GetItemResponse>(error.Response);
            Assert.Equal("404", (string)response.Document.Errors.Single()["status"]);
            Assert.Null(response.Item);
        }

        [Fact]
        public async Task EveryRequest_CarriesTheIdentityAndTheToken()
        {
            var (app, url, requests) = await GatewayFixture.StartRecorder();
            await using (app)
            {
                // Credentials are registered by type here, so Start creates them. The bearer token
                // on every request must come from them.
                var context = GatewayFixture.Start(GatewayFixture.Properties(url), container => container
                    .RegisterType<IWebServiceCredentials, TokenCredentials>(C4RConstants.GatewayCredentials));
                var client = context.GetFeatureFlagsClient();
                await client.IsEnabledAsync(new FeatureFlagsEnabledRequest("on", "tests"));
                // Starting a new session between the two calls must change x-ads-ctx-session. The
                // correlation id differs per request regardless.
                SessionManager.StartNewSession();
                await client.IsEnabledAsync(new FeatureFlagsEnabledRequest("on", "tests"));

                // The tenant and consumer source come from Properties, and the namespace from the
                // request.
                Assert.All(requests, headers => Assert.Equal(
                    ("tenant-1", "tests", "Bearer token-1", "tests"),
                    (headers["x-ads-ctx-tenant"], headers["x-ads-consumer-src"], headers["Authorization"], headers["x-ads-acm-namespace"])));
                Assert.NotEqual(requests[0]["x-ads-ctx-session"], requests[1]["x-ads-ctx-session"]);
                Assert.NotEqual(requests[0]["x-ads-correlation-id"], requests[1]["x-ads-correlation-id"]);
            }
        }
    }
}
