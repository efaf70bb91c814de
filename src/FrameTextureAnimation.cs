/*
 * Cycles the renderer material's main texture through textures, moving one frame each time the
 * Regulator reports that its rate period has passed, and wraps to the first frame after the last.
 */
using UnityEngine;

public class FrameTextureAnimation : MonoBehaviour
{
    public float rate = 0.03f;
    public Texture[] textures;

    private int index = 0;
    private int length;
    private Material materail;
    private Regulator timeRegulator = new Regulator(0.03f);

    private void Start()
    {
        materail = renderer.material;
        length = textures.Length;
        timeRegulator.setTimePeriod(rate);
    }

    private void Update()
    {
        if (timeRegulator.isReady(Time.deltaTime))
        {
            index = (index + 1) % length;
            materail.mainTexture = textures[index];
        }
    }
}
