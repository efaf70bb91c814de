/*
 * Keeps a shadow under its target at a fixed height and unrotated; it runs in LateUpdate, so it
 * follows the target's movement for that frame.
 */
using UnityEngine;

public class ZombieShadow : MonoBehaviour
{
		public Transform target;
		public float height =0.01f;
	
	  void LateUpdate ()
		{
				transform.position = new Vector3 (target.position.x, height, target.position.z);
				transform.rotation = Quaternion.identity;
		}
	
		void Start ()
		{
	
		}
	
	
}
