// Stand-in for Unity's engine: WWW and WWWForm over real HTTP.
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Headers;
using UnityEngine.Networking;

namespace UnityEngine
{
    /// <summary>Form data sent as multipart/form-data.</summary>
    public class WWWForm
    {
        private readonly List<(string field, byte[] contents, string fileName, string mimeType)> m_Files = new List<(string, byte[], string, string)>();

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            m_Files.Add((fieldName, contents, fileName ?? "file.dat", mimeType ?? "application/octet-stream"));
        }

        internal HttpContent Content()
        {
            MultipartFormDataContent content = new MultipartFormDataContent();
            foreach (var file in m_Files)
            {
                ByteArrayContent part = new ByteArrayContent(file.contents);
                part.Headers.ContentType = MediaTypeHeaderValue.Parse(file.mimeType);
                content.Add(part, file.field, file.fileName);
            }
            return content;
        }
    }

    /// <summary>A GET that starts when made; a coroutine waits on it until it is done.</summary>
    public class WWW : CustomYieldInstruction
    {
        private readonly UnityWebRequest m_Request;

        public WWW(string url)
        {
            m_Request = UnityWebRequest.Get(url);
            m_Request.SendWebRequest();
        }

        public override bool keepWaiting
        {
            get { return !m_Request.isDone; }
        }

        public byte[] bytes
        {
            get { return m_Request.isDone ? m_Request.downloadHandler.data : new byte[0]; }
        }

        public string text
        {
            get { return m_Request.isDone ? m_Request.downloadHandler.text : string.Empty; }
        }

        /// <summary>null while running and on success; "404 Not Found" for an HTTP error.</summary>
        public string error
        {
            get
            {
                if (!m_Request.isDone)
                    return null;
                if (m_Request.isNetworkError)
                    return m_Request.error;
                return m_Request.responseCode >= 400 ? m_Request.responseCode + " " + m_Request.m_Reason : null;
            }
        }

        /// <summary>A new texture from the downloaded image each time it is read, as in Unity.</summary>
        public Texture2D texture
        {
            get
            {
                Texture2D tex = new Texture2D(2, 2);
                tex.LoadImage(bytes);
                return tex;
            }
        }
    }
}
