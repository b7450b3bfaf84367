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
    }
}
