/*
 * A road obstacle that scrolls with the road. It reports the free x gaps beside it and fires a
 * tutorial event once as it comes near. When hit, it becomes a physics body that fades with its
 * speed. After a second of near rest it hides, either recycled by H_RoadBlockCreator or reported
 * to its group. Faded materials are clones made once, while reset restores the shared ones.
 */
using UnityEngine;
public class H_RoadBlock : H_MovableObject {
	const float MIN_COLLISION_TIME=1.0f;
	/// <summary>
	/// This is a squared speed, so it equals a speed of 4.
	/// </summary>
	const float MIN_SQR_SPEED = 16;
	public int type;
	public bool hasHide;
	public float timeFlag;
	
	public Vector2[] xRectSpareGroundList;

	public int randomXRectIndex;

	public Renderer[] blockRenders;
	public Renderer[] shadowRenders;
	public Collider[] colliders;
	
	private Material blockClonedMat;
	private float startCollsionSpeedSqr=0;//mem firstVelocity 
	private Material shadowSharedMat;
	private Material shadowClonedMat;
	
	private Quaternion originRoataion;
	private Rect localBlockRect;
	
	private bool hasGetStartCollisionSpeed;
	private bool hasEnterDistance;
	
	private bool hasCollided;
	
	float distanceToEvent=60;
	
	H_RoadBlockGroup groupOwner;
	private Material blockSharedMat;
	
	// Use this for initialization
	public void Awake () {
		
		originRoataion = transform.rotation;
		// blockRenders and shadowRenders each need at least one entry.
		blockSharedMat = blockRenders[0].sharedMaterial;
		shadowSharedMat = shadowRenders[0].sharedMaterial;
		
		float minX=1000,minZ=1000,maxX=-1000,maxZ=-1000;
		for(int i=0;i<blockRenders.Length;i++){
			Bounds b = blockRenders[i].bounds;
			
			if(b.min.x<minX){ minX=b.min.x; }
			if(b.min.z<minZ){ minZ=b.min.z; }
			if(b.max.x>maxX){ maxX=b.max.x; }
			if(b.max.z>maxZ){ maxZ=b.max.z; }
		}
		Vector3 myPos = transform.position;
		
		// The combined renderer bounds on the ground plane are stored relative to the block's
		// position, so the footprint follows the block when it moves.
		localBlockRect = new Rect(minX-myPos.x,minZ-myPos.z,maxX-minX,maxZ-minZ);
		
		genXRectSpare();
	}

	public void genXRectSpare(){

		// The road is taken as x from -8 to 8. If the block reaches left of -5, only the right gap
		// is free; if it reaches right of 5, only the left gap is free. A block spanning -2 to 2
		// gives the gaps (-8, -2) and (2, 8).
		Vector2 xminMax = getXminMax();
		if(xminMax.x< -5){
			xRectSpareGroundList = new Vector2[]{new Vector2(xminMax.y,8)};
		}else if(xminMax.y> 5){
			xRectSpareGroundList = new Vector2[]{new Vector2(-8,xminMax.x)};
		}else{
			xRectSpareGroundList =  new Vector2[]{new Vector2(-8,xminMax.x),new Vector2(xminMax.y,8)};	
		}

	}


	private Vector2 getXminMax(){
		// Uses the current position, so the result depends on where the block stands when this is
		// called.
		return new Vector2(transform.position.x + localBlockRect.x,transform.position.x +localBlockRect.xMax);
	}


	public virtual Vector2 getZmimMaxPos(){
		return new Vector2(transform.position.z + localBlockRect.y,transform.position.z +localBlockRect.yMax);
	}
	
	public virtual float getZpos(){
		return transform.position.z ;
	}
	
	public void hide(){
		hasHide = true;

		if(groupOwner==null){
			MonoInstance<H_RoadBlockCreator>.instance.recycle(this);
		}else{
			gameObject.SetActiveRecursively(false);
			groupOwner.onChildBlockHide();
		}
	}


	public virtual bool isZposIn(float zPos){
		Vector2 range = getZmimMaxPos();
		// The bounds are strict, so a z exactly on either edge is outside.
		return zPos>range.x && zPos<range.y;
	}
	
	public override void onMoveOver ()
	{
		hide();
	}
	
