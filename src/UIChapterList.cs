using UnityEngine;

public class UIChapterList : MonoInstance<UIChapterList> {

	public Transform transformRoot;

	public AnimationCurve curve;
	public float moveTime = 1f;

	/// <summary>
	/// Max chapter count
	/// </summary>
	public int chapterCount = 4;

	// local var in updating
	private bool isMoving = false;
	private float timeFlag = 0f;
	private float startPos;
	private float endPos;

	void Start()
	{
		transformRoot = transform;
	}

	// Call it when need show last chapter
	public bool move2last()
	{
		if (isMoving)
		{
			return false;
		}
		if (transformRoot.localPosition.x > -0.001f)
		{
			return false;
		}

		startPos = transformRoot.localPosition.x;
		endPos = startPos + 1280;
		isMoving = true;
		timeFlag = 0f;
		return true;
	}

	// Call it when need show next chapter
	public bool move2next()
	{
		if (isMoving)
		{
			return false;
		}
		if (transformRoot.localPosition.x < -(chapterCount - 1) * 1280 + 0.001f)
		{
			return false;
		}

		startPos = transformRoot.localPosition.x;
		endPos = startPos - 1280;
		isMoving = true;
		timeFlag = 0f;
		return true;
	}

	// Call it when UI is created
	public void showChapter(int index)
	{
		transformRoot.localPosition = new Vector3(-index * 1280, 0, 0);
	}

	void Update()
	{
		if (isMoving)
		{
			timeFlag += Time.deltaTime;
			if (timeFlag > moveTime)
			{
				timeFlag = moveTime;
				isMoving = false;
			}
			transformRoot.localPosition = new Vector3(Mathf.Lerp(startPos, endPos, curve.Evaluate(timeFlag / moveTime)), 0, 0);
		}
	}

}
