/*
 * Prize wheel screen. Each spin, started by the Rotate button or by dragging the wheel, uses up
 * one saved spin, picks a random sector and eases the wheel onto it over rotateTime. Three states
 * drive it: IDLE allows a spin, ROTATING animates in Update, and PRIZE shows the result until
 * Claim or Back adds it to GameData and saves.
 */
using UnityEngine;

/// <summary>
/// 转盘抽奖：每转一次用掉一次GameData.remainRotateTableCount，转到的奖品领取后存入GameData
/// </summary>
public class UILottery : UIBase
{
	private enum State
	{
		IDLE,
		ROTATING,
		PRIZE
	}

	/// <summary>
	/// 转盘上的奖品（顺时针，第0格在指针下）
	/// </summary>
	private static readonly BonusType[] PRIZE_TYPES = new BonusType[]{
		BonusType.MONEY, BonusType.HEALTH_BAG, BonusType.MONEY, BonusType.HAND_GRENADE,
		BonusType.MONEY, BonusType.LAND_MINE, BonusType.MONEY, BonusType.HEALTH_BAG
	};
	/// <summary>
	/// Parallel to PRIZE_TYPES: the amount for the sector at the same index.
	/// </summary>
	private static readonly int[] PRIZE_COUNTS = new int[]{
		500, 1, 1000, 2, 2000, 2, 5000, 3
	};

	public UILotteryGetter uiGetter;

	public static UILottery instance;

	/// <summary>
	/// 转一次的时间
	/// </summary>
	public float rotateTime = 4f;
	/// <summary>
	/// 转一次转过的整圈数
	/// </summary>
	public int rotateCircles = 5;
	/// <summary>
	/// 拖动转盘多远开始转
	/// </summary>
	public float dragRotateDistance = 30f;
	/// <summary>
	/// Drag length gathered while idle, reset when it triggers a spin.
	/// </summary>
	private float dragDistance;

	private State state = State.IDLE;
	/// <summary>
	/// Index into PRIZE_TYPES and PRIZE_COUNTS chosen for the current spin.
	/// </summary>
	private int prizeIndex;
	private float timeFlag;
	private float fromAngle;
	private float toAngle;

	protected void Awake()
	{
		if(instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}else{
			instance = this;
		}
	}

	protected void OnDestroy()
	{
		instance = null;
	}

	protected override void internalCreateUI()
	{
		GameObject ojUI = creator.createUI(transform, prefabName);
		if(ojUI != null)
		{
			uiGetter = ojUI.GetComponent<UILotteryGetter>();
		}
	}

	protected override MonoBehaviour internalGetUIGetter()
	{
		return uiGetter;
	}

	protected override void internalSetUIGetterNull()
	{
		uiGetter = null;
	}

	protected override void onInternalUIInit()
	{
		base.onInternalUIInit();
		for(int i = 0; i < uiGetter.txtPrizeList.Length && i < PRIZE_TYPES.Length; i++)
		{
			uiGetter.txtPrizeList[i].text = getPrizeStr(i);
		}
	}

	public override void show()
	{
		base.show();
		refreshView();
	}

	/// <summary>
	/// 转盘回到可以转的状态
	/// </summary>
	public void freeRotate()
	{
		// Stops the spin sound if a spin was under way and sets the wheel back to zero; a prize
		// that has not been claimed is dropped.
		if(state == State.ROTATING)
			MonoInstance<AudioController>.instance.stop(AudioType.ROTATE_TABLE);
		state = State.IDLE;
		timeFlag = 0f;
		if(uiGetter != null)
		{
			uiGetter.btTable.transform.localEulerAngles = Vector3.zero;
			refreshView();
		}
	}

	/// <summary>
	/// 按钮事件
	/// </summary>
	public void LotteryButtonClick(GameObject bt)
	{
		if(bt == uiGetter.btRotate)
		{
			startRotate();
		}
		else if(bt == uiGetter.btClaim)
		{
			claim();
		}
		else if(bt == uiGetter.btBack)
		{
			// Back is refused during a spin, and an unclaimed prize is claimed before leaving so
			// it is not lost.
			if(state == State.ROTATING)
				return;
			if(state == State.PRIZE)
				claim();
			MonoInstance<UISwitcher>.instance.backToLastUI();
		}
	}

