/*
 * Shows the average frame rate on this object's GUIText, recomputed every updateInterval seconds
 * and colored red below 20, yellow below 30 and green otherwise. Awake keeps one instance across
 * scene loads and destroys any later copy.
 */
using UnityEngine;

public class FPS : MonoBehaviour
{
	public float updateInterval = 0.5f;

	private float accum = 0.0f; // FPS accumulated over the interval
	private int frames = 0; // Frames drawn over the interval
	private float timeleft; // Left time for current interval

    private static FPS instance;
    private void Awake() 
    {
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
            // Renames the object to the class name, FPS.
            this.gameObject.name = "" + this.GetType();
            DontDestroyOnLoad(this);
        } 
    }

	private void OnDestroy()
	{
		if(this == instance)
			instance = null;
	}

	private void setFpsText(float fps)
	{
		guiText.text = "FPS:" + string.Format("{0:F2}FPS", fps);
	}


	// Use this for initialization
	void Start()
	{
		if(!guiText)
		{
			Debug.Log("UtilityFramesPerSecond needs a GUIText component!");
			enabled = false;
		
			return;
		}
		timeleft = updateInterval;
	}
	
	// Update is called once per frame
	void Update()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds an instant rate scaled by timeScale; deltaTime 0.02 at timeScale 1 adds
		// 50, so dividing the sum by frames gives the mean per-frame rate over the interval.
		accum += Time.timeScale / Time.deltaTime;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if (timeleft <= 0.0)
		{
			 // display two fractional digits (f2 format)
			float fps = accum/frames;
			setFpsText(fps);
			
			if(fps < 20f)
			{
				guiText.material.color = Color.red;
			}
			else  if(fps < 30f)
			{
				guiText.material.color = Color.yellow;
			}
			else
			{
				 guiText.material.color = Color.green;
			}
			
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
}
