/*
 * Animates one lightning bolt from this object toward a point 1.2 units above the target. While
 * enabled, it cycles through meshes starting at a random one and stretches its local z scale
 * toward the distance to that point. It also keeps its up axis toward the camera and flickers the
 * renderer. Once lifeTime has passed, it deactivates its GameObject.
 */
using UnityEngine;

public class Electricity : MonoBehaviour {


    public Mesh[] meshes;
    private MeshFilter meshFilter;
    public float lifeTime = 0.5f;

    public int index = 0;
    public float timeFlag = 0;
    public Regulator timeRegulator = new Regulator(0.04f);
    public Transform target;
    public float timeHideShowFlag = 0;

    void Awake()
    {
        meshFilter = GetComponent<MeshFilter>();
    }

    void fixedDirection()
    {
        Vector3 deltaP = (target.position + 1.2f * Vector3.up) - transform.position;
        Vector3 dir = deltaP.normalized;
        Vector3 toCamDir = (Camera.main.transform.position - transform.position).normalized;

        // The double cross product gives the part of the camera direction that is perpendicular to
        // the bolt. Using it as up keeps the mesh pointing at the target while its up axis faces
        // the camera.
        Vector3 cross = Vector3.Cross(dir, toCamDir);
        cross = Vector3.Cross(dir, -cross);
        transform.rotation = Quaternion.LookRotation(dir, cross);
    }

    void OnEnable()
    {
        timeFlag = 0;
        // A z scale of 0 makes the bolt grow out from the emitter as updateDirection lerps it
        // toward full length at rate 5 per second.
        transform.localScale = new Vector3(1, 1, 0);
        index = Random.Range(0, meshes.Length);
        meshFilter.sharedMesh = meshes[index];
        timeHideShowFlag = Random.Range(0f, 0.1f);

        fixedDirection();
    }

	// Update is called once per frame
	void Update () {
        if (timeFlag > lifeTime)
        {
            gameObject.active = false;
            return;
        }

        timeFlag += Time.deltaTime;

        if (timeRegulator.isReady(Time.deltaTime))
        {
            index = (index + 1) % meshes.Length;
            meshFilter.sharedMesh = meshes[index];
        }

        updateDirection();

        timeHideShowFlag += Time.deltaTime;
        // Visibility toggles every 0.1 s, and the random starting offset set in OnEnable keeps
        // several bolts from flickering in step.
        if (timeHideShowFlag > 0.1f)
        {
            timeHideShowFlag = 0;
            renderer.enabled = !renderer.enabled;
        }
	}

    public void updateDirection()
    {
        Vector3 p = target.position + 1.2f * Vector3.up;
        Vector3 deltaP = p - transform.position;
        float scaleZ = Mathf.Lerp(transform.localScale.z, deltaP.magnitude, Time.deltaTime * 5);
        transform.localScale = new Vector3(1, 1, scaleZ);
        fixedDirection();
    }
}
