using UnityEngine;

public class PresetPos : MonoBehaviour {
	//the value is followed by Area Controller property children position
	public CarDirection atCarDirection;
}
