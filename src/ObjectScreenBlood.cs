/*
 * A screen-splash particle effect. While shown, it is parented to the main camera 1.5 units in
 * front of it and plays; hide stops and clears it and moves it back under the parent recorded in
 * init.
 */
using UnityEngine;

public class ObjectScreenBlood : ObjectBase {//吃黑石头时的喷屏
	public ParticleSystem particlSys;//不用donotreuse了
	Transform originParent;//initi at begin

	float zPos2Camera = 1.5f;

	void Awake(){
		if(particlSys == null){
			particlSys = particleSystem;
		}
	}

	public override void hide(){
		if(particlSys != null){
			particlSys.Stop();
			particlSys.Clear();
		}

		base.hide ();
		// If init never ran, the object stays parented to the camera.
		if(originParent != null){
			transform.parent = originParent;
		}
	}

	public override void init(){
		originParent = transform.parent;
	}

	public override void show(){
		base.show();
		
		//在相机前方1.5f
		transform.parent = Camera.main.transform;
		
		transform.localPosition = new Vector3(0,0,zPos2Camera);
		transform.localRotation = Quaternion.identity;
		if(particlSys != null){
			particlSys.Play();
		}
	}
	
	void Update () {
	}
}
