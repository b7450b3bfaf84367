/*
 * Extends WJUtils with texture helpers: cropping a region out of the last captured screen render,
 * resizing a texture by bilinear sampling, and saving a texture as a PNG file. Cropping uses the
 * shared static fields s_lastCSRender and s_lastCSTexture, so a capture must have filled them
 * first.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class WJUtilsExt : WJUtils
{
    public static Texture2D ClipCaptureScreenTexture(int x, int y, int w, int h, bool isTransparent = false)
    {
        if (null == s_lastCSRender || null == s_lastCSTexture)
        {
            UnityEngine.Debug.LogError("Please use CaptureScreen before call me!");
            return null;
        }

        // The cropped result replaces the shared texture, so a texture returned by an earlier call
        // is destroyed here and must not be used afterwards.
        UnityEngine.Object.Destroy(s_lastCSTexture);

        s_lastCSTexture = new Texture2D(w, h, isTransparent ? TextureFormat.ARGB32 : TextureFormat.RGB24, false);

        // use current screen
        RenderTexture.active = s_lastCSRender;

        // ReadPixels copies from the active RenderTexture, which is why the capture render is made
        // active just before and reset just after.
        s_lastCSTexture.ReadPixels(new Rect(x, y, w, h), 0, 0);
        s_lastCSTexture.Apply();

        // cancel screen setting
        RenderTexture.active = null;

        return s_lastCSTexture;
    }

    public static Texture2D ScaleTexture(Texture2D source, float scale)
    {
        int dstWidth = (int)(source.width * scale);
        int dstHeight = (int)(source.height * scale);

        Texture2D dst = new Texture2D(dstWidth, dstHeight, source.format, true);
        Color[] pixels = dst.GetPixels(0);

        // This reduces to 1/dstWidth in UV units. For example, a 200-wide source at scale 0.5
        // gives dstWidth 100 and incX 0.01, so pixel index 150 samples at u = 50 × 0.01 = 0.5 on
        // row 1.
        float incX = (1.0f / source.width) * ((float)source.width / dstWidth);
        float incY = (1.0f / source.height) * ((float)source.height / dstHeight);

        for (int px = 0; px < pixels.Length; px++)
        {
            pixels[px] = source.GetPixelBilinear(incX * ((float)px % dstWidth),
                incY * Mathf.Floor(px / dstWidth));
        }

        dst.SetPixels(pixels, 0);
        dst.Apply();

        return dst;
    }

    public static bool SaveTexture(Texture2D source, string toFileNameFullPath)
    {
        if (source != null)
        {
            // False means only that the texture was null; a failed write throws instead.
            File.WriteAllBytes(toFileNameFullPath, source.EncodeToPNG());
            return true;
        }
        return false;
    }

    public static new bool IsQADebug()
    {
        return true;
    }
}
