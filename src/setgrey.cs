using UnityEngine;

public class setgrey : MonoBehaviour 
{
	public UISprite a;
	public UISprite c;

	// Use this for initialization
	void Awake () {
		if (a != null)
        {
            a.SetGray(true);
        }
        if (c != null)
        {
            c.SetGray(true);
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    void Start()
    {
       
    }

}
