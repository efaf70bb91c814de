/*
 * Flashes a set of renderers toward a colour for flashTime seconds. Start clones the first
 * renderer's shared material; startFlash moves every renderer onto the clone, Update ping-pongs
 * the clone's colour, and onEndFlash puts the original shared material back. Calling startFlash
 * during a flash only restarts the timer.
 */
using UnityEngine;

public class ObjectFlash : MonoBehaviour {
    public Color flashColor = Color.red;
    public float flashTime = 1f;
    public float flashRate = 0.5f;

	public bool isFlashing = false;
	public float timeFlag = 0;

	public float flashAllTime = 0;
	
    public Renderer[] flashRenders;

	
	Material flashMat;
	Material sharedMat;

	Color orginColor;
	
	void onEndFlash(){
		flashMat.color = sharedMat.color;
		for(int i = 0; i < flashRenders.Length; i ++){
			flashRenders[i].sharedMaterial = sharedMat;
		}
		// Clearing this makes the next flash start its ping-pong at the original colour.
		flashAllTime = 0;
	}
	
	// Use this for initialization
	void Start () {
		sharedMat = flashRenders[0].sharedMaterial;
		flashMat = new Material(sharedMat);
		flashMat.name = sharedMat.name + "_m_clone";
		
		orginColor = flashMat.color;		
	}
	
	public virtual void startFlash(){
		if(!isFlashing){
			for(int i = 0; i < flashRenders.Length; i ++){
				flashRenders[i].sharedMaterial = flashMat;
			}
		}
		
		timeFlag = 0;
		isFlashing = true;
	}
	
	// Update is called once per frame
	void Update () {
		if(isFlashing){
			timeFlag += Time.deltaTime;
			flashAllTime += Time.deltaTime;
			

			// PingPong runs from 0 to flashRate and back, so with a rate of 0.5 the colour only
			// gets halfway to flashColor.
			flashMat.color = Color.Lerp (orginColor , flashColor , Mathf.PingPong(flashAllTime,flashRate));

						
			if(timeFlag > flashTime){
				isFlashing = false;
				onEndFlash();
			}
		}
	}
}
