/*
 * A text widget over a GUIText. Its colour and alpha are set through a copy of the font material
 * made for this instance, created the first time either one changes, so other texts that share the
 * font material keep their colour; the animation update reapplies the public color field.
 */
using UnityEngine;

public class MyText : UIWidgets {
	bool isInitMat = false;	//是否text里面的material已经被更改
	
	public Color color = Color.white;
	
	void initMat(){
		if(!isInitMat){
			isInitMat = true;
			// Made only once; later calls reuse this copy.
			Material tmpMat = new Material(guiText.font.material);
			guiText.material = tmpMat;
		}
	}
	
	
	public string text{
		get{
			return guiText.text;
		}
		
		set{
			guiText.text = value;
		}
	}
	
	public override void onEndAnim (){
		base.onEndAnim ();
		
	}
	
	public override void onStartAnim (){
		base.onStartAnim ();
	}
	
	public void setAlpha(float alpha){
		initMat ();
		Color tmpColor = guiText.material.color;
		// Keeps the material's current RGB and changes only the alpha.
		guiText.material.color = new Color(tmpColor.r , tmpColor.g , tmpColor.b , alpha);
		
	}
	
	public void setColor(Color newColor){
		initMat();
		guiText.material.color = newColor;
	}
	
	public override void updateAnim (){		
		setColor(color);
	}
}
