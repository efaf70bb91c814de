/*
 * Drives the career chapter-selection screen. show() switches to career mode, sets each mission
 * button's lock and star look, jumps the sliding chapter list to the saved chapter and totals the
 * earned stars. Button handlers are attached in OnEnable and detached in OnDisable and OnDestroy,
 * and every click lands in OnClick. OnClick pages chapters through UIChapterList, hides the star
 * hint, or starts a mission by setting the career level and loading the next scene. Starting the
 * first mission of a chapter is gated by the star total cached in starCount, so refreshStarCount
 * must have run before such a click.
 */
using UnityEngine;
using Sponge;
using System.Security.Cryptography;
using System.Xml.Serialization;

public class UIChapter : UIBase
{
    /// <summary>
    /// Component on the instantiated prefab that holds every widget reference; it is set in
    /// internalCreateUI and cleared by internalSetUIGetterNull, and the event methods below
    /// dereference it without a null check.
    /// </summary>
    public UIChapterGetter uiGetter;
    /// <summary>
    /// Set by the first Awake; a later instance only logs a warning and leaves this pointing at the
    /// first one, and OnDestroy clears it.
    /// </summary>
    public static UIChapter instance;
    /// <summary>
    /// Zero-based index of the chapter page on screen; it changes by one only when UIChapterList
    /// accepts a move, which keeps the label and arrow buttons in step with the scroll position.
    /// </summary>
    public int currentChapter;
    /// <summary>
    /// Sum of stars over the missions before the highest unlocked one, cached by refreshStarCount
    /// and compared with the chapter unlock thresholds in OnClick.
    /// </summary>
    private int starCount;

    public void WatchVideo()
    {	
	    // WatchSuccess is passed as the callback, so coins are granted only when the ad call
	    // invokes it.
	    CytarenSdk.ShowVideoAd(WatchSuccess);
    }

    private void WatchSuccess()
    {
		// The 500-coin reward is saved at once, and then the header label is refreshed with the
		// new total.
		GameData.money += 500;
		GameData.saveAllData();
	    UIHead.instance.refreshMoney(GameData.money);
    }

	// Operate when UI is being Open
	public override void show()
	{
		base.show();

		// Five pages for the sliding list at 1280 units each: move2next refuses once x is below
		// -4*1280 + 0.001, which is the case on the fifth page (x = -5120).
		uiGetter.chapterList.chapterCount = 5;
		// Mission buttons are rebuilt before the list is positioned, so each one shows its current
		// lock and star state.
		refreshChapterListView();
		Platform.showFeatureView();
		GameController.gameMode = GameMode.CAREER;
		// Resumes on the chapter index stored by GameController; showChapter places the list there
		// without animation, at x = -index * 1280.
		currentChapter = GameController.getChapterIndex();
		uiGetter.chapterList.showChapter(currentChapter);
		refreshChapterTxt();
		refreshLastNextBt();
		refreshMissionTxt();
		refreshStarCount();
		// The star hint tip starts hidden each time the screen opens.
		uiGetter.tip.SetActive(false);
	}

	// Operate when UI is being CLosed
	public override void hide()
	{
		base.hide();
		Platform.hideFeatureView();
        CytarenSdk.Instance.CloseBanner();
    }

	public override void showImp()
	{
		base.showImp();

		UIHead.instance.showImp();
        CytarenSdk.Instance.CloseBanner();
        // The banner is closed and requested again each time this screen becomes visible.
        CytarenSdk.Instance.ShowBanner(1, 0);
	}

