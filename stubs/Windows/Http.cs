// Stand-in for Windows.Web.Http, handing on to System.Net.Http.
using System;
using System.Text;
using System.Threading.Tasks;
using Windows.Storage.Streams;
using UnicodeEncoding = Windows.Storage.Streams.UnicodeEncoding;
using Net = System.Net.Http;

namespace Windows.Web.Http
{
    public interface IHttpContent : IDisposable
    {
        Task<string> ReadAsStringAsync();
    }

    /// <summary>
    /// The content types below each carry the System.Net.Http content they stand for.
    /// </summary>
    public abstract class HttpContentBase : IHttpContent
    {
        internal Net.HttpContent Content { get; set; }

        public Task<string> ReadAsStringAsync()
        {
            return Content.ReadAsStringAsync();
        }

        public void Dispose()
        {
            Content.Dispose();
        }
    }

    public sealed class HttpStringContent : HttpContentBase
    {
        public HttpStringContent(string content, UnicodeEncoding encoding, string mediaType)
        {
            Content = new Net.StringContent(content, UnicodeEncoding.Utf8 == encoding ? Encoding.UTF8
                : UnicodeEncoding.Utf16LE == encoding ? Encoding.Unicode : Encoding.BigEndianUnicode, mediaType);
        }
    }

    public sealed class HttpStreamContent : HttpContentBase
    {
        public HttpStreamContent(IInputStream content)
        {
            // This stub accepts only a FileRandomAccessStream and throws InvalidCastException for
            // any other input stream, unlike the public class, which takes any IInputStream.
            Content = new Net.StreamContent(((FileRandomAccessStream)content).Stream);
        }
    }

    public sealed class HttpMultipartFormDataContent : HttpContentBase
    {
        public HttpMultipartFormDataContent()
        {
            Content = new Net.MultipartFormDataContent();
        }

        public void Add(IHttpContent content, string name, string fileName)
        {
            ((Net.MultipartFormDataContent)Content).Add(((HttpContentBase)content).Content, name, fileName);
        }
    }

    internal sealed class HttpResponseContent : HttpContentBase
    {
        internal HttpResponseContent(Net.HttpContent content)
        {
            Content = content;
        }
    }

    public sealed class HttpMethod
    {
        internal Net.HttpMethod Method { get; private set; }

        public static HttpMethod Post { get; } = new HttpMethod { Method = Net.HttpMethod.Post };
    }

    public sealed class HttpRequestMessage : IDisposable
    {
        public Uri RequestUri { get; set; }
        public IHttpContent Content { get; set; }
        public HttpMethod Method { get; set; }

        public void Dispose()
        {
            Content?.Dispose();
        }
    }

    /// <summary>
    /// This stub exposes only Content; the public class also gives StatusCode, IsSuccessStatusCode,
    /// Headers and EnsureSuccessStatusCode.
    /// </summary>
    public sealed class HttpResponseMessage : IDisposable
    {
        private readonly Net.HttpResponseMessage response;

        internal HttpResponseMessage(Net.HttpResponseMessage response)
        {
            this.response = response;
            Content = new HttpResponseContent(response.Content);
        }

        public IHttpContent Content { get; }

        public void Dispose()
        {
            response.Dispose();
        }
    }

    /// <summary>
    /// Each client holds its own connections until it is disposed.
    /// </summary>
    public sealed class HttpClient : IDisposable
    {
        private readonly Net.HttpClient client = new Net.HttpClient();

        public void Dispose()
        {
            client.Dispose();
        }

        public async Task<HttpResponseMessage> PostAsync(Uri uri, IHttpContent content)
        {
            return new HttpResponseMessage(await client.PostAsync(uri, ((HttpContentBase)content).Content).ConfigureAwait(false));
        }

        public async Task<HttpResponseMessage> SendRequestAsync(HttpRequestMessage request)
        {
            var message = new Net.HttpRequestMessage(request.Method.Method, request.RequestUri) { Content = ((HttpContentBase)request.Content)?.Content };
            return new HttpResponseMessage(await client.SendAsync(message).ConfigureAwait(false));
        }
    }
}
