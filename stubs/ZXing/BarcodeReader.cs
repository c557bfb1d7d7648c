// Stand-in for ZXing.Net's Unity flavour: BarcodeReader and the IBarcodeReader with Decode(Color32[], width, height), on ZXing's own decoder.
using UnityEngine;

namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric, IBarcodeReader
    {
        /// <summary>
        /// Decodes Unity pixels (rows bottom-up) through ZXing's decoder; the luminance is taken
        /// as (r + 2g + b) / 4, rows turned top-down as ZXing reads them.
        /// </summary>
        public Result Decode(Color32[] rawColor32, int width, int height)
        {
            byte[] luminances = new byte[width * height];
            for (int y = 0; y < height; y++)
            {
                for (int x = 0; x < width; x++)
                {
                    Color32 c = rawColor32[(height - 1 - y) * width + x];
                    luminances[y * width + x] = (byte)((c.r + c.g + c.g + c.b) >> 2);
                }
            }
            return Decode(new RGBLuminanceSource(luminances, width, height, RGBLuminanceSource.BitmapFormat.Gray8));
        }
    }

    public interface IBarcodeReader
    {
        Result Decode(Color32[] rawColor32, int width, int height);
    }
}
