using System.Collections.Generic;
using UnityEngine;

namespace LBLibraryUnityContainerCore.ContainerCoreXLua.LuaBehaviour
{
    /// <summary>
    /// 给 Lua 用的扩展方法。
    /// </summary>
    public static class LuaExtensions
    {
        public static Texture2D[] ToTextureArray(this List<Object> objects)
        {
            return ContainerCoreMain.Extensions.ToTextureArray(objects);
        }
    }
}
