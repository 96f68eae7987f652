/*
 * Drives the login screen: SDK or account login, registration, the announcement popup, server
 * selection, and the hand-off to character creation once the server returns the character list.
 * Awake registers OnLoginResOk for the login reply, and Start either begins the SDK login or
 * prepares the socket ciphers. _ShowWait fills SystemManager.serverList (sid to url) from
 * SystemManager.serverData; the enter-server handlers look up that map, so it must be filled
 * before any of them runs. The server pages, the last-login entry and the recommended entry all
 * read serverData, whose newest entry is taken to be its last. All four enter-server buttons share
 * one one-second click cooldown.
 */
using UnityEngine;
using System.Collections;
using Mogo.Util;
using System.Collections.Generic;
using LitJson;
using SimpleJSON;
using NetSocket;
using System;

/// <summary>
/// Only one instance is reachable through Instance: Awake stores it and OnDestroy clears it.
/// </summary>
public class LoginPanel : MonoBehaviour {
	public bool IsSdk = false;
	public GameObject sdklogin;
	/// <summary>
	/// Number of ten-server pages. ShowServerArea recomputes it each time the server list opens.
	/// </summary>
	private int serverArea = 1;
	public UIInput _username;
	public UIInput _password;
	public UIInput _reg_username;
	public UIInput _reg_password;
	public UIInput _reg_rpassword;
	public UITexture background;
	public GameObject bg;
	public GameObject login;
	public GameObject server;
	public GameObject reg;
	public GameObject waitPanel;
	public GameObject notice;
	public GameObject tips;
	public GameObject diaglog;
	public GameObject agreement;
	public GameObject agreement_confirm;
	public UIButton agree, dontagree, agreementBtn, readed;
	public bool _isFirstTime = false;
	public GameObject waitTips;
	public UIToggle toggle_tmp;
	public UIButton btn_tmp;
	public UIToggle btn_lastLogin;//选择的服务器名称
	public UIToggle btn_tuijian;
	public UILabel quick_label;
	public GameObject toggleParent;
	public GameObject btnParent;
	public GameObject btn_Login;
	public GameObject ReturnBtn;
	private static LoginPanel _instance;
	public static bool AnouncementShowed = false;
	/// <summary>
	/// Time (realtimeSinceStartup) of the last accepted enter-server click. For example, with an
	/// accepted click at 10.0, a click at 10.8 is ignored because 0.8 is not above 1.0, and a click
	/// at 11.2 is accepted.
	/// </summary>
	private float cacheServer = 0.0f;

	public static LoginPanel Instance
	{
		get { return _instance; }
	}

	void Awake()
	{
		_instance = this;
		// Login replies go to OnLoginResOk through the dispatcher, so it runs whenever that
		// message arrives while this handler is registered.
		MessageDispatch.Dispatcher.Register<NetSocket.Request.s2c_ret_login>(OnLoginResOk);

		// IsSdk is assigned true just before the test, so this branch shows the SDK login object
		// and hides the plain background and login form.
		IsSdk = true;
		if(IsSdk)
		{
			sdklogin.SetActive(true);
			bg.SetActive(false);
			login.SetActive(false);
		}
		else
		{
			sdklogin.SetActive(false);
			bg.SetActive(true);
			login.SetActive(true);
		}
	}

