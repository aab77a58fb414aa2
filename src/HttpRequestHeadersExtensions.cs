using System;
using System.Net.Http.Headers;
using Autodesk.Bcg.Net.Http;

namespace Autodesk.C4R.Client
{
    /// <summary>
    /// Extension methods for the HTTP headers.
    /// </summary>
    public static class HttpRequestHeadersExtensions
    {
        /// <summary>
        /// Adds the episode identifier HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <param name="value">The episode identifier as a Guid.</param>
        public static void AddEpisodeId(this HttpRequestHeaders headers, Guid value)
        {
            // Headers.Add throws if the name is invalid; because Add appends, repeated calls put
            // several values on one header.
            headers.Add(C4RHeaderNames.XAdsLocalEpisodeId, value.ToString());
        }

        /// <summary>
        /// Adds the model identifier HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <param name="value">The model identifier as a Guid.</param>
        public static void AddModelId(this HttpRequestHeaders headers, Guid value)
        {
            headers.Add(C4RHeaderNames.XAdsLocalModelId, value.ToString());
        }

        /// <summary>
        /// Adds the model version HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <param name="value">The latest major version of Model.</param>
        public static void AddModelVersion(this HttpRequestHeaders headers, int value)
        {
            headers.Add(C4RHeaderNames.XAdsLocalModelVersion, value.ToString());
        }

        /// <summary>
        /// Adds the userName identifier HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <param name="value">The full name of the user.</param>
        public static void AddUserName(this HttpRequestHeaders headers, string value)
        {
            // A null or empty value is passed straight to Headers.Add.
            headers.Add(C4RHeaderNames.XAdsLocalUserName, value);
        }

        /// <summary>
        /// Gets the episode identifier HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <returns>The episode identifier as a Guid.</returns>
        public static Guid? GetEpisodeId(this HttpRequestHeaders headers)
        {
            string value;
            if (!headers.TryGetValue(C4RHeaderNames.XAdsLocalEpisodeId, out value))
            {
                return null;
            }
            // Throws FormatException if a header value is present but not a GUID; only a missing
            // header returns null.
            return new Guid(value);
        }

        /// <summary>
        /// Gets the model identifier HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <returns>The model identifier as a Guid.</returns>
        public static Guid? GetModelId(this HttpRequestHeaders headers)
        {
            string value;
            if (!headers.TryGetValue(C4RHeaderNames.XAdsLocalModelId, out value))
            {
                return null;
            }
            return new Guid(value);
        }

        /// <summary>
        /// Gets the model version HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <returns>The latest Major version of the Model.</returns>
        public static int? GetModelVersion(this HttpRequestHeaders headers)
        {
            int value;
            // The TryGetValue overload comes from the imported extensions; an absent header
            // returns null rather than zero.
            if (!headers.TryGetValue(C4RHeaderNames.XAdsLocalModelVersion, out value))
            {
                return null;
            }
            return value;
        }

        /// <summary>
        /// Gets the userName identifier HTTP header.
        /// </summary>
        /// <param name="headers">The HTTP request headers.</param>
        /// <returns>The full name of the user.</returns>
        public static string GetUserName(this HttpRequestHeaders headers)
        {
            string value;
            if (!headers.TryGetValue(C4RHeaderNames.XAdsLocalUserName, out value))
            {
                // Missing header gives null, so callers cannot tell that apart from a header that
                // was never sent.
                return null;
            }
            return value;
        }
    }
}
