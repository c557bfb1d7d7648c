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
        // The picture that the host handed (EngineHost.SetCameraPicture), rows bottom-up.
        internal static Color32[] s_Pixels;
        internal static int s_Width;
        internal static int s_Height;

        /// <summary>
        /// A real camera picks the resolution it supports nearest to the requested one; the stand-in
        /// device supports only the size of the host's picture.
        /// </summary>
        public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight)
        {
        }

        /// <summary>The one stand-in camera device.</summary>
        public static WebCamDevice[] devices
        {
            get { return new[] { new WebCamDevice { name = "Camera" } }; }
        }

        /// <summary>The picture's size once playing; 16 by 16 before, or while there is none, as Unity gives before the first frame.</summary>
        public override int width
        {
            get { return isPlaying && s_Pixels != null ? s_Width : 16; }
        }

        public override int height
        {
            get { return isPlaying && s_Pixels != null ? s_Height : 16; }
        }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        /// <summary>The picture's pixels, rows bottom-up as in every Unity texture; black while there is none.</summary>
        public Color32[] GetPixels32()
        {
            return s_Pixels != null ? (Color32[])s_Pixels.Clone() : new Color32[width * height];
        }
    }
}
