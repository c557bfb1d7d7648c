// Stand-in for Unity's engine: UnityEngine.Networking (UnityWebRequest and its download handlers) over real HTTP.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    /// <summary>
    /// Runs on HttpClient in the background; the response headers, the data and the end of the
    /// request reach the download handler on the main thread, once a frame, as in Unity.
    /// </summary>
    public class UnityWebRequest : IDisposable
    {
        private static readonly HttpClient s_Client = new HttpClient { Timeout = Timeout.InfiniteTimeSpan };
        private static readonly List<UnityWebRequest> s_Running = new List<UnityWebRequest>();

        private readonly string m_Url;
        private readonly string m_Method;
        private readonly Dictionary<string, string> m_RequestHeaders = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly ConcurrentQueue<byte[]> m_Received = new ConcurrentQueue<byte[]>();
        private Dictionary<string, string> m_ResponseHeaders;
        private WWWForm m_Form;
        private UnityWebRequestAsyncOperation m_Operation;
        private CancellationTokenSource m_Cancel;
        // written by the background task, read on the main thread
        private volatile Dictionary<string, string> m_ArrivedHeaders;
        private volatile bool m_Finished;
        private volatile bool m_Aborted;
        private volatile string m_Failure;
        private int m_Code;
        internal string m_Reason;

        public int timeout;
        public DownloadHandler downloadHandler;

        private UnityWebRequest(string url, string method)
        {
            m_Url = url;
            m_Method = method;
        }

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest(uri, "GET") { downloadHandler = new DownloadHandlerBuffer() };
        }

        public static UnityWebRequest Head(string uri)
        {
            return new UnityWebRequest(uri, "HEAD");
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            return new UnityWebRequest(uri, "POST") { downloadHandler = new DownloadHandlerBuffer(), m_Form = formData };
        }

        public long responseCode { get; private set; }
        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        public bool isDone
        {
            get { return m_Operation != null && m_Operation.isDone; }
        }

        public void SetRequestHeader(string name, string value)
        {
            m_RequestHeaders[name] = value;
        }

        public string GetResponseHeader(string name)
        {
            return m_ResponseHeaders != null && m_ResponseHeaders.TryGetValue(name, out string value) ? value : null;
        }

        /// <summary>timeout seconds (0: none) count from here to the end of the data.</summary>
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // A second call here starts the request again with new state, unlike Unity, which
            // throws InvalidOperationException when a request has already been sent.
            m_Operation = new UnityWebRequestAsyncOperation();
            m_Cancel = new CancellationTokenSource();
            if (timeout > 0)
                m_Cancel.CancelAfter(timeout * 1000);
            s_Running.Add(this);
            CancellationToken token = m_Cancel.Token;
            bool readBody = downloadHandler != null;
            Task.Run(() => Run(token, readBody));
            return m_Operation;
        }

        private async Task Run(CancellationToken token, bool readBody)
        {
            try
            {
                HttpRequestMessage message = new HttpRequestMessage(new HttpMethod(m_Method), m_Url);
                if (m_Form != null)
                    message.Content = m_Form.Content();
                foreach (KeyValuePair<string, string> header in m_RequestHeaders)
                {
                    if (!message.Headers.TryAddWithoutValidation(header.Key, header.Value) && message.Content != null)
                        message.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                }
                using (HttpResponseMessage response = await s_Client.SendAsync(message, HttpCompletionOption.ResponseHeadersRead, token))
                {
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (var header in response.Headers)
                        headers[header.Key] = string.Join(", ", header.Value);
                    foreach (var header in response.Content.Headers)
                        headers[header.Key] = string.Join(", ", header.Value);
                    m_Code = (int)response.StatusCode;
                    m_Reason = response.ReasonPhrase;
                    m_ArrivedHeaders = headers;
                    if (readBody)
                    {
                        Stream body = await response.Content.ReadAsStreamAsync(token);
                        byte[] buffer = new byte[64 * 1024];
                        int count;
                        while ((count = await body.ReadAsync(buffer, 0, buffer.Length, token)) > 0)
                            m_Received.Enqueue(buffer.AsSpan(0, count).ToArray());
                    }
                }
            }
            catch (OperationCanceledException)
            {
                m_Failure = m_Aborted ? "Request aborted" : "Request timeout";
            }
            catch (HttpRequestException e)
            {
                m_Failure = e.HttpRequestError == HttpRequestError.NameResolutionError ? "Cannot resolve destination host" : "Cannot connect to destination host";
            }
            catch (Exception)
            {
                m_Failure = "Unknown Error";
            }
            m_Finished = true;
        }

        /// <summary>Called by the frame loop: hands what arrived to the running requests' handlers.</summary>
        internal static void Pump()
        {
            foreach (UnityWebRequest request in s_Running.ToArray())
                request.Deliver();
        }

        private void Deliver()
        {
            bool finished = m_Finished;
            if (m_ResponseHeaders == null && m_ArrivedHeaders != null)
            {
                m_ResponseHeaders = m_ArrivedHeaders;
                responseCode = m_Code;
                if (downloadHandler != null && ulong.TryParse(GetResponseHeader("Content-Length"), out ulong length))
                    downloadHandler.OnContentLength(length);
            }
            // After an abort, any data still queued is dropped, so the handler sees nothing past
            // the chunk it refused.
            while (m_ResponseHeaders != null && !m_Aborted && m_Received.TryDequeue(out byte[] data))
            {
                if (!downloadHandler.OnData(data))
                    Abort();
            }
            if (!finished)
                return;
            s_Running.Remove(this);
            if (m_Failure != null || m_Aborted)
            {
                isNetworkError = true;
                error = m_Failure ?? "Request aborted";
            }
            else
            {
                isHttpError = responseCode >= 400;
                if (isHttpError)
                    error = "HTTP/1.1 " + responseCode + " " + m_Reason;
                if (downloadHandler != null)
                    downloadHandler.OnComplete();
            }
            m_Operation.isDone = true;
        }

        private void Abort()
        {
            m_Aborted = true;
            if (m_Cancel != null)
                m_Cancel.Cancel();
        }

        /// <summary>Aborts a running request and disposes its download handler.</summary>
        public void Dispose()
        {
            if (s_Running.Remove(this))
                Abort();
            if (downloadHandler != null)
                downloadHandler.Dispose();
        }
    }

    public class DownloadHandler : IDisposable
    {
        public byte[] data
        {
            get { return GetData(); }
        }

        public string text
        {
            get { return GetText(); }
        }

        protected virtual byte[] GetData()
        {
            return null;
        }

        protected virtual string GetText()
        {
            byte[] bytes = GetData();
            return bytes == null ? null : Encoding.UTF8.GetString(bytes);
        }

        /// <summary>Gets the data as it arrives; false aborts the request.</summary>
        protected virtual bool ReceiveData(byte[] data, int dataLength)
        {
            return true;
        }

        protected virtual void ReceiveContentLengthHeader(ulong contentLength)
        {
        }

        protected virtual void CompleteContent()
        {
        }

        public virtual void Dispose()
        {
        }

        internal bool OnData(byte[] bytes)
        {
            return ReceiveData(bytes, bytes.Length);
        }

        internal void OnContentLength(ulong length)
        {
            ReceiveContentLengthHeader(length);
        }

        internal void OnComplete()
        {
            CompleteContent();
        }
    }

    public class DownloadHandlerBuffer : DownloadHandler
    {
        private readonly MemoryStream m_Data = new MemoryStream();

        protected override byte[] GetData()
        {
            return m_Data.ToArray();
        }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            m_Data.Write(data, 0, dataLength);
            return true;
        }
    }

    /// <summary>Writes the data into the file, which it creates or overwrites.</summary>
    public class DownloadHandlerFile : DownloadHandler
    {
        private readonly FileStream m_File;

        public DownloadHandlerFile(string path)
        {
            m_File = File.Create(path);
        }

        protected override bool ReceiveData(byte[] data, int dataLength)
        {
            m_File.Write(data, 0, dataLength);
            return true;
        }

        protected override void CompleteContent()
        {
            m_File.Dispose();
        }

        public override void Dispose()
        {
            m_File.Dispose();
        }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
    }
}
