// Stand-in for ZXing.Net's Unity flavour: BarcodeReader and the IBarcodeReader with Decode(Color32[], width, height), on ZXing's own decoder.
using System;
using UnityEngine;

namespace ZXing
{
    public class BarcodeReader : BarcodeReaderGeneric, IBarcodeReader
    {
        public Result Decode(Color32[] rawColor32, int width, int height)
        {
            throw new NotImplementedException("QRcodeScan decodes codes from the camera stand-in; ScrollViewEx adds, removes and scrolls its items");
        }
    }

    public interface IBarcodeReader
    {
        Result Decode(Color32[] rawColor32, int width, int height);
    }
}
