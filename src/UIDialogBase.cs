/*
 * Routes a dialog's button down, up and click events to its owning screen when uiOwer is set, and
 * to the dialog's own handlers otherwise.
 */
using UnityEngine;

public class UIDialogBase : UIBase
{
    public UIBase uiOwer;

    protected override void registerButtonEvent(MyButton bt)
    {
        if (uiOwer != null)
        {
            bt.registerButtonDownEvent(uiOwer.onButtonDown);
            bt.registerButtonUpEvent(uiOwer.onButtonUp);
            bt.registerButtonClickEvent(uiOwer.onButtonClick);
        }
        else
        {
            bt.registerButtonDownEvent(onButtonDown);
            bt.registerButtonUpEvent(onButtonUp);
            bt.registerButtonClickEvent(onButtonClick);
        }
    }
}
