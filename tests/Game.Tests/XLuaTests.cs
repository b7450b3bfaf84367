/*
 * Runs Lua source through the XLua environment and checks what reaches C#: wrapped objects, enum
 * values, constructor errors and Lua functions used as callbacks. Each test gets an engine freshly
 * reset by World, and its environment is disposed before that base cleanup.
 */
using UnityEngine;
using XLua;
using Xunit;
using ABType = ABTestCsUtils.ABConfVersionType;

namespace Game.Tests
{
    public class XLuaTests : World
    {
        /// <summary>
        /// C# runs field initializers before the World constructor, so this environment is obtained
        /// before the engine reset.
        /// </summary>
        readonly LuaEnv lua = XLuaManager.Instance.GetLuaEnv();

        public override void Dispose()
        {
            lua.Dispose();
            base.Dispose();
        }

        [Fact]
        public void WrappedClassIsMadeAndItsFieldsSetFromLua()
        {
            lua.DoString("v = CS.SceneVariable() v.Key = 'Speed' v.Value = v.Key .. '=2.5'");
            var v = lua.Global.Get<SceneVariable>("v");
            // Remark is never assigned from Lua, so its empty default remains.
            Assert.Equal(("Speed", "Speed=2.5", ""), (v.Key, v.Value, v.Remark));
        }

        [Fact]
        public void EnumFromCSharpEqualsTheSameEnumFromLua()
        {
            // The function is true only when its argument equals the enum member, its integer cast
            // and its name cast together, so AType gives false.
            var same = (LuaFunction)lua.DoString(@"local T = CS.ABTestCsUtils.ABConfVersionType
                return function(e) return e == T.OldUserType and e == T.__CastFrom(10) and e == T.__CastFrom('OldUserType') end")[0];
            Assert.Equal(true, same.Call(ABType.OldUserType)[0]);
            Assert.Equal(false, same.Call(ABType.AType)[0]);
            Assert.Equal(ABType.DType, lua.DoString("return CS.ABTestCsUtils.ABConfVersionType.__CastFrom('DType')")[0]);
        }

        [Fact]
        public void WrongArgumentsGiveTheWrapsErrorToPcallAndTheStateGoesOn()
        {
            // pcall catches the constructor's argument error, and the later constructor call still
            // working shows the state continues.
            object[] r = lua.DoString("local ok, err = pcall(CS.SceneVariable, 1) return ok, err, CS.SceneVariable().Key");
            Assert.Equal(new object[] { false, "invalid arguments to SceneVariable constructor!", "" }, r);
        }

        [Fact]
        public void LuaFunctionIsCalledBackAsADelegateAndTheSameDelegateUnsubscribes()
        {
            lua.DoString(@"calls = 0
                step = function(t) calls = calls + 1 end
                action = CS.WJAction.runAction(CS.UnityEngine.GameObject('a'), step, 1)");
            EngineHost.Run(0.1f);
            long called = lua.Global.Get<long>("calls");
            Assert.True(called > 0);
            // Passing the same Lua function with '-' unsubscribes it, so another 0.1-second run
            // must leave the count unchanged.
            lua.DoString("action:step('-', step)");
            EngineHost.Run(0.1f);
            Assert.Equal(called, lua.Global.Get<long>("calls"));
        }
    }
}