	// Generate UI from Pref
	protected override void internalCreateUI()
	{
		// Create UI from Prefab in Resource
		GameObject ojUI = creator.createUI(transform, prefabName);
		// get script from created object
		if (ojUI != null) {
			// Skipped when creation returned null, in which case uiGetter keeps its previous
			// value.
			uiGetter = ojUI.GetComponent<UIChapterGetter>();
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

	/// <summary>
	/// Left empty: this screen's buttons use UIEventListener delegates routed to OnClick rather
	/// than the MyButton path.
	/// </summary>
	public override void onButtonClick(MyButton bt)
	{
	}

	protected override void onInternalUIInit()
	{
		// init builds missionItems from the page holders, so it must run before anything iterates
		// missionItems.
		uiGetter.init();

		// Operation after UI is created
		base.onInternalUIInit();
	}

	protected void Awake()
	{
		if (instance != null && instance != this)
		{
			Debug.LogWarning(instance.name + " instance should be singleton!");
		}
		else
		{
			instance = this;
		}
	}

	// Destroy self object
	protected void OnDestroy()
	{
		// Mirrors the OnEnable registrations for the arrow and mission buttons when the object is
		// destroyed.
		RemoveBtnDelegateEvent(uiGetter.btLastChapter, new UIEventListener.VoidDelegate(this.OnClick));
		RemoveBtnDelegateEvent(uiGetter.btNextChapter, new UIEventListener.VoidDelegate(this.OnClick));

		for (int i = 0; i < uiGetter.missionItems.Length; ++i)
		{
			RemoveBtnDelegateEvent(uiGetter.missionItems[i].btMission, new UIEventListener.VoidDelegate(this.OnClick));
		}

		instance = null;
	}

	void OnEnable()
	{
		// Each registration here has a matching removal for the same button in OnDisable.
		AddBtnDelegateEvent(uiGetter.btLastChapter, new UIEventListener.VoidDelegate(this.OnClick));
		AddBtnDelegateEvent(uiGetter.btNextChapter, new UIEventListener.VoidDelegate(this.OnClick));
		AddBtnDelegateEvent(uiGetter.bkbutton, new UIEventListener.VoidDelegate(this.OnClick));

		for (int i = 0; i < uiGetter.missionItems.Length; ++i)
		{
			AddBtnDelegateEvent(uiGetter.missionItems[i].btMission, new UIEventListener.VoidDelegate(this.OnClick));
		}


	}

	void OnDisable()
	{
		RemoveBtnDelegateEvent(uiGetter.btLastChapter, new UIEventListener.VoidDelegate(this.OnClick));
		RemoveBtnDelegateEvent(uiGetter.btNextChapter, new UIEventListener.VoidDelegate(this.OnClick));
		RemoveBtnDelegateEvent(uiGetter.bkbutton, new UIEventListener.VoidDelegate(this.OnClick));

		for (int i = 0; i < uiGetter.missionItems.Length; ++i)
		{
			RemoveBtnDelegateEvent(uiGetter.missionItems[i].btMission, new UIEventListener.VoidDelegate(this.OnClick));
		}

        // The banner is also closed whenever this component is disabled.
        CytarenSdk.Instance.CloseBanner();
    }

	// All event be operate in UI with event regert in OnEnable and remove in Ondisable will be received here
	private void OnClick(GameObject bt)
	{
		// Buttons are told apart by reference; a click that matches none of the explicit branches
		// is checked against the unlocked mission buttons.
		if(bt == uiGetter.bkbutton)
		{
			uiGetter.tip.SetActive(false);
		}
		else if (bt == uiGetter.btBack)
		{
			UISwitcher.instance.backToLastUI();
		}
		else if (bt == uiGetter.btLastChapter)
		{
			// move2last returns false while an animation is running or when the list is already on
			// the first page (x near 0), so the index changes only when the list really moves.
			if (UIChapterList.instance.move2last())
			{
				currentChapter--;
				refreshChapterTxt();
				refreshLastNextBt();
			}
		}
		else if (bt == uiGetter.btNextChapter)
		{
			if (UIChapterList.instance.move2next())
			{
				currentChapter++;
				refreshChapterTxt();
				refreshLastNextBt();
			}
		}
		else
		{
			// Only unlocked missions are searched, from index 0 up to getUnlockedMission
			// inclusive, so clicks on locked buttons do nothing.
			for (int i = 0; i <= GameController.getUnlockedMission(); ++i)
			{
				GameObject btMission = uiGetter.missionItems[i].btMission;
				if (bt == btMission)
				{
					// Lock Logic
					if (i == GameController.getUnlockedMission() && i % 10 == 0)
					{
						int chapterIndex = i / 10;
						if (starCount < GameController.chapterUnlockNeedStarCount[chapterIndex])
						{
							showStarHint(GameController.chapterUnlockNeedStarCount[chapterIndex]);
							return;
						}
					}

					// Mode and level are written to GameController before the scene load is
					// triggered.
					GameController.mainMenuOutMode = 1;
					GameController.setCareerLevel(i);
					GameController.loadNextScene();

					// Analytics event named with the 1-based mission number, so i = 0 reports
					// "mission1".
					Umengdata.StartLevel("mission" + (i + 1));
					break;
				}
			}
		}
	}

    // Refresh chapter list data (Call it after enable)
    // 1. View when chapter is enable
    // 2. Enable last button
    private void refreshChapterListView()
    {
        // Missions past the unlocked index get state 0 (locked). Unlocked missions get their
        // stars, then state 1 if isMissionGunner is true and state 2 otherwise. The night flag is
        // read per index, so missionNightModeList must be at least as long as missionItems.
        for (int i=0; i<uiGetter.missionItems.Length; ++i)
        {
			bool isNightMode = GameController.missionNightModeList[i];
            if (i <= GameController.getUnlockedMission())
            {
                uiGetter.missionItems[i].setStars(GameController.getMissionStar(i));
	            if (GameController.isMissionGunner(i))
	            {
		            uiGetter.missionItems[i].setStateView(1, isNightMode);
	            }
	            else
	            {
		            uiGetter.missionItems[i].setStateView(2, isNightMode);
	            }
            }
            else
            {
                uiGetter.missionItems[i].setStateView(0, isNightMode);
            }
        }
        // A second pass marks the current-mission sprite: item i shows it only when it is not
        // locked and item i+1 is, detected through the lock sprite name that setStateView writes.
        // Example: with missions 0 to 5 unlocked, only item 5 shows the marker.
        for (int i=0; i<uiGetter.missionItems.Length - 1; ++i)
        {
            if (uiGetter.missionItems[i].btMission.GetComponent<UIButton>().normalSprite != "icon_map_lock"
                && uiGetter.missionItems[i + 1].btMission.GetComponent<UIButton>().normalSprite == "icon_map_lock")
            {
                uiGetter.missionItems[i].currentmission.GetComponent<UISprite>().enabled = true;
            }
            else
                uiGetter.missionItems[i].currentmission.GetComponent<UISprite>().enabled = false;
        }
        // The final item has no successor to compare, so its marker is always hidden, even when
        // every mission is unlocked.
        uiGetter.missionItems[uiGetter.missionItems.Length - 1].currentmission.GetComponent<UISprite>().enabled = false;
    }

	// Data = chapter index
	// Chapter count from 1 to 9
	private void refreshChapterTxt()
	{
		// Shown 1-based, so currentChapter 0 displays "LEVEL 1".
		uiGetter.txtChapter.text = "LEVEL " + (currentChapter + 1);
	}

	// Disable last or next button when reach first or last chapter
	private void refreshLastNextBt()
	{
		// Index 0 disables the back arrow, and index 8 is treated as the last chapter and disables
		// the next arrow.
		if (currentChapter == 0)
		{
			uiGetter.btLastChapter.GetComponent<UIButton>().isEnabled = false;
			uiGetter.btNextChapter.GetComponent<UIButton>().isEnabled = true;
		}
		else if (currentChapter == 8)
		{
			uiGetter.btLastChapter.GetComponent<UIButton>().isEnabled = true;
			uiGetter.btNextChapter.GetComponent<UIButton>().isEnabled = false;
		}
		else
		{
			uiGetter.btLastChapter.GetComponent<UIButton>().isEnabled = true;
			uiGetter.btNextChapter.GetComponent<UIButton>().isEnabled = true;
		}

	}

	// Mission numbers start from 1
	private void refreshMissionTxt()
	{
		for (int i = 0; i<uiGetter.missionItems.Length; i++)
        {
			// Labels are 1-based across the whole flattened list, so index 10 reads "Mission 11".
			uiGetter.missionItems[i].txtNum.text = "Mission " + (i + 1);
        }
	}

	// Refresh self star count value when UI is showing
	private void refreshStarCount()
	{
		int totalStar = 0;

		// The bound is exclusive, so the highest unlocked mission's own stars are not counted.
		// Example: unlocked index 3 sums missionStarList[0] to missionStarList[2].
		for (int i = 0; i < GameController.getUnlockedMission(); ++i)
		{
			totalStar += GameData.missionStarList[i];
		}

		starCount = totalStar;

		uiGetter.txtStarCount.text = totalStar.ToString();
	}

	private void showStarHint(int needCount)
	{
		uiGetter.txtHintCollectStar.text = "Collect " + needCount + " stars to unlock";
		uiGetter.tip.SetActive(true);
		uiGetter.animHintCollectStar.Play();
	}

	void Update()
	{
		// On a primary click or touch, if the hint label is enabled and its show animation has
		// finished, the hide clip plays; the isPlaying check keeps a tap from cutting the show
		// animation short.
		if (Input.GetMouseButtonDown(0))
		{
			if (uiGetter.txtHintCollectStar.enabled && !uiGetter.animHintCollectStar.isPlaying)
			{
				uiGetter.animHintCollectStar.Play("ui_chapter_star_hint_hide");
			}
		}
	}
}
