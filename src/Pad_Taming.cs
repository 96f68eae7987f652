using UnityEngine;
using Cross;


/// <summary>
/// Start and Update are empty, so this component adds no behaviour of its own to PadBase.
/// </summary>
public class Pad_Taming : PadBase {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
