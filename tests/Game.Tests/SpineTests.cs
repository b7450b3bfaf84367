using Spine;
using Spine.Unity;
using UnityEngine;
using XLua;
using Xunit;

namespace Game.Tests
{
    public class SpineTests : World
    {
        readonly LuaEnv lua = XLuaManager.Instance.GetLuaEnv();

        public override void Dispose()
        {
            lua.Dispose();
            base.Dispose();
        }

        static SkeletonGraphic Graphic(GameObject go)
        {
            var graphic = go.AddComponent<SkeletonGraphic>();
            graphic.SkeletonData.Animations.Add(new Spine.Animation("chuxian3", 0.5f));
            return graphic;
        }

        [Fact]
        public void QEffectFromLuaMovesOntoTheParentsPlaneInItsTimeThenHidesPlaysAndCallsBack()
        {
            EngineHost.SetScreen(1000, 1000);
            var cam = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            cam.transform.position = new Vector3(0, 0, -10);
            var parent = new GameObject("Parent");
            parent.transform.position = new Vector3(0, 0, 3);
            var obj = new GameObject("Obj");
            obj.transform.SetParent(parent.transform);
            obj.transform.position = new Vector3(1, 2, -4);
            var child = new GameObject("Child");
            child.transform.SetParent(obj.transform);
            SkeletonGraphic own = Graphic(obj), first = Graphic(child);
            Vector3 screen = cam.WorldToScreenPoint(obj.transform.position);

            lua.DoString("calls = 0 CS.QAnimation.QEffect(CS.UnityEngine.GameObject.Find('Obj'), 0.3, function() calls = calls + 1 end)");
            EngineHost.Run(0.25f);
            Assert.True(obj.activeSelf);
            Assert.Equal(0L, lua.Global.Get<long>("calls"));
            EngineHost.Run(0.1f);

            Assert.Equal(3f, obj.transform.position.z, 4);
            Vector3 now = cam.WorldToScreenPoint(obj.transform.position);
            Assert.Equal(screen.x, now.x, 2);
            Assert.Equal(screen.y, now.y, 2);
            Assert.False(obj.activeSelf);
            Assert.Equal("chuxian3", own.AnimationState.GetCurrent(0).Animation.Name);
            Assert.Equal("chuxian3", first.AnimationState.GetCurrent(0).Animation.Name);
            EngineHost.Run(1f);
            Assert.Equal(1L, lua.Global.Get<long>("calls"));
        }

        [Fact]
        public void DampMotionStepsByTheFramesTimeTimesDampCappedAtTimeOffset()
        {
            EngineHost.Step(0.02f);
            object[] r = lua.DoString("return CS.QAnimation.DampMotion(0, 10), CS.QAnimation.DampMotion(2, 10, 5, 0.05)");
            Assert.Equal(1.0, (double)r[0], 4);
            Assert.Equal(2.4, (double)r[1], 4);
        }
    }
}
