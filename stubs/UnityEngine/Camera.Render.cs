// Stand-in for the Unity engine's camera rendering: the renderer is not rebuilt. Render clears the camera's target
// texture to its background colour, then sends OnPostRender to the camera's object with the target active, where
// scripts draw with Graphics and GL. Nothing in the scene itself is drawn.
namespace UnityEngine
{
    public partial class Camera
    {
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture { get; set; }

        public void Render()
        {
            if (targetTexture == null) return;
            RenderTexture previous = RenderTexture.active;
            RenderTexture.active = targetTexture;
            System.Array.Fill(targetTexture.m_pixels, backgroundColor);
            SendMessage("OnPostRender", null, SendMessageOptions.DontRequireReceiver);
            RenderTexture.active = previous;
        }
    }
}
