/*
 * Extension helpers for texture lists, hierarchy lookups and cropping from an atlas, plus a
 * fit-to-box calculation that returns a centred rect.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace ContainerCoreMain
{
    /// <summary>
    /// 常用扩展方法（Lua 里以 obj:Method() 调用）。
    /// </summary>
    public static class Extensions
    {
        // 按原顺序转成贴图数组，不是 Texture2D 的位置为 null
        public static Texture2D[] ToTextureArray(this List<Object> objects)
        {
            return objects.Select(o => o as Texture2D).ToArray();
        }

        // 按层级路径（"根节点/子节点/..."）找激活的物体
        public static Transform FindByHierarchyPath(this string path)
        {
            GameObject go = GameObject.Find(path);
            return go != null ? go.transform : null;
        }

        // 从图集上取 rect（像素，左下角为原点）区域，缩放成 width x height 的新贴图
        public static Texture2D CreateTextureFromAtlas(this Texture2D atlas, Rect rect, int width, int height)
        {
            // Renders into a temporary target: the pixel matrix maps rect's pixel coordinates onto
            // the whole target, so only that region of the full-size atlas lands in it, scaled to
            // width x height.
            RenderTexture rt = RenderTexture.GetTemporary(width, height, 0, RenderTextureFormat.ARGB32);
            RenderTexture prev = RenderTexture.active;
            RenderTexture.active = rt;
            GL.PushMatrix();
            GL.LoadPixelMatrix(rect.xMin, rect.xMax, rect.yMin, rect.yMax);
            Graphics.DrawTexture(new Rect(0, atlas.height, atlas.width, -atlas.height), atlas, null);
            GL.PopMatrix();
            Texture2D texture = new Texture2D(width, height, TextureFormat.ARGB32, false);
            // ReadPixels copies from the active render texture, so it must run before the previous
            // target is restored.
            texture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
            texture.Apply();
            RenderTexture.active = prev;
            RenderTexture.ReleaseTemporary(rt);
            return texture;
        }

        // 保持宽高比把贴图放进 width x height（四边各留 padding）的框里，居中；upscale 为 false 时不放大
        public static Rect BestFit(this Texture texture, float width, float height, float padding, bool upscale)
        {
            float boxWidth = width - padding * 2, boxHeight = height - padding * 2;
            float scale = Mathf.Min(boxWidth / texture.width, boxHeight / texture.height);
            if (!upscale && scale > 1f)
            {
                scale = 1f;
            }
            float w = texture.width * scale, h = texture.height * scale;
            // Example: a 400x200 texture in 300x300 with padding 10 gets a 280x280 box, scale
            // min(0.7, 1.4) = 0.7, size 280x140 at (10, 80); with upscale false a 100x50 texture
            // keeps scale 1 and sits at (100, 125).
            return new Rect((width - w) * 0.5f, (height - h) * 0.5f, w, h);
        }
    }
}
