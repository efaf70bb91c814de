/*
 * Bends a chain of bones from rootBone toward target to form a lightning arc. Each frame, every
 * bone aims for a point along a direction blended from the root's forward axis to the target
 * direction. The distance to that point is shaped by curve, and the bone eases there at a speed
 * shaped by curve2. Optional random jitter and per-bone random scaling add flicker. Start must run
 * before Update because it builds the curve wrappers, regulators and cached positions.
 */
using UnityEngine;

public class Electricity2 : MonoBehaviour {

    public Transform target;
    public Transform rootBone;

    public Transform[] bones;
    public AnimationCurve curve;

    public float randomPosFactor = 8.0f;
    public bool isRandomPos = false;
    public bool isRandomScale = false;
    public Vector2 randomScaleRange = new Vector2(0.3f, 1.5f);

    public AnimationCurve curve2; 

    public MyCurve mCurve, mCurve2;

    public Transform cameraTransform;

    public Quaternion[] orginRotationList;
    public Vector3[] boneWorldPosList;
    private Vector3[] wantedScaleList;
    private Vector3 rootBoneOffsetToCamera;
    private int bonesLength;

    private Regulator[] timeRegulatorList;

	void Start () {
        mCurve = new MyCurve(curve);
        mCurve2 = new MyCurve(curve2);

        bonesLength = bones.Length;
        timeRegulatorList = new Regulator[bonesLength];
        for (int i = 0; i < timeRegulatorList.Length; i++)
        {
            timeRegulatorList[i] = new Regulator(0.2f);
            timeRegulatorList[i].forceReady();
        }

        wantedScaleList = new Vector3[bonesLength];
        orginRotationList = new Quaternion[bonesLength];
        boneWorldPosList = new Vector3[bonesLength];
        for (int i = 0; i < bonesLength; i++)
        {
            boneWorldPosList[i] = bones[i].position;
        }

        if (cameraTransform == null)
        {
            cameraTransform = Camera.main.transform;
        }
        rootBoneOffsetToCamera = cameraTransform.position - rootBone.position;
        
	}

	void Update () {
        float targetDistance = Vector3.Distance(target.position, rootBone.position);
        Vector3 start = rootBone.forward;
        Vector3 end = (target.position - rootBone.position).normalized;

        for (int i = 0; i < bonesLength; i++)
        {
            // Bone i sits at fraction (i+1)/n of the way, so the last bone gets percent 1 and the
            // pure target direction. With 4 bones the percents are 0.25, 0.5, 0.75 and 1.
            float percent = (float)(i + 1) / bonesLength;
            Vector3 direction = percent * end + (1 - percent) * start;
            
            // The distance from the root is percent times targetDistance times the curve value at
            // that percent. With a curve of 1 everywhere, the bones are evenly spaced and the last
            // one lands on the target.
            Vector3 newPos = rootBone.position + direction.normalized * percent * targetDistance * mCurve.evaluate(percent);

            if (i != bonesLength - 1)
            {
                if (isRandomPos)
                {
                    // The first bone is jittered by at most one unit and later bones by up to
                    // randomPosFactor, which keeps the arc close to the root at its base.
                    if (i < 1)
                    {
                        newPos += Random.onUnitSphere;
                    }
                    else
                    {
                        newPos += (Random.onUnitSphere * randomPosFactor);
                    }
                }

                // The follow rate is 2 + 3 times the curve2 value; for example, a value of 1 gives
                // 5 per second.
                boneWorldPosList[i] = Vector3.Lerp(boneWorldPosList[i], newPos, Time.deltaTime * (2 + 3 * mCurve2.evaluate(percent)));
                bones[i].position = boneWorldPosList[i];

                if (isRandomScale)
                {
                    if (timeRegulatorList[i].isReady(Time.deltaTime))
                    {
                        // The first two bones use a fixed 0.8 to 1.2 scale range, and the rest use
                        // randomScaleRange.
                        if (i < 2)
                        {
                            float scale = Random.Range(0.8f, 1.2f);
                            wantedScaleList[i] = new Vector3(scale, scale, scale);
                        }
                        else
                        {
                            float scale = Random.Range(randomScaleRange.x, randomScaleRange.y);
                            wantedScaleList[i] = new Vector3(scale, scale, scale);
                        }
                    }
                    bones[i].localScale = Vector3.Lerp(bones[i].localScale, wantedScaleList[i], Time.deltaTime * 5);
                }
            }
            else
            {
                // The tip bone is never jittered or scaled and follows at rate 10, so the end of
                // the arc tracks the target closely.
                boneWorldPosList[i] = Vector3.Lerp(boneWorldPosList[i], newPos, Time.deltaTime * 10);
                bones[i].position = boneWorldPosList[i];
            }
        }

        
	}
}
