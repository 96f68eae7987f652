/*
 * Holds a mission entry's background sprite, description label and press callback.
 */
using UnityEngine;
using System;

public class missionTemplate : MonoBehaviour {

	public UISprite bg;
	public UILabel desc;
	 
	public System.Action OnPress;
}