	void Start()
	{
		// Fills the account fields from PlayerPrefs before any login path reads them.
		GetUserName();
        PlatformSdkManager.Instance.SDKEventPoint("Game_Login_Start");
        StartCoroutine(LoadScene("loginland"));
        StartCoroutine(PlayMusic());
		ReturnBtn.SetActive(false);
		if (SystemManager.instance.isLoginSDK)
		{
			// Without a stored username, the SDK login payload uses the "getlist" placeholders for
			// uid, token and channel id. Otherwise it sends the stored username, password and
			// channel id. Either way, a non-empty SDK ParamLogin takes precedence.
			if (ExtensionMethods.IsNullOrEmpty(SystemManager.Username))
			{
				if(ExtensionMethods.IsNullOrEmpty(PlatformSdkManager.Instance.Connector.ParamLogin))
				{
					StartCoroutine(SystemManager.instance._SDKDoLogin("{\"uid\":\"getlist\",\"token\":\"getlist\",\"channelid\":\"getlist\"}"));
				}else{
					SystemManager.instance.SDKDoLogin();
				}
			}
			else
			{
				if(ExtensionMethods.IsNullOrEmpty(PlatformSdkManager.Instance.Connector.ParamLogin))
				{
					StartCoroutine(SystemManager.instance._SDKDoLogin("{\"uid\":\"" + SystemManager.Username + "\",\"token\":\"" + SystemManager.Password + "\",\"channelid\":\"" + SystemManager.SDKCID + "\"}"));
				}else{
					SystemManager.instance.SDKDoLogin();
				}
			}
		}
		else
		{
			// On the non-SDK path, the wait/announcement flow starts only when a server map
			// already exists. The ciphers are set up either way.
			if (SystemManager.serverList != null && SystemManager.serverList.Count > 0)
			{
				ShowWait();
			}
			securitySet();
		}
	}

	private IEnumerator LoadScene(string sceneName)
	{
        // Waits until the asset bundle system is ready. An empty scene name is rejected only after
        // that wait.
        while (!GameManager.AssetbundleNewInitialized)
        {
            yield return null;
        }

		if (string.IsNullOrEmpty(sceneName))
		{
			Debug.Log(sceneName + " obj is empty");
			yield break;
		}

        AssetBundles.ABLoadInfo ab = GameManager.assetBundleNew.CreatScene(sceneName, true, true, false, true);
        while (!ab.IsDone)
        {
            yield return null;
        }

        // After the scene finishes loading, the terrain world manager (when present) is told to
        // unload the scene of the same name.
        if (GameManager.terrainWorldManager != null)
        {
            GameManager.terrainWorldManager.UnloadScene(sceneName);
        }
	}

    private IEnumerator PlayMusic()
    {
        while (!GameManager.AssetbundleNewInitialized)
        {
            yield return null;
        };
        GameManager.audioManager.PlayPeristSoundWithName("loginmusic", "kaichang", true, false);
    }

	public void OnToggleLogReg()
	{
		// Reacts only to the toggle being switched on. The toggle's object name decides whether
		// the login or the registration form is shown.
		if (UIToggle.current.value)
		{
			if (UIToggle.current.name == "tog_login")
			{
				reg.SetActive(false);
				login.SetActive(true);
			}
			else if (UIToggle.current.name == "tog_reg")
			{
				reg.SetActive(true);
				login.SetActive(false);
			}
		}
	}

	void securitySet()
	{
		// Builds one Crypt for encryption and a second, separate one for decryption from the same
		// key bytes and type. createCrypt returns null when Init fails, so either handle on
		// ClientHandle can end up null.
		MsgStream stream = new MsgStream();
		stream.WriteBytesText(SystemManager.instance.Securitykey);
		var aes = createCrypt(SystemManager.instance.Securitytype, stream, stream.OutByte());
		NetworkManager.ClientHandle.encrypt = aes;

		MsgStream stream2 = new MsgStream();
		stream2.WriteBytesText(SystemManager.instance.Securitykey);
		var aesDec = createCrypt(SystemManager.instance.Securitytype, stream2, stream2.OutByte());
		NetworkManager.ClientHandle.decrypt = aesDec;
	}

	public Crypt createCrypt(int type, MsgStream data, byte[] b)
	{
		var crypt = new Crypt();
		if (!crypt.Init(type, data, b))
			return null;

		return crypt;
	}

