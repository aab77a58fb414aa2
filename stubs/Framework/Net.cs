// Stand-in for the host framework's web service contracts (Autodesk.Bcg.Net), which can't be had here.
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;

namespace Autodesk.Bcg.Net
{
    public interface IWebServiceClient
    {
    }

    /// <summary>An access token.</summary>
    public class TokenCredential
    {
        public TokenCredential(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }

    public interface IWebServiceCredentials
    {
        TokenCredential GetFixedCredentials();
    }

    /// <summary>Credentials with no token.</summary>
    public class NullCredentials : IWebServiceCredentials
    {
        public TokenCredential GetFixedCredentials()
        {
            return new TokenCredential(null);
        }
    }

    public interface IWebServiceRequestSigner
    {
        void Sign(HttpRequestMessage request, string contextIdentity);
    }

    /// <summary>Signs a request with the token as a bearer authorization, when there is one.</summary>
    public class OAuthRequestSigner : IWebServiceRequestSigner
    {
        public void Sign(HttpRequestMessage request, string contextIdentity)
        {
            if (!string.IsNullOrEmpty(contextIdentity))
            {
                request.Headers.Authorization = new AuthenticationHeaderValue("Bearer", contextIdentity);
            }
        }
    }

    /// <summary>What a request marshaller makes of a request.</summary>
    public interface IRequestMetadata
    {
        HttpMethod Method { get; set; }
        IList<string> PathComponents { get; }
        IDictionary<string, HashSet<string>> Parameters { get; }
        IDictionary<string, string> Headers { get; }
        HttpContent Content { get; set; }
        string ContextIdentity { get; set; }
        IDictionary<string, string> Data { get; }
    }

    public class RequestMetadata : IRequestMetadata
    {
        public HttpMethod Method { get; set; } = HttpMethod.Get;
        public IList<string> PathComponents { get; } = new List<string>();
        public IDictionary<string, HashSet<string>> Parameters { get; } = new Dictionary<string, HashSet<string>>();
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();
        public HttpContent Content { get; set; }
        public string ContextIdentity { get; set; }
        public IDictionary<string, string> Data { get; } = new Dictionary<string, string>();
    }
}
