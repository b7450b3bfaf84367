// Stand-in for the Unity engine's Camera: an orthographic projection of the world onto the host's screen (the camera
// looks along its forward axis; orthographicSize is half the screen height in world units). Nothing is rendered.
// Camera.main is the first enabled camera on an active object tagged "MainCamera".
namespace UnityEngine
{
    public partial class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                foreach (var go in EngineHost.AllGameObjects())
                {
                    if (!go.activeInHierarchy || !go.CompareTag("MainCamera")) continue;
                    Camera cam = go.GetComponent<Camera>();
                    if (cam != null && cam.enabled) return cam;
                }
                return null;
            }
        }

        float PixelsPerUnit => Screen.height / (2f * orthographicSize);

        /// <summary>x, y in screen pixels from the bottom left; z is the distance in front of the camera.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float ppu = PixelsPerUnit;
            return new Vector3(p.x * ppu + Screen.width * 0.5f, p.y * ppu + Screen.height * 0.5f, p.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float ppu = PixelsPerUnit;
            Vector3 p = new Vector3((position.x - Screen.width * 0.5f) / ppu, (position.y - Screen.height * 0.5f) / ppu, position.z);
            return transform.position + transform.rotation * p;
        }
    }
}
