/*
 * Turns a list of scene transforms into a spawn rectangle and a chain of waypoints, then produces
 * a spawn point and a path for a lateral factor. The first transform gives the rectangle's centre,
 * axes and half sizes from its scale. The remaining transforms give each waypoint's position,
 * offset axis and half width. init runs once, from Start or from the first getRandomPath call.
 */
using UnityEngine;

public class ZombiePath : MonoBehaviour
{
		public Transform[] path;

		public Vector3 birthCenterPos;
		public Vector3 birthRectForward;
		public Vector3 birthRectRight;
		public float birthForwardHalfSize;
		public float birthRightHalfSize;

		public Vector3[] pathKeyPos;
		public Vector3[] pathKeyForward;
		public float[] pathKeyHalfSize;

		bool isInit = false;

		void fixEndKey ()
		{
		}

		Vector3 getRandomBirthPos (float factor)
		{
				float pos_lateral = UnityEngine.Random.Range (-birthRightHalfSize, birthRightHalfSize);
				// The factor places the spawn point along the rectangle's forward axis, while the
				// sideways position is random.
				float pos_forward = factor * birthForwardHalfSize ;
				return birthCenterPos + birthRectForward * pos_forward  + birthRectRight * pos_lateral;
		}
	
		/// <summary>
		/// 生成一条路径
		/// </summary>
		/// <returns>
		/// The random path.
		/// </returns>
		public Vector3[] getRandomPath (out Vector3 birthPoint, float factor)
		{
				init ();

				// Maps 0 to -1, 0.5 to 0 and 1 to 1, so each path is offset from the centre line.
				factor = (factor - 0.5f) * 2;//相当于让每个路径偏开中线 -1 <-> 1
				birthPoint = getRandomBirthPos (factor);
				Vector3[] ret = new Vector3[pathKeyPos.Length];
				
				for (int i = 0; i<ret.Length; i++) {
						// Example: half size 2 and factor 0.5 shift the key point 1 unit along its
						// forward axis; the same factor keeps the path at the same relative offset
						// at every key.
						ret [i] = pathKeyPos [i] + pathKeyForward [i] * pathKeyHalfSize [i] * factor;
				}
				return ret;
		}

		private void init ()
		{

				if (isInit)
						return;
				// With fewer than two transforms it logs an error and leaves isInit false, so init
				// runs again on the next call.
				if (path.Length < 2) {
						Debug.LogError ("error path");
						return;
				}
				Transform birthT = path [0];
				birthCenterPos = birthT.position;
				birthRectForward = birthT.forward;
				birthRectRight = birthT.right;
				// Scale is the full extent, so it is halved for a half size.
				birthForwardHalfSize = birthT.localScale.z * 0.5f;
				birthRightHalfSize = birthT.localScale.x * 0.5f;
				
				int keyCount = path.Length - 1;
				pathKeyPos = new Vector3[keyCount];
				pathKeyForward = new Vector3[keyCount];
				pathKeyHalfSize = new float[keyCount];

				for (int i =0; i<keyCount; i++) {//剩下的是关键点
						Transform key = path [i + 1];
						pathKeyPos [i] = key.position;
						pathKeyForward [i] = key.forward;
						pathKeyHalfSize [i] = key.localScale.z * 0.5f;

				}
				fixEndKey ();
				isInit = true;
		}

		// Use this for initialization
		void Start ()
		{
				init ();

				
		}
	
	
}
