/*
 * Holds the chapter screen's widget references. In init it clones the first page of mission items
 * into three more pages placed 1280 units apart, then flattens all pages' items into missionItems
 * in page order.
 */
using UnityEngine;

public class UIChapterGetter : MonoBehaviour {
    // Top
    public GameObject btBack;
    public GameObject btLastChapter;
	public GameObject btNextChapter;
    public UILabel txtChapter;
    public UIChapterItemsHolder chapterOne;
    public UIChapterItemsHolder[] holders;
	public UIChapterMissionItem[] missionItems;
	public UIChapterList chapterList;

    public UILabel txtStarCount;
    public Animation animHintCollectStar;
    public UILabel txtHintCollectStar;
    public UISprite imgHintCollectStar;

    public Transform commingSoon;
    public GameObject bkbutton;
    public GameObject tip;

    public void init()
    {
	    // Four pages in total; this replaces any holders array assigned in the inspector.
	    holders = new UIChapterItemsHolder[4];
        holders[0] = chapterOne;
        // The coming-soon panel is placed right after the last page, in page slot 4.
        commingSoon.localPosition =new Vector3( 1280 * 4, 0, 0);
        for (int i = 1; i < holders.Length; ++i)
        {
            GameObject holderObj = Instantiate(chapterOne.gameObject) as GameObject;
            holderObj.name = chapterOne.name + (i + 1);
            // Clones get the same parent and unit scale as the original, so they line up on the
            // 1280-unit grid.
            holderObj.transform.parent = chapterOne.transform.parent;
            holderObj.transform.localScale = Vector3.one;
            holderObj.transform.localPosition = new Vector3(i * 1280, 0, 0);
            holders[i] = holderObj.GetComponent<UIChapterItemsHolder>();
        }
        // Renamed last, so the clones take the base name plus 2 to 4 and the original ends with 1.
        chapterOne.name = chapterOne.name + 1;

        // Sized from the first page's item count; the index is page * count + slot, so with 10
        // items, page 1 slot 3 lands at 13.
        missionItems = new UIChapterMissionItem[holders.Length * holders[0].items.Length];
        for (int i = 0; i < holders.Length; ++i)
        {
            for(int j = 0; j < holders[i].items.Length; ++j)
            {
                missionItems[i * holders[i].items.Length + j] = holders[i].items[j];
            }
        }
    }
}
