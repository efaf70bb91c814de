/*
 * Base for the carport switchers. Every hook is an empty virtual, so subclasses override only the
 * ones they need.
 */
using UnityEngine;

public class P_SwitcherBase : MonoBehaviour {

    public int type;

    public virtual void hideFeature() {
    }

    public virtual void onEnter() {
    }

    public virtual void showFeature() {
    }

    public virtual void toIndex(int index, bool needSwitchFeature) {
    }

    public virtual void toLast() {
    }

    public virtual void toNext() {
    }
}
