/*
 * Feeds generated pictures to the camera that EngineHost provides and checks how QRcodeScan
 * reports, sizes and rotates its preview, and shuts down. Each test gets its own temporary
 * persistentDataPath, made in the constructor and deleted in Dispose, because xUnit builds a new
 * instance for every test. Scanner builds the object tree the component reads and records each
 * callback as text:ok in m_Calls.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using ZXing;
using ZXing.Common;

public class QRcodeScanTests : IDisposable
{
    private readonly string m_Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    private readonly List<string> m_Calls = new List<string>();

    public QRcodeScanTests()
    {
        EngineHost.Reset();
        Directory.CreateDirectory(m_Dir);
        EngineHost.persistentDataPath = m_Dir;
    }

    public void Dispose()
    {
        // The picture is cleared before Reset so the next test starts with none.
        EngineHost.SetCameraPicture(null, 0, 0);
        EngineHost.Reset();
        Directory.Delete(m_Dir, true);
    }

    // The scanner as a scene holds it: the root object QRcodeScan, the preview RawImage on a
    // RectTransform child, a Text.
    private QRcodeScan Scanner()
    {
        GameObject root = new GameObject("QRcodeScan");
        QRcodeScan scan = root.AddComponent<QRcodeScan>();
        GameObject preview = new GameObject("Preview", typeof(RectTransform), typeof(RawImage));
        preview.transform.SetParent(root.transform, false);
        scan.cameraTexture = preview.GetComponent<RawImage>();
        scan.txt = new GameObject("Result", typeof(RectTransform), typeof(Text)).GetComponent<Text>();
        // Each report is stored as text and flag joined by a colon, so an empty failed read is
        // :False.
        scan.AddCallback((text, ok) => m_Calls.Add(text + ":" + ok));
        return scan;
    }

    // Hands the camera a picture given top-down as ZXing writes it (BGRA), turned into Unity's bottom-up rows.
    private static void ShowPicture(byte[] bgra, int width, int height)
    {
        Color32[] pixels = new Color32[width * height];
        for (int y = 0; y < height; y++)
        {
            for (int x = 0; x < width; x++)
            {
                // i is the start of the pixel's four bytes in top-down order. The row is flipped
                // to height - 1 - y, and the B, G, R bytes are reordered into Color32 r, g, b with
                // full alpha. For a 240 by 180 picture, pixel (0, 0) lands at index 179 * 240 =
                // 42960.
                int i = (y * width + x) * 4;
                pixels[(height - 1 - y) * width + x] = new Color32(bgra[i + 2], bgra[i + 1], bgra[i], 255);
            }
        }
        EngineHost.SetCameraPicture(pixels, width, height);
    }

    [Fact]
    public void ReadsQrCodeFromCameraReportsOnceAndCloses()
    {
        const string code = "HERO-7:https://game.test/invite?id=42";
        ZXing.Rendering.PixelData qr = new BarcodeWriterPixelData
        {
            Format = BarcodeFormat.QR_CODE,
            Options = new EncodingOptions { Width = 240, Height = 180, Margin = 4 },
        }.Write(code);
        ShowPicture(qr.Pixels, qr.Width, qr.Height);
        EngineHost.SetDeviceOrientation(DeviceOrientation.Portrait);
        QRcodeScan scan = Scanner();
        RectTransform preview = scan.cameraTexture.rectTransform;

        Assert.True(EngineHost.RunUntil(() => m_Calls.Count > 0, 60));

        Assert.Equal(new[] { code + ":True" }, m_Calls);
        Assert.Equal(code, scan.txt.text);
        // In portrait the preview width is the picture height, 180, and its height is 180 / 1.778,
        // about 101.2. The preview is turned 270 degrees about z.
        Assert.True(preview.sizeDelta == new Vector2(180f, 180f / 1.778f));
        Assert.Equal(270f, preview.localEulerAngles.z, 3);
        // A hit stops the camera at once, and on the next frame the root object is gone.
        Assert.False(((WebCamTexture)scan.cameraTexture.texture).isPlaying);
        EngineHost.Frame();
        Assert.Null(GameObject.Find("/QRcodeScan"));
        Assert.True(scan.gameObject == null);
        // Forty more frames add no callback, so a code is reported once.
        for (int i = 0; i < 40; i++)
            EngineHost.Frame();
        Assert.Single(m_Calls);
    }

    [Fact]
    public void BlankPictureReportsFalseEveryHalfSecondAndGoesOn()
    {
        byte[] white = new byte[64 * 48 * 4];
        Array.Fill(white, (byte)255);
        ShowPicture(white, 64, 48);
        EngineHost.SetDeviceOrientation(DeviceOrientation.LandscapeLeft);
        QRcodeScan scan = Scanner();
        RectTransform preview = scan.cameraTexture.rectTransform;

        // The all-white picture holds no code, so failures keep coming; two of them by a time of 1
        // to 1.1 s means one every half second.
        Assert.True(EngineHost.RunUntil(() => m_Calls.Count == 2, 60));

        Assert.InRange(Time.time, 1f, 1.1f);
        Assert.Equal(new[] { ":False", ":False" }, m_Calls);
        Assert.Equal(string.Empty, scan.txt.text);
        // In landscape the width is again the picture height, 48, and the height is 48 / 0.7,
        // about 68.6, with no rotation.
        Assert.True(preview.sizeDelta == new Vector2(48f, 48f / 0.7f));
        Assert.True(preview.localEulerAngles == Vector3.zero);
        // With no code found, the camera keeps playing and the scanner object stays in the scene.
        Assert.True(((WebCamTexture)scan.cameraTexture.texture).isPlaying);
        EngineHost.Frame();
        Assert.NotNull(GameObject.Find("/QRcodeScan"));
    }
}
