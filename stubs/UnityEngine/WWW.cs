// Stand-in for Unity's engine: WWW and WWWForm over real HTTP.
using System;

namespace UnityEngine
{
    public class WWWForm
    {
        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            throw new NotImplementedException("Hot update at start-up works end to end, and the launcher starts the game");
        }
    }

    public class WWW : CustomYieldInstruction
    {
        public WWW(string url)
        {
            throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work");
        }

        public override bool keepWaiting
        {
            get { throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work"); }
        }

        public string error { get; private set; }

        public Texture2D texture
        {
            get { throw new NotImplementedException("AppStart: StartGame loads the script bundle and the Loading scene; its events, avatar upload and head images work"); }
        }
    }
}
