/*
 * Fades a skinned mesh out through a mask shader. Enabling gives the renderer its own material
 * copy that uses granuleShader, the original texture, and granuleTexture as _MaskTex. Update then
 * lowers the copy's alpha every frame, and disabling restores the original shared material.
 */
using UnityEngine;

public class GranuleHide : MonoBehaviour
{
    public Shader granuleShader;
    public Texture granuleTexture;

    private Texture mainTexture;
    private Material mat;
    private Material orginMat;
    private Shader originShader;
    private Renderer render;

    private void Awake()
    {
        // Awake caches the original shared material and its texture so they can be reused and
        // restored later.
        render = GetComponent<SkinnedMeshRenderer>();
        mainTexture = render.sharedMaterial.mainTexture;
        originShader = render.sharedMaterial.shader;
        orginMat = render.sharedMaterial;
    }

    private void OnDisable()
    {
        resetShader();
    }

    private void OnEnable()
    {
        setGranuleShader();
    }

    public void resetShader()
    {
        if (render != null)
        {
            mat.color = orginMat.color;
            render.sharedMaterial = orginMat;
            Destroy(mat);
        }
    }

    public void setGranuleShader()
    {   
        // Reading render.material makes a copy for this renderer, so the fade does not touch other
        // objects that share the original material.
        mat = render.material;
        mat.shader = granuleShader;
        mat.mainTexture = mainTexture;
        mat.SetTexture("_MaskTex", granuleTexture);
    }

    private void Update()
    {
        if (mat.color.a >= 0)
        {
            // Alpha drops by one unit per second, so an alpha of 1 reaches 0 after about one
            // second.
            mat.color = new Color(mat.color.r, mat.color.g, mat.color.b, mat.color.a - Time.deltaTime);
        }
    }
}
