/*
 * Puts a Texture2D in place of the image a Spine slot shows. For a region attachment, the pixels
 * are written into the attachment's atlas page texture at the region's place. For a mesh
 * attachment, a new mesh attachment covers the whole texture and gets its own Sprites/Default
 * material, and the slot is switched to it.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class SkeletonAttachmentByTexture : MonoBehaviour
{
    public SkeletonAttachmentByTexture()
    {

    }

    public Material CreateRegionAttachmentByTexture(Slot slot, Texture2D texture)
    {
        if (slot == null)
        {
            return null;
        }

        // Takes no action and returns null unless the slot holds a RegionAttachment and a texture
        // is given.
        RegionAttachment regionAttachment = slot.Attachment as RegionAttachment;

        if (regionAttachment == null || texture == null)
        {
            return null;
        }

        //获取预设图片
        AtlasRegion atlasRegion = regionAttachment.RendererObject as AtlasRegion;
        Material materialPreSet = atlasRegion.page.rendererObject as Material;
        Texture2D texturePreSet = materialPreSet.mainTexture as Texture2D;

        // UV entries 2 and 3 are scaled by the page size to get a pixel corner; a UV of 0.25 on a
        // 1024-wide page gives 256.
        int texturePreSetStartX = (int)(texturePreSet.width * regionAttachment.UVs[2]);
        int texturePreSetStartY = (int)(texturePreSet.height * regionAttachment.UVs[3]);
        int textureWidth = (int)regionAttachment.RegionWidth;
        int textureHeight = (int)regionAttachment.regionHeight;

        //设置图片到预设位置
        Color[] data = texture.GetPixels();
        for (int i = 0; i < data.Length; i++)
        {
            // Multiplies each colour by its alpha; for example, (1, 0.5, 0, 0.5) becomes (0.5,
            // 0.25, 0, 0.5).
            data[i].r = data[i].r * data[i].a;
            data[i].g = data[i].g * data[i].a;
            data[i].b = data[i].b * data[i].a;
        }
        // The block is RegionWidth by regionHeight pixels laid out in rows from data, so the
        // texture's size should match the region's.
        texturePreSet.SetPixels(texturePreSetStartX, texturePreSetStartY, textureWidth, textureHeight, data);
        // Uploads the change to the shared page texture, so every attachment drawn from that page
        // shows it.
        texturePreSet.Apply();
        return null;
    }

    public Material CreateMeshAttachmentByTexture(Slot slot, Texture2D texture)
    {
        if (slot == null)
        {
            return null;
        }
        MeshAttachment sourceAttachment = slot.Attachment as MeshAttachment;
        if (sourceAttachment == null || texture == null)
        {
            return null;
        }

        MeshAttachment newAttachment = new MeshAttachment(sourceAttachment.Name);

        // The new region covers the whole texture; its UV rectangle is set on the attachment
        // below.
        newAttachment.RendererObject = CreateRegion(texture);
        newAttachment.Path = sourceAttachment.Path;
        newAttachment.Bones = sourceAttachment.Bones;
        newAttachment.Edges = sourceAttachment.Edges;
        newAttachment.Triangles = sourceAttachment.triangles;
        newAttachment.Vertices = sourceAttachment.Vertices;
        newAttachment.WorldVerticesLength = sourceAttachment.WorldVerticesLength;
        newAttachment.HullLength = sourceAttachment.HullLength;

        // U from 0 to 1 and V from 1 to 0 span the full texture, and UpdateUVs maps the copied
        // RegionUVs into that span.
        newAttachment.RegionRotate = false;
        newAttachment.RegionU = 0;
        newAttachment.RegionV = 1;
        newAttachment.RegionU2 = 1;
        newAttachment.RegionV2 = 0;
        newAttachment.RegionUVs = sourceAttachment.RegionUVs;
        newAttachment.UpdateUVs();

        // Shader.Find only finds shaders included in the build.
        Material material = new Material(Shader.Find("Sprites/Default"));
        material.mainTexture = texture;
        (newAttachment.RendererObject as AtlasRegion).page.rendererObject = material;

        // Only this slot's current attachment is replaced; the new material is returned for the
        // caller to use.
        slot.Attachment = newAttachment;

        return material;
    }

    /// <summary>
    /// Builds a region and page the size of the texture, unrotated with clamped wrap, so the page
    /// spans only this texture.
    /// </summary>
    private AtlasRegion CreateRegion(Texture2D texture)
    {
        AtlasRegion region = new AtlasRegion();

        region.width = texture.width;
        region.height = texture.height;
        region.originalWidth = texture.width;
        region.originalHeight = texture.height;
        region.rotate = false;

        region.page = new AtlasPage();
        region.page.name = texture.name;
        region.page.width = texture.width;
        region.page.height = texture.height;
        region.page.uWrap = TextureWrap.ClampToEdge;
        region.page.vWrap = TextureWrap.ClampToEdge;

        return region;
    }
}