	/// <summary>
	/// 拖动转盘也能转
	/// </summary>
	public void onTableDrag(GameObject bt, Vector2 delta)
	{
		// Drag counts only while idle; once the total reaches dragRotateDistance it resets and
		// asks for a spin.
		dragDistance += state == State.IDLE ? delta.magnitude : 0;
		if(dragDistance < dragRotateDistance)
			return;
		dragDistance = 0;
		startRotate();
	}

	private void startRotate()
	{
		if(state != State.IDLE || GameData.remainRotateTableCount <= 0)
			return;
		// The spin is used up and saved before the wheel turns.
		GameData.remainRotateTableCount--;
		GameData.saveAllData();

		prizeIndex = Random.Range(0, PRIZE_TYPES.Length);
		float sectorAngle = 360f / PRIZE_TYPES.Length;
		// The Euler z angle is read in the 0 to 360 range; after freeRotate the wheel starts from
		// 0.
		fromAngle = uiGetter.btTable.transform.localEulerAngles.z % 360f;
		// With 8 sectors each one spans 45 degrees. For example, prizeIndex 2 and 5 circles give
		// -(1800 + 90) = -1890 degrees: five full turns plus two sectors in the negative
		// direction.
		toAngle = -(rotateCircles * 360f + prizeIndex * sectorAngle);
		timeFlag = 0f;
		state = State.ROTATING;
		MonoInstance<AudioController>.instance.play(AudioType.ROTATE_TABLE);
		refreshView();
	}

	private void onRotateOver()
	{
		state = State.PRIZE;
		MonoInstance<AudioController>.instance.stop(AudioType.ROTATE_TABLE);
		uiGetter.txtPrize.text = getPrizeStr(prizeIndex);
		refreshView();
	}

	/// <summary>
	/// 领取奖品
	/// </summary>
	private void claim()
	{
		// Only a prize that is showing can be claimed, so repeated Claim presses add it once.
		if(state != State.PRIZE)
			return;
		int count = PRIZE_COUNTS[prizeIndex];
		switch(PRIZE_TYPES[prizeIndex])
		{
		case BonusType.MONEY:
			GameData.money += count;
			break;
		case BonusType.HEALTH_BAG:
			GameData.healthBags += count;
			break;
		case BonusType.HAND_GRENADE:
			GameData.handGrenades += count;
			break;
		case BonusType.LAND_MINE:
			GameData.landmines += count;
			break;
		}
		GameData.saveAllData();
		MonoInstance<AudioController>.instance.play(AudioType.CLAIM_BONUS);
		state = State.IDLE;
		refreshView();
	}

	private string getPrizeStr(int index)
	{
		switch(PRIZE_TYPES[index])
		{
		case BonusType.MONEY:
			return "+" + PRIZE_COUNTS[index];
		default:
			return "x" + PRIZE_COUNTS[index];
		}
	}

	private void refreshView()
	{
		uiGetter.txtRemainCount.text = GameData.remainRotateTableCount.ToString();
		uiGetter.ojPrize.SetActiveRecursively(state == State.PRIZE);
		// Rotate is enabled only while idle with spins left.
		uiGetter.btRotate.GetComponent<UIButton>().isEnabled = state == State.IDLE && GameData.remainRotateTableCount > 0;
	}

	private void Update()
	{
		if(state == State.ROTATING)
		{
			timeFlag += Time.deltaTime;
			float t = Mathf.Clamp01(timeFlag / rotateTime);
			//先快后慢
			float factor = 1f - (1f - t) * (1f - t) * (1f - t);
			uiGetter.btTable.transform.localEulerAngles = new Vector3(0f, 0f, Mathf.Lerp(fromAngle, toAngle, factor));
			if(t >= 1f)
			{
				onRotateOver();
			}
		}
	}
}
