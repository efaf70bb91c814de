/*
 * Reads the shared mesh of the attached MeshFilter once on Start, copies its vertex, index,
 * normal, tangent, UV and colour arrays into public fields so they can be inspected, logs the
 * length of each array, and estimates how much memory those arrays take. If there is no
 * MeshFilter, nothing is read and the fields keep their inspector values.
 */
using UnityEngine;

public class UtilMeshData : MonoBehaviour {

	public Vector3[] verticals;

	public int[] triangles;

	public Vector3[] normals;
	
	public Vector4[] tagents;

	public Vector2[] uv;

	public Vector2[] uv2;

	public Color[] colors;

	public int memory;

	public string memoryStr;

	// Use this for initialization
	void Start ()
	{
		MeshFilter mf = GetComponent<MeshFilter>();

		if (mf != null) {

			Debug.LogWarning("<<start show mesh data:" + name);

			Mesh instance = mf.sharedMesh;

			verticals = instance.vertices;
			triangles = instance.triangles;
			normals = instance.normals;
			tagents = instance.tangents;
			uv = instance.uv;
			uv2 = instance.uv2;
			colors = instance.colors;


			Debug.Log("verticals count:" + verticals.Length);
			// The index array holds three entries per triangle, so dividing by 3 gives the
			// triangle count.
			Debug.Log("triangles count:" + triangles.Length / 3);
			Debug.Log("normals count:" + normals.Length);
			Debug.Log("tagents count:" + tagents.Length);
			Debug.Log("uv count:" + uv.Length);
			Debug.Log("uv2 count:" + uv2.Length);
			Debug.Log("colors count:" + colors.Length);

			// Counts 4-byte values: 3 floats per vertex and normal, 4 per tangent and colour, 2
			// per UV, and one int per index. For example, 1000 vertices alone give 3000 values,
			// times 4 is 12000 bytes, and integer division by 1024 gives 11 kb.
			memory = verticals.Length * 3 + triangles.Length + normals.Length * 3 + tagents.Length * 4
				+ uv.Length * 2 + uv2.Length * 2 + colors.Length * 4;
			memory *= 4;
			memory /= 1024;
			// Above 1024 KB the size is shown as MB with a fraction; otherwise it stays as whole
			// KB.
			if (memory > 1024) {
				memoryStr = (memory / 1024f) + "m";
			} else {
				memoryStr = memory + "kb";
			}

			Debug.Log("memory:" + memoryStr);

			Debug.LogWarning("end show mesh data:" + name + ">>");
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
