/*
 * Shows or hides a reconnect indicator; while it is active, Update spins the wheel sprite 2
 * degrees about the Z axis every frame.
 */
using UnityEngine;
using Mogo.Util;

public class UIToolReconnect : MonoBehaviour
{
	public UISprite wheel;

	private float updategap = 0;
	 

	public void Show()
	{
		if (!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}
		 
	}

	public void Hide()
	{
		if (gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}
	}

	void Update()
	{
		updategap = Time.realtimeSinceStartup;
		wheel.transform.localEulerAngles += Vector3.forward * 2;
	}
}