	public void OnClickServer()
	{
		// The server id comes from the button name. For example, "Btn_12" yields 12. A name that
		// isn't "Btn_" followed by digits makes Convert.ToInt32 throw.
		int sid = Convert.ToInt32(UIButton.current.name.Replace("Btn_", string.Empty));

		PlayerPrefs.SetInt("lastLogin", sid);
		SystemManager.sid = sid;

		if (server.activeSelf)
		{
			server.SetActive(false);
		}

		// Reads the just-saved "lastLogin" back through GetServerByType, so the label shows the
		// chosen server's name.
		quick_label.text = GetServerByType("lastLogin")["srv_name"].Value;
        PlatformSdkManager.Instance.SDKEventPoint("Game_OnClick_Chose_Server");
	}

	public void OnClickServers()
	{	
		// Username and password both equal to "getlist" mean no real account is set. In that case
		// the click calls DoJoinGameEx instead of entering a server, and the cooldown is skipped.
		if(SystemManager.Username == "getlist" && SystemManager.Password == "getlist")
		{
			SystemManager.instance.DoJoinGameEx();
			return;
		}
		if(Time.realtimeSinceStartup - cacheServer > 1.0f)
		{
			cacheServer = Time.realtimeSinceStartup;
			int sid = Convert.ToInt32(UIButton.current.name.Replace("Btn_", string.Empty));
			// An id missing from serverList does nothing except send the event point.
			if (SystemManager.serverList.ContainsKey(sid))
			{
				SystemManager.sid = sid;
				PlayerPrefs.SetInt("lastLogin", sid);
				StartCoroutine(SystemManager.instance.DoEnter(SystemManager.serverList[sid]));
			}
			PlatformSdkManager.Instance.SDKEventPoint("Game_OnClick_Enter_Server");
		}
	}

	public void OnClickServerListClose()
	{
		server.SetActive(false);
	}

	public void OnClickClose()
	{
		gameObject.SetActive(false);
	}

	public void DoLogin()
	{		
		Debug.Log("DoLogin=====>1");
		sdklogin.SetActive(false);
		Debug.Log("DoLogin=====>2");
		SystemManager.instance.DoJoinGameEx();
	}

	public void RemmberUserName()
	{
		PlayerPrefs.SetString("Name", _username.value);
		// The password is stored under a PlayerPrefs key equal to the username, and GetUserName
		// reads it back the same way.
		PlayerPrefs.SetString(_username.value, _password.value);
	}

	private void GetUserName()
	{
		if (PlayerPrefs.HasKey("Name"))
		{
			_username.value = PlayerPrefs.GetString("Name");
			_password.value = PlayerPrefs.GetString(_username.value);
		}
	}

	/// <summary>
	/// 设置空用户名
	/// </summary>
	[ContextMenu("SetNullUsername")]
	public void SetNullUsername()
	{
		PlayerPrefs.SetString("Name", string.Empty);
		// Clears the saved name and the password entry for the username currently in the field.
		PlayerPrefs.SetString(_username.value, string.Empty);
	}

	public bool isRemmber = true;
	public GameObject btnBg;

	[Range(0f, 10f)]
	[Header("测试")]
	public int publicInt = 100;

	public void OnClickisRemmber()
	{
		if (btnBg.activeSelf)
		{
			btnBg.SetActive(false);
			isRemmber = false;
		}
		else
		{
			btnBg.SetActive(true);
			isRemmber = true;
		}
	}

	public void OnClickSelectServer()
	{
		NGUITools.SetActive(server, true);
		NGUITools.SetActive(login, false);
		NGUITools.SetActive(reg, false);

		ShowServerArea();
	}

	public void ShowWait()
	{
		// The first call in the app's lifetime opens the announcement instead of the wait panel.
		// AnouncementShowed is static, so later panels skip it.
		if (!AnouncementShowed)
		{
			AnouncementShowed = true;
			StartCoroutine(ShowAnouncement(true));
		}
		else
		{
			waitPanel.SetActive(true);
		}

		// When _isFirstTime is set, the agreement confirmation is shown and _ShowWait is deferred
		// to OnClickAgreement.
		if (_isFirstTime)
		{
			agreement_confirm.SetActive(true);
		}
		else
		{
			_ShowWait();
		}
	}

