// Stand-in for the host framework's REST client (Autodesk.Bcg.Net.Http), which can't be had here.
// It makes the real HTTP calls that the clients of src/ describe through their marshallers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;
using Autodesk.Bcg.Configuration;

namespace Autodesk.Bcg.Net.Http
{
    public class RestServiceRequest
    {
    }

    public class RestServiceResponse
    {
    }

    /// <summary>The request on its way out, as the BeforeRequest handlers see it.</summary>
    public class WebServiceRequest
    {
        public WebServiceRequest(IRequestMetadata metadata)
        {
            Metadata = metadata;
        }

        public IRequestMetadata Metadata { get; }
    }

    public class BeforeRequestEventArgs : EventArgs
    {
        public BeforeRequestEventArgs(WebServiceRequest request)
        {
            Request = request;
        }

        public WebServiceRequest Request { get; }
    }

    public abstract class RestServiceRequestMarshaller<T> where T : RestServiceRequest
    {
        public MediaTypeFormatterCollection Formatters { get; } = new MediaTypeFormatterCollection();

        /// <summary>Gives fresh request metadata, which the overrides fill.</summary>
        public virtual Task<IRequestMetadata> MarshalAsync(T input)
        {
            return Task.FromResult<IRequestMetadata>(new RequestMetadata());
        }
    }

    public abstract class RestServiceResponseMarshaller<T> where T : RestServiceResponse
    {
        public MediaTypeFormatterCollection Formatters { get; } = new MediaTypeFormatterCollection();

        protected abstract Task MarshalAsync(T output, HttpResponseMessage input);

        /// <summary>Throws AutodeskClientException carrying the status and the response.</summary>
        protected virtual Task SerializeErrorResponseAsync(HttpResponseMessage input, T response)
        {
            throw new AutodeskClientException(input.StatusCode, response);
        }

        internal async Task<T> UnmarshalAsync(HttpResponseMessage input)
        {
            var output = Activator.CreateInstance<T>();
            if (input.IsSuccessStatusCode)
            {
                await MarshalAsync(output, input).ConfigureAwait(false);
            }
            else
            {
                await SerializeErrorResponseAsync(input, output).ConfigureAwait(false);
            }
            return output;
        }
    }

    public class UriStringBuilder
    {
        private readonly UriBuilder builder;

        public UriStringBuilder(string scheme, string host, int port, string path)
        {
            builder = new UriBuilder(scheme, host, port, path);
        }

        public Uri ToUri()
        {
            return builder.Uri;
        }
    }

    public static class HttpHeadersExtensions
    {
        /// <summary>The first value of the header, if present.</summary>
        public static bool TryGetValue(this HttpHeaders headers, string name, out string value)
        {
            value = headers.TryGetValues(name, out var values) ? values.FirstOrDefault() : null;
            return value != null;
        }

        /// <summary>The first value of the header as a number, if present and numeric.</summary>
        public static bool TryGetValue(this HttpHeaders headers, string name, out int value)
        {
            value = 0;
            return headers.TryGetValue(name, out string text) && int.TryParse(text, out value);
        }
    }

    /// <summary>A client of one REST service, which sends requests through marshallers.</summary>
    public abstract class RestServiceClient : IWebServiceClient, IDisposable
    {
        private readonly HttpClient httpClient = new HttpClient();

        protected RestServiceClient(IExecutionContext context, IWebServiceClientConfig config, IWebServiceCredentials credentials)
        {
            Configuration = config;
            Credentials = credentials;
        }

        public IWebServiceClientConfig Configuration { get; }

        public IWebServiceCredentials Credentials { get; }

        public IWebServiceRequestSigner DefaultSigner { get; set; }

        public event EventHandler<BeforeRequestEventArgs> BeforeRequest;

        protected virtual void Initialize()
        {
        }

        protected abstract Uri GetDefaultEndpoint();

        protected async Task<TResponse> InvokeAsync<TRequest, TResponse>(TRequest request,
            RestServiceRequestMarshaller<TRequest> requestMarshaller,
            RestServiceResponseMarshaller<TResponse> responseMarshaller,
            CancellationToken cancellationToken)
            where TRequest : RestServiceRequest
            where TResponse : RestServiceResponse
        {
            var metadata = await requestMarshaller.MarshalAsync(request).ConfigureAwait(false);
            BeforeRequest?.Invoke(this, new BeforeRequestEventArgs(new WebServiceRequest(metadata)));

            using (var message = new HttpRequestMessage(metadata.Method, BuildUri(metadata)) { Content = metadata.Content })
            {
                foreach (var header in metadata.Headers.Concat(metadata.Data))
                {
                    message.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                DefaultSigner?.Sign(message, metadata.ContextIdentity);

                using (var response = await httpClient.SendAsync(message, cancellationToken).ConfigureAwait(false))
                {
                    return await responseMarshaller.UnmarshalAsync(response).ConfigureAwait(false);
                }
            }
        }

        /// <summary>
        /// The endpoint, the path components joined as given, and one query pair per parameter
        /// value, the values escaped.
        /// </summary>
        private Uri BuildUri(IRequestMetadata metadata)
        {
            var query = string.Join("&", metadata.Parameters.SelectMany(parameter =>
                parameter.Value.Select(value => parameter.Key + "=" + Uri.EscapeDataString(value ?? string.Empty))));
            var uri = GetDefaultEndpoint().AbsoluteUri.TrimEnd('/') + "/" + string.Join("/", metadata.PathComponents);
            return new Uri(query.Length == 0 ? uri : uri + "?" + query);
        }

        public void Dispose()
        {
            httpClient.Dispose();
        }
    }
}
