using System.IO;
using UnityEngine;

namespace AssetBundleBrowser.AssetBundlePacker
{
    /// <summary>
    /// 按相对路径加载内容资源：路径相对于内容根目录（Assets/Resources），可带扩展名；找不到时返回 null。
    /// </summary>
    public class ResourcesManager
    {
        public static Object LoadByRelativePath(string relativePath)
        {
            string ext = Path.GetExtension(relativePath);
            return Resources.Load(ext.Length > 0 ? relativePath.Substring(0, relativePath.Length - ext.Length) : relativePath);
        }

        /// <summary>
        /// 同上，只返回该类型的资源；类型不符时返回 null。
        /// </summary>
        public static Object LoadByRelativePath(System.Type type, string relativePath)
        {
            Object asset = LoadByRelativePath(relativePath);
            return asset != null && type.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
