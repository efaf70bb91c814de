/*
 * Displays one mission button on the chapter map. setStateView switches the button sprite, star
 * row, number label and night icon between locked, in progress and done. setStars lights stars
 * against their empty background slots.
 */
using UnityEngine;

public class UIChapterMissionItem : MonoBehaviour {
    public GameObject btMission;
    public UISprite[] imgStars;
    public Texture texLocked;
    public Texture texGunner;
    public Texture texHighway;
    public UILabel txtNum;
    public UISprite imgNightMode;
	public UISprite currentmission;

	public GameObject starbk;
	public UISprite[] imgstarsbk;

    // Local var
    private int currentViewState = -1;
    /*
     * state
     * 0: locked
     * 1: unlock but not done
     * 2: unlock and done
     * 
     * star: 0-3
     * isNightMode: bool
     */
    public void setStateView(int state, bool isNightMode)
    {
        // Work is skipped when the state is unchanged, so a new isNightMode value alone does not
        // update the night icon; the initial value of -1 lets the first call through.
        if (currentViewState != state)
        {
            currentViewState = state;
            if (state == 0)
            {
				// UIChapter also checks this sprite name to place the current-mission marker.
				btMission.GetComponent<UIButton>().normalSprite = "icon_map_lock";
				// The locked icon is resized to 36x42; states 1 and 2 set no dimensions here.
				btMission.transform.GetComponent<UISprite>().SetDimensions(36, 42);
                starbk.SetActive(false);
                for (int i = 0; i < imgStars.Length; ++i)
                {
                    imgStars[i].enabled = false;
                }
                txtNum.enabled = false;
            }
            else if (state == 1)
            {
				btMission.GetComponent<UIButton>().normalSprite = "icon_map_doing";
                starbk.SetActive(true);
                txtNum.enabled = true;
            }
            else
            {
				btMission.GetComponent<UIButton>().normalSprite = "icon_map_done";
                starbk.SetActive(true);
                txtNum.enabled = true;
            }

            // The night icon never shows on a locked mission.
            if (state == 0)
            {
                imgNightMode.enabled = false;
            }
            else
                imgNightMode.enabled = isNightMode;
        }
    }

    public void setStars(int starCount)
    {
        // Example: starCount 2 with three slots lights stars 0 and 1 and shows the empty
        // background for slot 2; imgstarsbk must be at least as long as imgStars.
        for (int i = 0; i < imgStars.Length; ++i)
        {
            if (i < starCount)
            {
                imgStars[i].enabled = true;
                imgstarsbk[i].enabled = false;
            }
            else
            {
                imgStars[i].enabled = false;
                imgstarsbk[i].enabled = true;
            }
        }
    }
}