	public void _ShowWait()
	{
		waitPanel.SetActive(true);

		NGUITools.SetActive(bg, false);
		NGUITools.SetActive(login, false);
		NGUITools.SetActive(reg, false);
		quick_label.text = GetServerByType("lastLogin")["srv_name"].Value;

		// Rebuilds the sid-to-url map from serverData. The enter handlers index this map, so they
		// depend on this call having run.
		SystemManager.serverList.Clear();

		for (int i = 0; i < SystemManager.serverData.Count; i++)
		{
			SystemManager.serverList.Add(SystemManager.serverData[i]["sid"].AsInt, SystemManager.serverData[i]["url"].Value);
		}
		Debug.Log("登录回调----------------2");
	}

	public void OnClickQuickLogin()
	{
		Debug.Log("选服----------------1");
		if(Time.realtimeSinceStartup - cacheServer > 1.0f)
		{
			Debug.Log("选服----------------2");
			cacheServer = Time.realtimeSinceStartup;
			PlatformSdkManager.Instance.SDKEventPoint("Game_OnClick_Quick_Login");
			if(SystemManager.Username == "getlist" && SystemManager.Password == "getlist")
			{
				Debug.Log("选服----------------3");
				SystemManager.instance.DoJoinGameEx();
				return;
			}
			Debug.Log("选服----------------4");

			// GetServerByType falls back to the last serverData entry when no valid "lastLogin" is
			// stored, so quick login then enters the newest server.
			SystemManager.sid = (int)GetServerByType("lastLogin")["sid"].AsInt;
			SystemManager.server_name = GetServerByType("lastLogin")["srv_name"].Value;
			DebugTrace.Log("Login:  sid:" + SystemManager.sid + " serverName:" + SystemManager.server_name);
			StartCoroutine(SystemManager.instance.DoEnter(SystemManager.serverList[SystemManager.sid]));
		}
	}

	private void ShowServerArea()
	{
		int i = 0;
		// Clears the previously built page toggles before rebuilding them.
		for (i = 0; i < toggleParent.transform.childCount; i++)
		{
			DestroyObject(toggleParent.transform.GetChild(i).gameObject);
		}

		// Ceiling of count/10. For example, 23 servers give 3 pages. Toggles are created from the
		// highest page down: Toggle_3 labelled 21-30, then Toggle_2 (11-20), then Toggle_1 (1-10).
		serverArea = (int)Math.Ceiling((double)SystemManager.serverData.Count / 10);

		for (i = serverArea; i > 0; i--)
		{
			GameObject go = (GameObject)Instantiate(toggle_tmp.gameObject);
			NGUITools.SetActive(go, true);
			go.name = "Toggle_" + i;
			go.transform.parent = toggleParent.transform;
			go.transform.localScale = new Vector3(1, 1, 1);
			go.transform.localPosition = Vector3.zero;
			go.GetComponentInChildren<UILabel>().text = ((i - 1) * 10 + 1) + "-" + i * 10 + "服";
		}
		toggleParent.GetComponent<UIGrid>().repositionNow = true;
		// Opens on page 0, which starts from the newest server.
		ShowServerList(0);

		btn_lastLogin.GetComponentInChildren<UILabel>().text = GetServerByType("lastLogin")["srv_name"].Value;
	}

	public JSONNode GetServerByType(string type)
	{
		// Looks up the sid stored under the given key in serverData. A missing key, a value of 0
		// or less, or a sid not in the data all lead to the fallback below.
		if (PlayerPrefs.HasKey(type) && PlayerPrefs.GetInt(type) > 0)
		{
			for (int i = 0; i < SystemManager.serverData.Count; i++)
			{
				if (SystemManager.serverData[i]["sid"].AsInt == PlayerPrefs.GetInt(type))
				{
					return SystemManager.serverData[i];
				}
			}
		}
		
		// The fallback always writes the last entry's sid under "lastLogin", whatever key was
		// asked for, and returns that entry. It expects serverData to have at least one entry.
		PlayerPrefs.SetInt("lastLogin", SystemManager.serverData[SystemManager.serverData.Count - 1]["sid"].AsInt);
		return SystemManager.serverData[SystemManager.serverData.Count - 1];
	}

