/*
 * Holds the widgets of the game-over panel and connects its exit, restart, continue and lottery
 * buttons to UIbuttonClick on one of two state-controller singletons. Awake picks
 * GameStateController in ENDLESS_G mode, or outside the endless modes when
 * GameController.isMissionGunner is true for GameData.currentMission. Every other case uses
 * H_GameStateController. OnDestroy repeats the same choice to remove the four handlers. The
 * result, record and lottery fields are only held here; nothing in this class reads or writes
 * them.
 */
using UnityEngine;

public class UIGameFailedGetter : MonoBehaviour {
	public GameObject btRestart;
	public GameObject btExit;
	public GameObject btContinue;

	public Animation[] resultAnims;
	public UISprite[] imgResultIcons;
	public UILabel[] txtResultNums;
	public UILabel txtDistance;
	public UILabel txtKilled;
	public UILabel txtMoney;
	public UILabel txtHealthBag;
	public UILabel txtHandGrenade;
	public UILabel txtLandmine;
	public Transform resultsTrans;
	
	public GameObject ojRecord;
	public Animation animRecordCurrent;
	public UILabel txtRecordBest;
	public UILabel txtRecordCurrent;
	public GameObject imgRecordCurrentBack;
	public GameObject imgNewRecord;
	
	public GameObject ojNoUse;
	 public GameObject Lottery ;
	public UILabel txtLotteryCount;

	void Awake () {
		// The branch depends on the static GameController.gameMode and GameData.currentMission at
		// the moment Awake runs. OnDestroy reaches the same controller only if both values are
		// still the same then.
		if (GameController.gameMode == GameMode.ENDLESS_G || GameController.gameMode == GameMode.ENDLESS_H)
		{
			if (GameController.gameMode == GameMode.ENDLESS_G)
			{
				// OnDestroy builds a fresh delegate from the same instance and method for each
				// button. In C#, such delegates compare equal to the ones added here.
				UIBase.AddBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
			}
			else
			{
				UIBase.AddBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
			}
		}
		else
		{
			// Outside the endless modes, the mission type alone selects the controller. This
			// branch registers the same four buttons as the endless branch, only in a different
			// order.
			if (GameController.isMissionGunner(GameData.currentMission))
			{
				UIBase.AddBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
			}
			else
			{
				UIBase.AddBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.AddBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
			}
		}
		
	}
	
	void OnDestroy(){
		// Removal happens only while both controller singletons are non-null. If either is gone,
		// nothing is removed, which also keeps the branches below from dereferencing a null
		// instance.
		if (MonoInstance<GameStateController>.instance == null)
			return;
		if (MonoInstance<H_GameStateController>.instance == null)
			return;
		// Mirrors the branch choice in Awake, so each handler is removed from the controller it
		// was added to.
		if (GameController.gameMode == GameMode.ENDLESS_G || GameController.gameMode == GameMode.ENDLESS_H)
		{
			if (GameController.gameMode == GameMode.ENDLESS_G)
			{
				UIBase.RemoveBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
			}
			else
			{
				UIBase.RemoveBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
			}
		}
		else
		{
			if (GameController.isMissionGunner(GameData.currentMission))
			{
				UIBase.RemoveBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<GameStateController>.instance.UIbuttonClick));
			}
			else
			{
				UIBase.RemoveBtnDelegateEvent(btExit, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btRestart, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(Lottery, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
				UIBase.RemoveBtnDelegateEvent(btContinue, new UIEventListener.VoidDelegate(MonoInstance<H_GameStateController>.instance.UIbuttonClick));
			}
		}
	}
}
