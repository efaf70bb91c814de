/*
 * Holds text-splitting and ref-string experiments.
 */
using UnityEngine;

public class testTextAsset : MonoBehaviour {
	public TextAsset textAsset;
	public string[] lines;
    public string s;
	void Start () {
        tStr(ref s);
	}

    /// <summary>
    /// Because the string is passed by ref, the appended text replaces the caller's field s.
    /// </summary>
    public void tStr(ref string ss) {
        ss += "aaaaaaaaaaaaaaaa";
    }

	/// <summary>
	/// Splits only on '\n', so any '\r' stays at the line ends.
	/// </summary>
	public string[] splitLines(string text){
		char[] s = {'\n'};
		return text.Split(s);
	}
	void Update () {
        
	}
}
