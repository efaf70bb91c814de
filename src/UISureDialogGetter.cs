/*
 * Holds the dialog's OK and Cancel buttons and its label.
 */
using UnityEngine;

public class UISureDialogGetter : MonoBehaviour {
	public GameObject btOk;

	public GameObject btCancel;

	public UILabel txtDescribe;
}