	public void OnClickServerList()
	{
		if (UIToggle.current.value)
		{
			// "Toggle_3" becomes page 2, matching the naming in ShowServerArea.
			string tempValue = UIToggle.current.name.Replace("Toggle_", string.Empty);
			int page = tempValue.ToInt() - 1;
			ShowServerList(page);
		}
	}

	public void OnClickLastLogin()
	{
		if(Time.realtimeSinceStartup - cacheServer > 1.0f)
		{
			cacheServer = Time.realtimeSinceStartup;
			PlatformSdkManager.Instance.SDKEventPoint("Game_OnClick_Last_Login");
			if (SystemManager.Username == "getlist" && SystemManager.Password == "getlist")
			{
				SystemManager.instance.DoJoinGameEx();
				return;
			}
			SystemManager.sid = (int)GetServerByType("lastLogin")["sid"].AsInt;
			SystemManager.server_name = GetServerByType("lastLogin")["srv_name"].Value;
			StartCoroutine(SystemManager.instance.DoEnter(SystemManager.serverList[SystemManager.sid]));
		}
	}

	public void OnClickCloseNotice()
	{
		notice.SetActive(false);
		if (!login.gameObject.activeSelf && !reg.gameObject.activeSelf)
		{
			waitPanel.SetActive(true);
		}
	}

	private void ShowServerList(int page)
	{
		int i = 0;
		// Removes the previously built server buttons first.
		for (i = 0; i < btnParent.transform.childCount; i++)
		{
			DestroyObject(btnParent.transform.GetChild(i).gameObject);
		}

		// Starts at index Count-1-page*10 and runs down to index 0, so the list is newest first.
		// For example, with 23 servers, page 0 builds buttons for indices 22 to 0, and page 1
		// builds them for 12 to 0. Each button is named "Btn_" plus its sid, which OnClickServer
		// and OnClickServers parse.
		for (i = SystemManager.serverData.Count - 1 - page * 10; i >= 0; i--)
		{
			GameObject go = (GameObject)Instantiate(btn_tmp.gameObject);
			go.transform.parent = btnParent.transform;
			NGUITools.SetActive(go, true);
			go.name = "Btn_" + SystemManager.serverData[i]["sid"].Value;
			go.transform.localScale = new Vector3(1, 1, 1);
			go.transform.localPosition = Vector3.zero;
			go.GetComponentInChildren<UILabel>().text = SystemManager.serverData[i]["srv_name"].Value;
		}
		btnParent.GetComponent<UIGrid>().repositionNow = true;	

		InitTuijian();
	}

	private void InitTuijian()
	{
		// The recommended entry is the last item in serverData.
		btn_tuijian.GetComponentInChildren<UILabel>().text = SystemManager.serverData[SystemManager.serverData.Count - 1]["srv_name"].Value;
	}

	public void OnClickTuijian()
	{
		if(Time.realtimeSinceStartup - cacheServer > 1.0f)
		{
			cacheServer = Time.realtimeSinceStartup;
			PlatformSdkManager.Instance.SDKEventPoint("Game_OnClick_TuiJian_Login");
			if (SystemManager.Username == "getlist" && SystemManager.Password == "getlist")
			{
				SystemManager.instance.DoJoinGameEx();
				return;
			}
			// Enters the last serverData entry. Its sid must also be a key in serverList.
			SystemManager.sid = (int)SystemManager.serverData[SystemManager.serverData.Count - 1]["sid"].AsInt;
			SystemManager.server_name = SystemManager.serverData[SystemManager.serverData.Count - 1]["srv_name"].Value;
			StartCoroutine(SystemManager.instance.DoEnter(SystemManager.serverList[SystemManager.sid]));
		}
	}

