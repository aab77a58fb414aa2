/*
 * Pins down the helpers that paging, model parsing, headers and logging depend on, each test
 * checking both the normal result and the input that must be rejected. Paging tests cover how a
 * first page and later pages become query parameters and how a next page is read back from a
 * document's links. The other tests check model GUID parsing with or without a prefix, the local
 * request headers written and read back, log item setters and the facets they include, and the
 * small array and list helpers.
 */
using Autodesk.Bcg.Diagnostics.Logging;
using Autodesk.C4R.Client;
using Autodesk.C4R.Client.CollectionsWorkaround;
using Autodesk.C4R.Client.Diagnostics;
using Autodesk.C4R.Client.Entities;
using Autodesk.C4R.Client.Forge.Model.Marshal;
using Autodesk.JsonApi.Model;
using Xunit;

namespace Tests
{
    /// <summary>The rules that the jobs rest on, and the helpers that callers use directly.</summary>
    public class RulesTests
    {
        [Fact]
        public void PageParams_SendSizeForTheFirstPageAndCursorAfter()
        {
            // A size of zero and an empty cursor are both rejected, so every page sent carries
            // either a positive size or a non-empty cursor.
            Assert.Throws<ArgumentOutOfRangeException>(() => PageParams.CreateFirstPage(0));
            Assert.Throws<ArgumentException>(() => PageParams.CreateNonFirstPage(""));

            var first = PageParams.CreateFirstPage(5).ToQueryParameters();
            // The key is the percent-encoded form of page[size], and each page adds exactly one
            // value.
            Assert.Equal(("page%5Bsize%5D", "5"), (first.Key, first.Value.Single()));
            var next = PageParams.CreateNonFirstPage("c1").ToQueryParameters();
            Assert.Equal(("page%5Bcursor%5D", "c1"), (next.Key, next.Value.Single()));
        }

        /// <summary>
        /// When both are present the cursor wins and the size is dropped (c2, null). A size alone
        /// gives an empty cursor with that size ("", 3). A non-numeric size, a link with no page
        /// parameters, or a null href gives no page at all.
        /// </summary>
        [Theory]
        [InlineData("http://h/x?page%5Bcursor%5D=c2&page%5Bsize%5D=3", "c2", null)]
        [InlineData("http://h/x?page%5Bsize%5D=3", "", 3)]
        [InlineData("http://h/x?page%5Bsize%5D=many", null, null)]
        [InlineData("http://h/x?other=1", null, null)]
        [InlineData(null, null, null)]
        public void PageParams_FromDocumentLinks_TakesTheCursorBeforeTheSize(string href, string cursor, int? size)
        {
            var links = new Dictionary<string, Link> { ["next"] = new Link { Href = href == null ? null : new Uri(href) } };
            var page = PageParams.FromDocumentLinks(links, "next");
            // A page exists exactly when the case expects a non-null cursor, so the empty cursor
            // in the size-only case still counts as a page.
            Assert.Equal(cursor != null, page.HasValue);
            if (page.HasValue)
            {
                Assert.Equal((cursor, size), (page.Value.Cursor, page.Value.Size));
            }
            // A relation name missing from the links gives no page rather than throwing.
            Assert.False(PageParams.FromDocumentLinks(links, "prev").HasValue);
        }

        /// <summary>
        /// The GUID prefix is matched in any case. The prefix alone, or only whitespace, parses to
        /// the empty GUID, while text that starts with the prefix but has no valid GUID after it
        /// throws FormatException.
        /// </summary>
        [Theory]
        [InlineData("GUIDaaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee", "aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee")]
        [InlineData("guidaaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee", "aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee")]
        [InlineData("aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee", "aaaaaaaa-bbbb-cccc-dddd-eeeeeeeeeeee")]
        [InlineData("GUID", "00000000-0000-0000-0000-000000000000")]
        [InlineData(" ", "00000000-0000-0000-0000-000000000000")]
        public void ModelGuid_ParsesWithOrWithoutThePrefix(string text, string expected)
        {
            Assert.Equal(Guid.Parse(expected), C4RModelItemResponseMarshaller.ParseC4RGuid(text));
            Assert.Throws<FormatException>(() => C4RModelItemResponseMarshaller.ParseC4RGuid("GUID-not-a-guid"));
        }

