/*
 * Each frame, gives the sprite's shared material the mask's world center, size and texture, and
 * the sprite's own center and size, so the shader can line the two up.
 */
using UnityEngine;

[ExecuteInEditMode]
public class HintMask : MonoBehaviour {

    private RenderTexturePainter _maskRenderer;
    public RenderTexturePainter maskRenderer
    {
        get { return _maskRenderer; }
        set { _maskRenderer = value; }
    }

    // Use this for initialization
    void Start () {
        SpriteRenderer spr = GetComponent<SpriteRenderer>();
        // Divides by 100, so 100 texture pixels count as one world unit: a 512-pixel-wide texture
        // gives 5.12.
        spWidth = spr.sprite.texture.width / 100.0f;
        spHeight = spr.sprite.texture.height / 100.0f;
    }
    
    // Update is called once per frame
    private Vector3 maskCenter;
    private float maskWidth;
    private float maskHeight;
    Material trailMat;
    private float spWidth;
    private float spHeight;
    void Update () {
        SpriteRenderer spr = GetComponent<SpriteRenderer>();
        // Setting values on the shared material changes every renderer that uses this material.
        trailMat = spr.sharedMaterial;
        // maskRenderer must be assigned before the first Update.
        maskCenter = maskRenderer.transform.position;
        maskWidth =  maskRenderer.canvasWidth / 100f;
        maskHeight = maskRenderer.canvasHeight / 100f;

        Vector4 maskInfo = new Vector4(maskCenter.x, maskCenter.y, maskWidth, maskHeight);

        trailMat.SetVector("_MaskInfo", maskInfo);
        trailMat.SetTexture("_MaskTex", maskRenderer.renderTexture);
        
        trailMat.SetVector("_MainTexInfo", new Vector4(transform.position.x, transform.position.y, spWidth, spHeight));
        // Mask tiling is the inverse of the x scale, and the offset centers it: at scale 2, tiling
        // is 0.5 and offset (1 - 0.5) / 2 = 0.25.
        float maskST = 1 / transform.lossyScale.x;
        float mastOffset = (1 - maskST) / 2;
        trailMat.SetVector("_MaskTex_ST", new Vector4(maskST, maskST, mastOffset, mastOffset));
    }
}
