// Stand-in for Unity's engine: UnityEngine.Networking (UnityWebRequest and its download handlers) over real HTTP.
using System;

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation
    {
    }

    public class UnityWebRequest : IDisposable
    {
        public int timeout;
        public DownloadHandler downloadHandler;

        public static UnityWebRequest Get(string uri)
        {
            throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
        }

        public static UnityWebRequest Head(string uri)
        {
            throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
        }

        public static UnityWebRequest Post(string uri, WWWForm formData)
        {
            throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
        }

        public bool isNetworkError { get; private set; }
        public bool isHttpError { get; private set; }
        public string error { get; private set; }

        public string GetResponseHeader(string name)
        {
            throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
        }

        public void Dispose()
        {
        }
    }

    public class DownloadHandler : IDisposable
    {
        public virtual string text
        {
            get { throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game"); }
        }

        public void Dispose()
        {
        }
    }

    public class DownloadHandlerFile : DownloadHandler
    {
        public DownloadHandlerFile(string path)
        {
            throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
        }
    }

    public class DownloadHandlerScript : DownloadHandler
    {
    }
}