	public virtual void reset(){
		
		// Undoes setToRigidbody and puts the original shared materials back for reuse.
		rigidbody.isKinematic=true;
		if(collider!=null){
			collider.enabled=true;
		}

		for(int i=0;i<colliders.Length;i++){
			colliders[i].enabled=true;
		}
		
		hasHide=false;
		hasCollided=false;
		transform.rotation = originRoataion;
		// Picks one of the free gaps at random.
		randomXRectIndex = Random.Range(0,xRectSpareGroundList.Length);
		// Clearing this flag lets the tutorial trigger fire again for the reused block.
		hasEnterDistance=false;
		
		
		for(int i=0;i<blockRenders.Length;i++){
			blockRenders[i].sharedMaterial = blockSharedMat;
		}
		
		for(int i=0;i<shadowRenders.Length;i++){
			shadowRenders[i].sharedMaterial = shadowSharedMat;
		}
	}
	
	public void setOwner(H_RoadBlockGroup owner){
		groupOwner =owner;
	}
	
	public virtual void setPos(float z){
		transform.position = new Vector3(transform.position.x,transform.position.y,z);
	}
	
	public virtual void setToRigidbody(){

		
		rigidbody.isKinematic=false;
		if(collider!=null){
			collider.enabled=false;
		}
		for(int i=0;i<colliders.Length;i++){
			colliders[i].enabled=false;
		}
		
		hasCollided=true;
		
		
		timeFlag=0;
		hasGetStartCollisionSpeed=false;
		//clone and reset
		if(blockClonedMat==null){
			
			blockClonedMat = new Material(blockSharedMat);
			blockClonedMat.name += "_m_clone";
			blockClonedMat.shader = MonoInstance<H_RoadBlockCreator>.instance.transparentShader;
		}
		
		if(blockClonedMat!=null){
			// Alpha is restored to opaque, because a reused clone keeps the alpha from its last
			// fade.
			blockClonedMat.color = Color.white;
		}
		
		
		
		
		
		if(shadowClonedMat==null){

			shadowClonedMat = new Material(shadowSharedMat);
			shadowClonedMat.name += "_m_clone";
			shadowClonedMat.shader = MonoInstance<H_RoadBlockCreator>.instance.transparentShader;
		}
		
		if(shadowClonedMat!=null){
			shadowClonedMat.color = Color.white;
		}
		
		
		
		if(blockClonedMat!=null){
			for(int i=0;i<blockRenders.Length;i++){
				blockRenders[i].sharedMaterial = blockClonedMat;
			}
		}

		
		if(shadowClonedMat!=null){
			for(int i=0;i<shadowRenders.Length;i++){
				shadowRenders[i].sharedMaterial = shadowClonedMat;
			}
		}
		
	}

	// Update is called once per frame
	public void Update () {
		// Runs the inherited scroll, including the hide when the block passes bottom.
		base.Update();
		
		//distance trigger
		
		if(!hasEnterDistance){
			// Fires once per use, when the block first comes within z 60.
			if(transform.position.z< distanceToEvent){
				hasEnterDistance = true;
			MonoInstance<TutorialController>.instance.onHighwayAppearBlock(this);
			}
		}
		
		
		if(hasCollided){
			float sqrMag = rigidbody.velocity.sqrMagnitude;
			if(!hasGetStartCollisionSpeed){
				// The first noticeable speed after the hit is taken as the starting speed for the
				// fade.
				if(sqrMag>0.01f){
					hasGetStartCollisionSpeed=true;
					startCollsionSpeedSqr = sqrMag;
				}
			}
			
			float alpha=1;
			if(hasGetStartCollisionSpeed){
				
				if(sqrMag<MIN_SQR_SPEED){
					alpha = Mathf.Clamp01(1-timeFlag);//once it stops, fade into the ground
				}else{
					// Alpha is scaled between the starting speed and the minimum. For example,
					// with a starting value of 100 and a current value of 58, alpha is (58 - 16) /
					// (100 - 16) = 0.5.
					alpha = Mathf.Clamp01((sqrMag - MIN_SQR_SPEED)/(startCollsionSpeedSqr -MIN_SQR_SPEED));
				}
			}
			timeFlag+=Time.deltaTime;
			if(blockClonedMat!=null){


				// Alpha is only ever lowered, so the block does not become more opaque again if it
				// speeds up. The shadow is updated along with the block.
				if(alpha <blockClonedMat.color.a){
				blockClonedMat.color = new Color(1,1,1,alpha);
					if(shadowClonedMat!=null){
						shadowClonedMat.color = new Color(1,1,1,alpha);
					}
				}
			}
			
			
			// The block hides only after more than one second since the hit and only once it has
			// slowed below the minimum speed.
			if(timeFlag>MIN_COLLISION_TIME && sqrMag<MIN_SQR_SPEED){
				
				hide();
			}
			
		}
	}
}
