// Stand-in for Unity's engine: the host's part of the stand-in camera device.
namespace UnityEngine
{
    public static partial class EngineHost
    {
        /// <summary>
        /// Hands the camera device the picture it shows from now on: width * height pixels, rows
        /// bottom-up as Unity's GetPixels32 gives them (the first row is the bottom of the picture).
        /// Null takes the picture away.
        /// </summary>
        public static void SetCameraPicture(Color32[] pixels, int width, int height)
        {
            WebCamTexture.s_Pixels = pixels;
            WebCamTexture.s_Width = width;
            WebCamTexture.s_Height = height;
        }
    }
}
