/*
 * Shows a device camera feed in a RawImage and tries to decode a barcode from it with ZXing every
 * half second until one succeeds. Start opens the camera, sizes and rotates the preview by device
 * orientation, builds a reader limited to a format list, and starts the scan coroutine. Each
 * attempt reports through the callback set by AddCallback: the decoded text with true on success,
 * or an empty string with false on a miss or an exception. After a success, closeCamera stops the
 * camera and the coroutine and destroys the root object named QRcodeScan.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ZXing;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class QRcodeScan : MonoBehaviour
{
    [SerializeField]
    private Rect ScanArea;
    public Color32[] data;

    private WebCamTexture cameraTex;
    private bool isdecoding;
    public RawImage cameraTexture;
    public Text txt;
    private IBarcodeReader _reader;

    /// <summary>
    /// Holds a single listener; AddCallback replaces any earlier one. It may stay null, since every
    /// call goes through ?.Invoke.
    /// </summary>
    private UnityAction<string, bool> callback;

    internal void AddCallback(UnityAction<string, bool> i_callback)
    {
        callback = i_callback;
    }

    /// <summary>
    /// A second call finds cameraTex and mScanCoroutune already null and skips those steps. It then
    /// only searches for the root object again.
    /// </summary>
    internal void closeCamera()
    {
        if (cameraTex != null)
        {
            cameraTex.Stop();
            cameraTex = null;
        }
        if (mScanCoroutune != null)
        {
            StopCoroutine(mScanCoroutune);
            mScanCoroutune = null;
        }


        GameObject gameObj = GameObject.Find("/QRcodeScan");
        if(gameObj != null)
        {
            GameObject.Destroy(gameObj);
        }
    }

    void Start()
    {
        // The last entry in WebCamTexture.devices supplies the feed.
        WebCamDevice device = WebCamTexture.devices[WebCamTexture.devices.Length-1];
        if (WebCamTexture.devices.Length > 1)
        {
            device = WebCamTexture.devices[WebCamTexture.devices.Length - 1];
        }
        // ScanArea's width and height are cast to int, dropping any fraction, and are passed only
        // as the requested size.
        cameraTex = new WebCamTexture(device.name, (int)ScanArea.width, (int)ScanArea.height);//摄像头的显示窗口
        // Played before the preview is sized, as the size is only known once the camera plays.
        cameraTex.Play();
        // Unknown orientation is handled as portrait: the preview is turned -90 degrees and its
        // second size is the height divided by 1.778. Otherwise the preview is unrotated and the
        // height is divided by 0.7. Example: a 720-pixel-high feed gives 720 x about 405 in
        // portrait and 720 x about 1029 otherwise.
        if (Input.deviceOrientation == DeviceOrientation.Portrait || Input.deviceOrientation == DeviceOrientation.Unknown)
        {
            const float k_width = 1.778f;
            cameraTexture = cameraTexture.GetComponent<RawImage>();
            cameraTexture.rectTransform.sizeDelta = new Vector2(cameraTex.height, cameraTex.height / k_width);
            cameraTexture.rectTransform.localEulerAngles = new Vector3(0, 0, -90);
        }
        else
        {
            const float k_width = 0.7f;
            cameraTexture = cameraTexture.GetComponent<RawImage>();
            cameraTexture.rectTransform.sizeDelta = new Vector2(cameraTex.height, cameraTex.height / k_width);
            cameraTexture.rectTransform.localEulerAngles = new Vector3(0, 0, 0);
        }


        // 目前支持QR Codes, UPC-A and UPC-E, EAN-8, EAN-13, AZTEC, PDF417, ITF, DAT MATRIX, and CODABAR
        List<BarcodeFormat> filter = new List<BarcodeFormat> {
            BarcodeFormat.AZTEC, BarcodeFormat.CODABAR, BarcodeFormat.CODE_128,
            BarcodeFormat.CODE_39, BarcodeFormat.CODE_93, BarcodeFormat.DATA_MATRIX,
            BarcodeFormat.EAN_13, BarcodeFormat.EAN_8, BarcodeFormat.ITF,
            BarcodeFormat.MAXICODE, BarcodeFormat.MSI, BarcodeFormat.PDF_417,
            BarcodeFormat.QR_CODE, BarcodeFormat.RSS_14, BarcodeFormat.RSS_EXPANDED,
            BarcodeFormat.UPC_A, BarcodeFormat.UPC_E, BarcodeFormat.UPC_EAN_EXTENSION
        };
        // AutoRotate and TryHarder are off, so each attempt is a single pass over the frame as
        // delivered, accepting only the formats in the list.
        _reader = new BarcodeReader { AutoRotate = false, Options = new ZXing.Common.DecodingOptions { TryHarder = false, PossibleFormats = filter } };

        cameraTexture.texture = cameraTex;

        // The handle is kept so closeCamera can stop the loop.
        mScanCoroutune = StartCoroutine(_do_scan());
    }

    Coroutine mScanCoroutune;

    private IEnumerator _do_scan()
    {
        while (true)
        {
            // The wait comes first, so the first decode runs half a second after Start and later
            // attempts are spaced the same way.
            yield return new WaitForSeconds(0.5f);
            if (cameraTex != null && cameraTex.isPlaying)
            {
                // isdecoding keeps attempts from overlapping. It is cleared after a miss or a
                // caught exception.
                if (isdecoding == false)
                {
                    isdecoding = true;
                    // The frame's pixels go into the public data field, which the Lua wrapper
                    // exposes.
                    data = cameraTex.GetPixels32();
                    try
                    {
                        // Decodes with the camera's actual width and height, not ScanArea's.
                        Result result = _reader.Decode(data, cameraTex.width, cameraTex.height);
                        if (result != null)
                        {
                            if (txt != null)
                            {
                                txt.text = result.Text;
                            }

                            callback?.Invoke(result.Text, true);
                            // break then leaves the loop, so no further attempt or callback
                            // follows a success.
                            closeCamera();
                            break;
                        }
                        else
                        {
                            // A miss is reported on every attempt, so the listener gets a false
                            // call about twice a second while nothing is found.
                            callback?.Invoke("", false);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        // Errors from reading or decoding the frame are logged and then reported
                        // the same way as a miss.
                        Debug.Log(ex.Message);
                        callback?.Invoke("", false);
                    }
                    isdecoding = false;
                }
            }
        }
    }
}
