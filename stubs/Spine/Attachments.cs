// Stand-in for the Spine runtime's slots, attachments, skins and atlas (spine-csharp 3.x, namespace Spine): plain
// holders of what the scripts read and write. A mesh attachment maps its region UVs into its region's u/v range;
// nothing is posed or drawn.
using System.Collections.Generic;

namespace Spine
{
    public enum TextureWrap { ClampToEdge = 1 }

    public enum TransformMode { Normal, OnlyTranslation, NoRotationOrReflection }

    public class AtlasPage
    {
        public string name;
        public int width, height;
        public TextureWrap uWrap, vWrap;
        /// <summary>The page's material.</summary>
        public object rendererObject;
    }

    public class AtlasRegion
    {
        public AtlasPage page;
        public int width, height, originalWidth, originalHeight;
        public bool rotate;
    }

    public class Slot
    {
        public Attachment Attachment { get; set; }
    }

    public abstract class Attachment
    {
        protected Attachment(string name) { Name = name; }

        public string Name { get; }
    }

    public class RegionAttachment : Attachment
    {
        public RegionAttachment(string name) : base(name) { }

        /// <summary>The AtlasRegion the attachment is drawn from.</summary>
        public object RendererObject { get; set; }
        /// <summary>The region's four corners' texture coordinates (u, v pairs).</summary>
        public float[] UVs = new float[8];
        public float RegionWidth { get; set; }
        public float regionHeight;
    }

    public class VertexAttachment : Attachment
    {
        public VertexAttachment(string name) : base(name) { }

        public int[] Bones { get; set; }
        public float[] Vertices { get; set; }
        public int WorldVerticesLength { get; set; }
    }

    public class MeshAttachment : VertexAttachment
    {
        public int[] triangles;

        public MeshAttachment(string name) : base(name) { }

        public object RendererObject { get; set; }
        public string Path { get; set; }
        public int[] Edges { get; set; }
        public int[] Triangles { get => triangles; set => triangles = value; }
        public int HullLength { get; set; }
        public bool RegionRotate { get; set; }
        public float RegionU { get; set; }
        public float RegionV { get; set; }
        public float RegionU2 { get; set; }
        public float RegionV2 { get; set; }
        /// <summary>The vertices' texture coordinates within the region, 0 to 1.</summary>
        public float[] RegionUVs { get; set; }
        /// <summary>The vertices' texture coordinates within the page, set by UpdateUVs.</summary>
        public float[] UVs { get; private set; }

        /// <summary>Maps RegionUVs into the region's u/v range; a rotated region is turned a quarter.</summary>
        public void UpdateUVs()
        {
            float w = RegionU2 - RegionU, h = RegionV2 - RegionV;
            UVs = new float[RegionUVs.Length];
            for (int i = 0; i + 1 < RegionUVs.Length; i += 2)
            {
                float u = RegionUVs[i], v = RegionUVs[i + 1];
                if (RegionRotate) (u, v) = (v, 1 - u);
                UVs[i] = RegionU + u * w;
                UVs[i + 1] = RegionV + v * h;
            }
        }
    }

    public class Skin
    {
        readonly Dictionary<(int slotIndex, string name), Attachment> attachments = new Dictionary<(int, string), Attachment>();

        public void SetAttachment(int slotIndex, string name, Attachment attachment) => attachments[(slotIndex, name)] = attachment;

        internal IEnumerable<KeyValuePair<(int slotIndex, string name), Attachment>> Attachments => attachments;
    }
}