	public void OnLoginResOk(NetSocket.Request.s2c_ret_login msg)
	{
		// A reply without a character list skips the scene change. The server version request
		// below is sent in both cases.
		if (msg.chas != null)
		{
			SystemManager.instance.mCharList = msg.chas;
			List<CharInfo> charList = SystemManager.instance.mCharList;
			// Sorts characters by their last field, largest first. For example, values 5, 9, 2
			// become 9, 5, 2.
			charList.Sort(delegate(CharInfo small, CharInfo big)
			{
				return big.last.CompareTo(small.last);
			});

			NGUITools.SetActive(server, false);
            MsgManager.instance.Requie_WorldCount();
            if (Instance != null)
            {
                // Started by name, so the coroutine is looked up on this component by the string
                // "StartLogin".
                StartCoroutine("StartLogin");
            }
        }

		MsgManager.instance.Requie_ServerVer();
	}

	private IEnumerator StartLogin()
	{
        // Stops the login music and releases map bundles before the CG plays and the next scene
        // loads.
        GameManager.audioManager.StopPersistAudio("loginmusic");
        GameManager.audioManager.ClearAllPersistSound();
        AssetBundles.AssetBundleManagerNew.ReleaseMapRelevantBundle();
        PlayCg(SystemManager.sid);

        // 保证播cg后再改变进度条，不然会造成进度条上面的文件描述信息与实际读的不符合
        while (!GameManager.MovieUgui.scrMedia.IsCgShown)
        {
            yield return null;
        }

		GameManager.assetBundleNew.CreatScene("land0", true, true, false,false);
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Start");
        SystemManager.Loading.UpadteStep(1, 8);
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_1");
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_2");
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_3");
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_4");
        
        SystemManager.Loading.UpadteStep(2, 8);
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_5");

        // After the CG finishes, one more frame passes. The level load then waits until Unity
        // reports the character creation level as loadable.
        while (!GameManager.MovieUgui.cgEnd)
        {
            yield return null;
        }
        yield return null;

        while (!Application.CanStreamedLevelBeLoaded(SystemManager.charCreateLevel))
        {
            yield return null;
        }

        SystemManager.Loading.UpadteStep(6, 8);
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_6");
        yield return UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(SystemManager.charCreateLevel);
        PlatformSdkManager.Instance.SDKEventPoint("Game_CharBuild_Load_Step_7");
    }

	public void OnClickReg()
	{
		// Any empty field ends the handler without a tip. The checks after this run in order:
		// characters, password match, then length.
		if (ExtensionMethods.IsNullOrEmpty(_reg_username.value) || ExtensionMethods.IsNullOrEmpty(_reg_password.value) || ExtensionMethods.IsNullOrEmpty(_reg_rpassword.value))
		{
			return;
		}

		if (!TestUserName(_reg_username.value))
		{
			ShowTips("账号名只能由数字和字母组成", 3);
			return;
		}
		else if (_reg_password.value != _reg_rpassword.value)
		{
			ShowTips("输入密码不一致", 3);
			return;
		}
		else if (_reg_username.value.Length < 4 && _reg_username.value != "1")
		{
			ShowTips("密码或账号最短为4位", 3);
			return;
		}
		ShowWaitTips(3);
		StartCoroutine(DoReg());
	}

	private bool TestUserName(string user)
	{
		for (int i = 0; i < user.Length; i++)
		{
			// Accepts ASCII digits and letters only. An empty string passes, but OnClickReg
			// rejects empty input before calling this.
			if ((user[i] >= '0' && user[i] <= '9') || (user[i] >= 'A' && user[i] <= 'Z') || (user[i] >= 'a' && user[i] <= 'z'))
			{

			}
			else
			{
				return false;
			}
		}
		return true;
	}

	public void OnClickAgreement()
	{
		agreement_confirm.SetActive(false);

		if (agreement)
		{
			agreement.SetActive(false);
		}
		// Accepting the agreement continues the flow that ShowWait deferred.
		_ShowWait();
	}

