/*
 * Tests QAnimation's Lua-callable helpers and SkeletonAttachmentByTexture, which paints a texture
 * into a region's atlas page or builds a mesh attachment for it. Each test uses a LuaEnv from
 * XLuaManager that Dispose releases, and Graphic gives each SkeletonGraphic a 0.5 s animation
 * named chuxian3 so it can be played.
 */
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
            // The effect plays this animation, so it has to exist in the skeleton data.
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
            // The object's screen point before the effect, to compare with afterwards.
            Vector3 screen = cam.WorldToScreenPoint(obj.transform.position);

            // A Lua global counts callbacks; the effect's time is 0.3 s.
            lua.DoString("calls = 0 CS.QAnimation.QEffect(CS.UnityEngine.GameObject.Find('Obj'), 0.3, function() calls = calls + 1 end)");
            // At 0.25 s the object is still active and there has been no callback.
            EngineHost.Run(0.25f);
            Assert.True(obj.activeSelf);
            Assert.Equal(0L, lua.Global.Get<long>("calls"));
            EngineHost.Run(0.1f);

            // After 0.35 s the object has moved to the parent's z of 3 but kept its screen point,
            // so it moved along the camera's line of sight; it is hidden and both graphics play
            // chuxian3, and the callback comes within the next second.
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
            // A 0.02 s frame. In the second call 0.02·5 = 0.1 is capped at 0.05, so 2 + (10 -
            // 2)·0.05 = 2.4; the first call's 0 + 10·0.1 = 1.0 reflects the same 0.1 factor from
            // its defaults.
            EngineHost.Step(0.02f);
            object[] r = lua.DoString("return CS.QAnimation.DampMotion(0, 10), CS.QAnimation.DampMotion(2, 10, 5, 0.05)");
            Assert.Equal(1.0, (double)r[0], 4);
            Assert.Equal(2.4, (double)r[1], 4);
        }

        [Fact]
        public void RegionAttachmentByTexturePaintsThePremultipliedTextureIntoThePageAtTheRegion()
        {
            // An 8x8 page behind a Spine material; UVs 0.25 and 0.5 place the 2x2 region at column
            // 2, row 4.
            var page = new Texture2D(8, 8);
            var material = new Material(Shader.Find("Spine/Skeleton")) { mainTexture = page };
            var region = new RegionAttachment("hat")
            {
                RendererObject = new AtlasRegion { page = new AtlasPage { rendererObject = material } },
                RegionWidth = 2, regionHeight = 2,
            };
            region.UVs[2] = 0.25f; region.UVs[3] = 0.5f;
            var slot = new Slot { Attachment = region };
            var texture = new Texture2D(2, 2);
            var colors = new[] { new Color(1, 0.5f, 0, 0.5f), new Color(1, 1, 1, 1), new Color(0.2f, 0.4f, 0.6f, 0), new Color(0, 1, 0, 0.25f) };
            texture.SetPixels(0, 0, 2, 2, colors);

            var painter = new GameObject("Painter").AddComponent<SkeletonAttachmentByTexture>();
            // For a region attachment the call returns null and paints in place.
            Assert.Null(painter.CreateRegionAttachmentByTexture(slot, texture));

            Color[] pixels = page.GetPixels();
            for (int i = 0; i < 4; i++)
            {
                // Source pixel i maps to page row 4 + i / 2 and column 2 + i % 2, and is expected
                // premultiplied by its alpha.
                Color c = colors[i], p = pixels[(4 + i / 2) * 8 + 2 + i % 2];
                Assert.Equal(new Color(c.r * c.a, c.g * c.a, c.b * c.a, c.a), p);
            }
            // The pixel just left of the region is expected to be (0, 0, 0, 0).
            Assert.Equal(new Color(0, 0, 0, 0), pixels[4 * 8 + 1]);
            Assert.Same(region, slot.Attachment);
        }

        [Fact]
        public void MeshAttachmentByTextureGivesTheSlotANewMeshWithTheTexturesMaterial()
        {
            var source = new MeshAttachment("face") { Triangles = new[] { 0, 1, 2 }, RegionUVs = new[] { 0f, 0f, 1f, 0f, 1f, 1f } };
            var slot = new Slot { Attachment = source };
            var texture = new Texture2D(4, 2);
            var painter = new GameObject("Painter").AddComponent<SkeletonAttachmentByTexture>();

            // Used on a mesh attachment, the region method returns null; the mesh method returns
            // the new material.
            Assert.Null(painter.CreateRegionAttachmentByTexture(slot, texture));
            Material material = painter.CreateMeshAttachmentByTexture(slot, texture);

            var mesh = Assert.IsType<MeshAttachment>(slot.Attachment);
            Assert.NotSame(source, mesh);
            Assert.Equal("face", mesh.Name);
            Assert.Same(source.Triangles, mesh.Triangles);
            Assert.Same(texture, material.mainTexture);
            var atlasRegion = (AtlasRegion)mesh.RendererObject;
            Assert.Same(material, atlasRegion.page.rendererObject);
            Assert.Equal((4, 2), (atlasRegion.width, atlasRegion.height));
            // The region UVs with v flipped: (0,0), (1,0), (1,1) become (0,1), (1,1), (1,0).
            Assert.Equal(new[] { 0f, 1f, 1f, 1f, 1f, 0f }, mesh.UVs);
            // A slot that holds a region attachment gets null.
            Assert.Null(painter.CreateMeshAttachmentByTexture(new Slot { Attachment = new RegionAttachment("hat") }, texture));
        }
    }
}
