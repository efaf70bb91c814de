/*
 * A pooled particle effect: show plays the system, and hide stops it and clears its live particles
 * so none show up again when the object is reused.
 */
using UnityEngine;

public class ObjectParticle : ObjectBase {
	public ParticleSystem particlSys;//不用donotreuse了


	void Awake(){
		// Falls back to the particle system on this same object.
		if(particlSys == null){
			particlSys = particleSystem;
		}
	}
	
	public override void hide(){
		base.hide ();
		if(particlSys != null){
			particlSys.Stop();
			particlSys.Clear();
		}

	}
	
	public override void show(){
		base.show();
		if(particlSys != null){
			particlSys.Play();
		}
	}

	void Update () {
	
	}
}