	public void OnClickDontagreement()
	{
		// ShowTips ignores empty strings, so this call changes no state.
		ShowTips(string.Empty);
	}

	public void OnClickShowAgreement()
	{
		agreement.SetActive(true);
	}

	private IEnumerator DoReg()
	{
		WWWForm formdata = new WWWForm();
		formdata.AddField("passport", string.Empty);
		formdata.AddField("username", _reg_username.value);
		formdata.AddField("name", _reg_username.value);
		formdata.AddField("password", _reg_password.value);

		WWW www = new WWW(SystemManager.instance.Reg_url, formdata);

		while (!www.isDone)
		{
			yield return null;
		}

		// A network error ends the coroutine with no tip. Only a parsed reply whose "res" is "1"
		// counts as success.
		if (www.error == null)
		{
			JSONNode json = JSONNode.Parse(www.text);
			if (json != null && json["res"].Value == "1")
			{
				// Copies the new account into the login fields, waits three seconds, then runs the
				// list-downloading login.
				_username.value = _reg_username.value;
				_password.value = _reg_password.value;

				yield return new WaitForSeconds(3);

				yield return StartCoroutine(SystemManager.instance._DoLogin());//下载列表

				ShowWaitTips(3);
			}
			else
			{
				ShowTips("账号重复", 3);
			}
		}
	}

	//用户提示

	private float tipsRemain = 0.0f;
	void Update()
	{
		// Counts the tip timer down each frame. Once it goes below zero, both the tip and the wait
		// tip are hidden and the timer is reset to 0.
		if (tipsRemain > 0)
		{
			tipsRemain -= Time.deltaTime;
			if (tipsRemain < 0)
			{
				tips.SetActive(false);
				if (waitTips)
				{
					waitTips.SetActive(false);
				}
				tipsRemain = 0;
			}
		}
	}

	public void ShowTips(string str, int time = 3)
	{
		if (!ExtensionMethods.IsNullOrEmpty(str))
		{
			// Each call restarts the timer, so a newer tip replaces both the countdown and the
			// text of the previous one.
			tipsRemain = time;
			tips.SetActive(true);
			tips.GetComponentInChildren<UILabel>().text = str;
		}
	}

	public void ShowWaitTips(int time = 3)
	{
		tipsRemain = time;
		waitTips.SetActive(true);
	}

	//诊断
	public void Showdiaglog(string str)
	{
		if (!ExtensionMethods.IsNullOrEmpty(str))
		{
			diaglog.SetActive(true);
			diaglog.GetComponentInChildren<UILabel>().text = str;
		}
	}

	public void OnClickDiaglogOk()
	{
		diaglog.SetActive(false);
	}

	//按钮
	public void OnClickNotice()
	{
		if (notice.activeSelf)
		{
			notice.SetActive(false);
			// Closing the notice brings back the wait panel only when neither the login nor the
			// registration form is showing.
			if (!login.gameObject.activeSelf && !reg.gameObject.activeSelf)
			{
				waitPanel.SetActive(true);
			}
		}
		else
		{
			StartCoroutine(ShowAnouncement(true));
			waitPanel.SetActive(false);
		}
	}

	public void OnClickRetrun()
	{
		// Clears the form and sets both credentials back to the "getlist" placeholders before the
		// SDK logout.
		PlatformSdkManager.Instance.LogOutCallBack();
		_username.value = string.Empty;
		_password.value = string.Empty;
		SystemManager.Username = "getlist";
		SystemManager.Password = "getlist";
		PlatformSdkManager.Instance.OnClickLogout();
	}
	/// <summary>
	/// 切换channel会下载该配置
	/// </summary>
	string channelDir = "Channels/normal";//渠道更新配置，如果没有值则默认下载channels/normal
	public string ChannelDir
	{
		get { return channelDir; }
		set { channelDir = value; }
	}

