/*
 * Groups the mission item views that belong to one chapter page.
 */
using UnityEngine;

public class UIChapterItemsHolder : MonoBehaviour {
    public UIChapterMissionItem[] items;
}
