using System.Collections.Generic;
using Autodesk.Extensions;
using Autodesk.JsonApi.Model;
using System.Net.Http;

namespace Autodesk.C4R.Client.Entities
{
    /// <summary>
    /// Class to help request/response parsing of paging related query params
    /// </summary>
    public class PageParams
    {
        /// <summary>
        /// Page size
        /// </summary>
        public int? Size { get; private set; }

        /// <summary>
        /// Page cursor
        /// </summary>
        public string Cursor { get; private set; }

        private PageParams() { }

        /// <summary>
        /// Factory method to create an instance to request the first page
        /// </summary>
        public static PageParams CreateFirstPage(int size)
        {
            // Size must be above zero; an empty cursor marks a first-page request.
            Check.IsPositive(size, "size");

            return new PageParams { Size = size, Cursor = string.Empty };
        }

        /// <summary>
        /// Factory method to create an instance to request the non-first page
        /// </summary>
        public static PageParams CreateNonFirstPage(string cursor)
        {
            // A non-first page needs a cursor and sends no size.
            Check.IsFalse(string.IsNullOrEmpty(cursor), "cursor");

            return new PageParams { Size = null, Cursor = cursor };
        }

        /// <summary>
        /// Converts the instance to query params for paging
        /// </summary>
        public KeyValuePair<string, HashSet<string>> ToQueryParameters()
        {
            // Size takes precedence, so a first page only ever sends page[size], never a cursor.
            if (Size.HasValue)
            {
                // The key is pre-encoded as page%5Bsize%5D, meaning page[size], so it must not be
                // encoded a second time.
                return new KeyValuePair<string, HashSet<string>>
                    ("page%5Bsize%5D", new HashSet<string> { Size.Value.ToString() });
            }

            if (!string.IsNullOrEmpty(Cursor))
            {
                return new KeyValuePair<string, HashSet<string>>
                    ("page%5Bcursor%5D", new HashSet<string> { Cursor });
            }

            // Unreachable through the factories; it guards against a default or empty state.
            Check.IsTrue(false, "Invalid PageParams");
            return new KeyValuePair<string, HashSet<string>>();
        }

        /// <summary>
        /// Extracts paging related info from Links.Next to form an instance for next page request
        /// </summary>
        public static Maybe<PageParams> FromDocumentLinks(IDictionary<string, Link> links, string linkKey)
        {
            if (!links.ContainsKey(linkKey))
            {
                // Returns null; this relies on Maybe treating null as having no value.
                return null;
            }

            var link = links[linkKey].Href;

            var qs = link != null ? link.ParseQueryString() : null;
            if (qs == null)
            {
                return null;
            }

            // The cursor is checked first, so a link that carries both yields a non-first page.
            var cursor = qs.Get("page[cursor]");
            if (!string.IsNullOrEmpty(cursor))
            {
                return CreateNonFirstPage(cursor);
            }

            var size = qs.Get("page[size]");
            int sizeAsNum;
            // A size that is not numeric, or not positive, yields no page; a zero or negative size
            // makes CreateFirstPage's check fail.
            if (!string.IsNullOrEmpty(size) && int.TryParse(size, out sizeAsNum))
            {
                return CreateFirstPage(sizeAsNum);
            }

            return null;
        }
    }
}