	private IEnumerator ShowAnouncement(bool isShow)
	{
		if (isShow)
		{
			// Downloads only when the cached title or content array is empty. Later openings reuse
			// the parsed arrays.
			if (title.Length == 0 || content.Length == 0)
			{
				string path = UpdateManager.anounceMentPath;
				WWW www = new WWW(path);
				while (!www.isDone)
				{
					yield return null;
				}
				if (www.error != null)
				{
					Debug.LogError("download announcement + " + www.error.ToString());
					www.Dispose();
					www = null;
					if (!login.gameObject.activeSelf && !reg.gameObject.activeSelf)
					{
						waitPanel.SetActive(true);
					}
					yield break;
				}
				string tempText = www.text;
                // An empty download hides the notice and returns to the wait panel without
                // parsing.
                if (tempText == string.Empty)
                {
                    if (www.assetBundle != null) { www.assetBundle.Unload(false); }
                    notice.SetActive(false);
                    if (!login.gameObject.activeSelf && !reg.gameObject.activeSelf)
                    {
                        waitPanel.SetActive(true);
                    }
                    yield break;
                }

                if (www.assetBundle != null){ www.assetBundle.Unload(false); }
				www.Dispose();
				www = null;
				try
				{
					JsonData DataText = JsonMapper.ToObject(tempText);
					title = new string[DataText.Count];
					content = new string[DataText.Count];

					// Stores entries in reverse order. For example, with three JSON items, item 0
					// goes to slot 2, item 1 to slot 1, and item 2 to slot 0.
					for (int i = 0; i < DataText.Count; i++)
					{
						//通告后台如果是json反转数组一遍生成公告按钮，有可能后台把公告时间排序加公告，目前不知道
						title[DataText.Count - i - 1] = (string)DataText[i]["type"];
						content[DataText.Count - i - 1] = (string)DataText[i]["anouncement_content"];
					}
				}
				catch (Exception ex)
				{
					LoggerHelper.Except(ex);
					if (!login.gameObject.activeSelf && !reg.gameObject.activeSelf)
					{
						waitPanel.SetActive(true);
					}
					yield break;
				}
			}

            // Hides every tab button, then shows and labels only as many tabs as there are titles.
            for (int i = 0; i < ButtonLable.Length; i++)
			{
				ButtonLable[i].transform.parent.gameObject.SetActive(false);
				if (i < title.Length)
				{
					ButtonLable[i].text = title[i];
					ButtonLable[i].transform.parent.gameObject.SetActive(true);
				}
			}
		}
		// Selects the first tab. Its parent object's name must parse as an integer for
		// ClickAnounceButton to work.
		ClickAnounceButton( ButtonLable[0].transform.parent.gameObject );
		notice.SetActive(true);
		AnounceMentContent.ResizeCollider();
	}

	public UILabel AnounceMentContent;
	public UILabel[] ButtonLable;
	public string[] title;
	public string[] content;
	public string path;
	public void ClickAnounceButton( GameObject obj )
	{
		// The tab object's name is a 1-based index. For example, "2" shows content[1].
		int i = int.Parse(obj.name);
		UIScrollView scrollView = AnounceMentContent.transform.parent.GetComponent<UIScrollView>();
		if (scrollView != null)
		{
			// Resets the scroll view to the top before the new text is set.
			scrollView.SetDragAmount(0f, 0f, false);
		}
		AnounceMentContent.text = content[i-1];
		AnounceMentContent.ResizeCollider();
		AnounceMentContent.autoResizeBoxCollider = true;
	}
	private void PlayCg(int sid)
	{
	}
    private void PlayCgInternal(int sid)
    {
        Mogo.Util.LoggerHelper.Info("play cg internal " + sid, true);
        string key = sid.ToString();
        // Uses the sid string as a PlayerPrefs key, so the agreement confirmation is shown only
        // the first time for each server id.
        if (PlayerPrefs.HasKey(key))
        {
            return;
        }

        PlayerPrefs.SetString(key, "1");
        agreement_confirm.SetActive(true);
    }
	private  void OnDestroy()
	{
		_instance = null;
	}
}
