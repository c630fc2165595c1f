/*
 * Shows one digit of a doorLocker code as a QR image while a collider is inside the trigger. On
 * entry it encodes the one-based position and the digit with ZXing into a 256×256 texture, for
 * example "2 : 7" when position is 1 and that digit is 7. The texture goes on the Image's
 * material, and on exit the Image is hidden.
 */
using UnityEngine;
using ZXing;
using UnityEngine.UI;

public class generateCode : MonoBehaviour {


    [SerializeField]
    private Image image;
    [SerializeField]
    private doorLocker doorlocker;
    [SerializeField]
    private int position;
    private Texture2D qrTexture;

    private static Color32[] Encode(string textForEncoding, int width, int height)
    {
        var writer = new BarcodeWriter { Format = BarcodeFormat.QR_CODE, Options = new ZXing.QrCode.QrCodeEncodingOptions { Height = height, Width = width } };
        return writer.Write(textForEncoding);
    }

    public Texture2D generateQR(string text)
    {
        var encoded = new Texture2D(256, 256);
        var color32 = Encode(text, encoded.width, encoded.height);
        encoded.SetPixels32(color32);
        encoded.Apply();
        return encoded;
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        int correctPosition = position + 1;
        // The texture made on the previous entry is released before a new one replaces it.
        if (qrTexture)
            Destroy(qrTexture);
        // The position field indexes the code string directly, so it must be 0 to 3 for the
        // four-digit code.
        qrTexture = generateQR(correctPosition + " : " + doorlocker.getCode()[position]);
        image.enabled = true;
        image.material.SetTexture("_MainTex", qrTexture);
    }

    void OnTriggerExit2D(Collider2D col)
    {
        image.enabled = false;
    }
}
