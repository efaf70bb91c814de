/*
 * Connects an on-screen emit button to an Emitter. A click calls onSingleEmit, and press and
 * release call onStartPersistEmit and onEndPersistEmit. enableInput and disableInput toggle the
 * button's UIButton.isEnabled, which emitters use to block firing while reloading or out of ammo.
 */
using UnityEngine;

public class EmitterInput : MonoBehaviour {

    public GameObject btEmit;
    public Emitter emitter;

    public void disableInput()
    {
        btEmit.transform.GetComponent<UIButton>().isEnabled = false;
    }

    public void enableInput()
    {
        btEmit.transform.GetComponent<UIButton>().isEnabled = true;
    }

    public void onEmitBtClick(GameObject bt)
    {
        emitter.onSingleEmit();
    }

    public void onEmitBtDown(GameObject bt, bool ispressed)
    {
        if (ispressed)
        {
            emitter.onStartPersistEmit();
        }
        else
        {
            emitter.onEndPersistEmit();
        }
    }

    public void onEmitBtUp(GameObject bt, bool ispressed)
    {
        emitter.onEndPersistEmit();
    }

    void Start () {
        if (this.btEmit != null)
        {
            UIBase.AddBtnDelegateEvent(this.btEmit, onEmitBtClick);
            // Both handlers go on the same button, so one tap reaches both the click path and the
            // press/release path.
            UIBase.AddBtnDelegateEvent(this.btEmit, onEmitBtDown);
        }
    }
	
	void Update () {
	}

    /// <summary>
    /// Maps left mouse press and release to the start and end of persistent emit, and always
    /// returns false.
    /// </summary>
    public bool updateWindowInput()
    {
        if (Input.GetMouseButtonDown(0))
        {
            emitter.onStartPersistEmit();
        }
        else if (Input.GetMouseButtonUp(0))
        {
            emitter.onEndPersistEmit();
        }

        return false;
    }
 
}