        [Fact]
        public void Headers_AddAndReadTheLocalHeaders()
        {
            var headers = new HttpRequestMessage().Headers;
            // A header that was never added reads back as null instead of throwing.
            Assert.Equal((null, null, null, null), (headers.GetEpisodeId(), headers.GetModelId(), headers.GetModelVersion(), headers.GetUserName()));

            var episode = Guid.NewGuid();
            var model = Guid.NewGuid();
            headers.AddEpisodeId(episode);
            headers.AddModelId(model);
            headers.AddModelVersion(12);
            headers.AddUserName("Ada");
            // Each value comes back with its type: two GUIDs, the version as a number and the user
            // name as text.
            Assert.Equal((episode, model, 12, "Ada"), (headers.GetEpisodeId(), headers.GetModelId(), headers.GetModelVersion(), headers.GetUserName()));
        }

        [Fact]
        public void Headers_MalformedGuidThrows()
        {
            var headers = new HttpRequestMessage().Headers;
            // Adding the raw string skips the typed setter, so the check happens only on read,
            // when the GUID is parsed.
            headers.Add(C4RHeaderNames.XAdsLocalEpisodeId, "not-a-guid");
            Assert.Throws<FormatException>(() => headers.GetEpisodeId());
        }

        [Fact]
        public void LogItem_SettersStoreUnderTheFacetKeyAndIncludeTheFacet()
        {
            var item = new LogItem();
            // The counts go in as ints but are stored as longs, which is why the expected values
            // below are 10L, 1L and so on; a boxed int 10 would not equal them.
            item.SetModelSize(10);
            item.SetModelGuid("model");
            item.SetCorrelationId("correlation");
            item.SetProjectGuid("project");
            item.SetNumberOfElements(1);
            item.SetNumberOfCollaborators(2);
            item.SetDelta(3);
            item.SetTimeDuration(4);

            // Each of the two facets is listed once, however many of its setters ran; sorting
            // makes the check independent of order.
            Assert.Equal(new[] { SkyBaseFacet.FacetName, SkyClientFacet.FacetName }, item.IncludedFacets.OrderBy(f => f));
            Assert.Equal(new object[] { 10L, "model", "correlation", "project" },
                new[] { SkyBaseFacet.ModelSize, SkyBaseFacet.ModelGuid, SkyBaseFacet.CorrelationId, SkyBaseFacet.ProjectGuid }.Select(k => item.Properties[k]));
            Assert.Equal(new object[] { 1L, 2L, 3L, 4L },
                new[] { SkyClientFacet.NumberOfElements, SkyClientFacet.NumberOfCollaborators, SkyClientFacet.Delta, SkyClientFacet.TimeDuration }.Select(k => item.Properties[k]));
            // These eight setters are enough to fill every field that either facet requires.
            Assert.All(SkyBaseFacet.RequiredFields.Union(SkyClientFacet.RequiredFields), key => Assert.Contains(key, item.Properties.Keys));
        }

        [Fact]
        public void Collections_ConcatTruncateAddFirstAndNullTests()
        {
            Assert.Equal(new[] { 1, 2, 3 }, ArrayExtensions.Concat(new[] { 1, 2 }, new[] { 3 }));
            // A null second array throws instead of being treated as empty.
            Assert.Throws<ArgumentNullException>(() => ArrayExtensions.Concat(new[] { 1 }, null));
            Assert.Equal(new[] { 1, 2 }, new[] { 1, 2, 3 }.Truncate(2));
            // Truncating to a length longer than the array throws rather than returning the whole
            // array.
            Assert.Throws<ArgumentException>(() => new[] { 1 }.Truncate(2));

            var list = new List<int> { 2, 3 };
            list.AddFirst(1);
            Assert.Equal(new[] { 1, 2, 3 }, list);

            Assert.True(((object)null).IsNull());
            Assert.True("x".IsNotNull());
        }
    }
}
