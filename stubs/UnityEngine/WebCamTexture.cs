// Stand-in for Unity's engine: WebCamTexture, a camera device that shows the picture the host hands it.
using System;

namespace UnityEngine
{
    public struct WebCamDevice
    {
        public string name;
    }

    public class WebCamTexture : Texture
    {
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }

        public static WebCamDevice[] devices
        {
            get { throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items"); }
        }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }

        public void Stop()
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }

        public Color32[] GetPixels32()
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }
    }
}
