/*
 * Blinks by shifting the material's main texture offset to a closed frame, then back to the open
 * frame 0.1 seconds later via Invoke, while Update schedules each blink after a random wait.
 */
using System;
using UnityEngine;

public class Blink : MonoBehaviour
{
	public Material mat;

	private float timer;

	public float tick = 1f;

	private bool eyeopenstate = true;

	private Vector2 openoffset = Vector2.zero;

	private Vector2 closeoffset = new Vector2(0.25f, 0f);

	private void OnEnable()
	{
		timer = Time.time + tick + UnityEngine.Random.value;
		mat.SetTextureOffset("_MainTex", openoffset);
		eyeopenstate = true;
	}

	private void Update()
	{
		if (timer < Time.time)
		{
			// The next blink comes tick to tick+2 seconds away, so a tick of 1 gives a gap of 1 to
			// 3 seconds.
			timer = Time.time + tick + 2f * UnityEngine.Random.value;
			BlinkBlink();
		}
	}

	private void BlinkBlink()
	{
		if (eyeopenstate)
		{
			base.CancelInvoke("OpenEye");
			mat.SetTextureOffset("_MainTex", closeoffset);
			eyeopenstate = false;
			base.Invoke("OpenEye", 0.1f);
		}
	}

	private void OpenEye()
	{
		if (!eyeopenstate)
		{
			mat.SetTextureOffset("_MainTex", openoffset);
			eyeopenstate = true;
		}
	}

	private void OnDisable()
	{
		base.CancelInvoke("OpenEye");
	}
}
