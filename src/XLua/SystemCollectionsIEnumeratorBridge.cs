using System;
using System.Collections;


namespace XLua.CSObjectWrap
{
    /// <summary>
    /// A Lua table used where C# wants an IEnumerator: MoveNext and Reset are its functions (called with
    /// the table), Current its field.
    /// </summary>
    public class SystemCollectionsIEnumeratorBridge : LuaTable, IEnumerator
    {
        public static LuaBase __Create(int reference, LuaEnv luaenv)
        {
            return new SystemCollectionsIEnumeratorBridge(reference, luaenv);
        }

        public SystemCollectionsIEnumeratorBridge(int reference, LuaEnv luaenv) : base(reference, luaenv)
        {
        }

        public bool MoveNext()
        {
            using (LuaFunction f = Get<LuaFunction>("MoveNext"))
            {
                object[] ret = f.Call(this);
                return ret.Length > 0 && ret[0] != null && !false.Equals(ret[0]);
            }
        }

        public object Current
        {
            get { return Get<object>("Current"); }
        }

        public void Reset()
        {
            using (LuaFunction f = Get<LuaFunction>("Reset"))
            {
                f.Call(this);
            }
        }
    }
}
