/*
 * Runs the NPC dialogue panel. It shows an NPC's talk, the mission the NPC offers or takes back,
 * the award slots and the dungeon entries, and it also plays timed cut-scene lines. Entry goes
 * through OpenNpcFunOrMis, OpenNPCFun or OpenNpcMission. These store the current NPC, mission and
 * type, call ShowPad to pick a layout, then fill in text and awards. adjustNextbtnState records in
 * _btn_state which action OnClickOk will run: commit, accept, enter a level or close.
 * ShowCutSceneDialog instead binds the background and next button to OnSkip and starts a coroutine
 * that ends in OnEnd, while Update slides the edge pictures and re-syncs model render queues every
 * two seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Cross;
using System;

/// <summary>
/// Two layouts share this panel: ShowPad types 1 and 3 use Type1, and type 0 uses Type2, which also
/// shows the talking NPC model from the tooltip manager.
/// </summary>
public class pad_npc : PadBase
{
	/// <summary>
	/// Prefab that CreateGuiBagItems clones once for each award slot.
	/// </summary>
	public GuiBagItem templateBg;

	public GameObject Type1;

	public UILabel _npcName, _desc, _btn_ok_text;
	public Transform itemCont;
	public GameObject _awardItem;

	public  GameObject _topPic;
	public GameObject _bottomPic;	

	public GameObject _left;
	public GameObject _right;

	public GameObject bg;
	public GameObject modeCont;
	public GameObject btn_next;
	public GameObject btn_getaward;

	/// <summary>
	/// Type1 award slots: Awake creates five of them and set_award_data fills them in award order.
	/// </summary>
	public GuiBagItem[] awardItems;

	public GameObject Type2;
	public UILabel _npcName2, _desc2, _btn_ok_text2;
	public Transform itemCont2;
	public GameObject _awardItem2;

	/// <summary>
	/// Type2 award slots: Awake creates four, and set_award_data packs only the awards that pass
	/// the mission-panel filter into them.
	/// </summary>
	public GuiBagItem[] awardItems2;

/// <summary>
/// These HTML texts are loaded once in Awake; EnterLevel appends _notCreat when the player already
/// has a record for the chosen level.
/// </summary>
protected string _notAccept = string.Empty;
protected string _completeTxt = string.Empty;
protected string _notComplete = string.Empty;
protected string _notCreat = string.Empty;

	public pad_npc()
	{
	}

	private bool _isfirst = false;

	/// <summary>
	/// Both flags are copied from the ShowCutSceneDialog arguments and read by OnEnd to decide
	/// whether to close the panel and keep the main UI faded.
	/// </summary>
	private bool isEndShowMainUi = true;
	private bool EndCloseDialog = true;

	private bool _isauto = false;
	private Cross.Variant _misConf;
	private uint _curNpcId;
	private uint _curMisId;
	private string _curMisType; 
	/// <summary>
	/// Extra mission data passed to OpenNpcMission: a "did" key selects a scripted dialog, and
	/// "qaok" must be true before a qamission gets its text.
	/// </summary>
	private Cross.Variant _needMisData;
	/// <summary>
	/// Set when an accept or commit request is sent and cleared by onOpenNpcMission, so states 2
	/// and 3 of OnClickOk send at most one request per opening.
	/// </summary>
	private bool _has_comfirm_mis = false;    

	/// <summary>
	/// The action for the OK button, as set by adjustNextbtnState: 1 commits after a check, 2
	/// accepts, 3 commits, 4 enters a level, and anything else closes the panel.
	/// </summary>
	private int _btn_state = 0;

	/// <summary>
	/// Cleared in OnClickOk's branch for mission 160; because it is static, its value is shared by
	/// every instance.
	/// </summary>
	public static bool pifeng = true;

	public GameObject _getNpctalk;
	public GameObject _NPCtalkpar;

	/// <summary>
	/// Built by EnterLevel with "npcid" and "par", and read by OnClickOk only in state 4.
	/// </summary>
	protected Cross.Variant _funData = null;

	private void Awake()
	{
		// Row spacing example: the five Type1 slots sit at x = 0, 71, 142, 213, 284, and the four
		// Type2 slots step by 60.
		awardItems = GuiBagItemTools.instance.CreateGuiBagItems(itemCont,5,71f);
		awardItems2 = GuiBagItemTools.instance.CreateGuiBagItems(itemCont2,4,60f);

		_notAccept = UIUtility.GetHtmlText("LGUINpcDialogImpl", "notAccept");
		_completeTxt = UIUtility.GetHtmlText("LGUINpcDialogImpl", "completeTxt");
		_notComplete = UIUtility.GetHtmlText("LGUINpcDialogImpl", "notComplete");
		_notCreat = UIUtility.GetHtmlText("LGUINpcDialogImpl", "notCreat");
		
		// The background click closes the panel; ShowCutSceneDialog temporarily replaces this with
		// OnSkip, and OnEnd puts it back.
		UIEventListener.Get(bg).onClick = OnClickBg;

		modelPos = ladyguiderparent.transform.localPosition;

		// Borrows the tooltip manager's cloak window and NPC talk window; the first child of each
		// is used as the parent for spawned models.
		getcloth = UIToolTipManager.Instance.TipgetCloth;
		_praent = new GuiModelBag();
		_modelParent = getcloth.transform.GetChild(0).gameObject;

		_npctalk=new GuiModelBag();
		_npctalk=UIToolTipManager.Instance.npcnm;
		_getNpctalk = UIToolTipManager.Instance.NPCtalk;
		_NPCtalkpar=_getNpctalk.transform.GetChild(0).gameObject;
	}
	/// <summary>
	/// Editor context-menu action that destroys the children of both slot containers and rebuilds
	/// them with the local CreateGuiBagItems, using 71 spacing for both rows.
	/// </summary>
	[ContextMenu("creatckbag")]
	public void creatckbag(){
		awardItems=null;
		NGUITools.DestroyChildren(itemCont);
		if(awardItems==null||awardItems.Length==0){
			awardItems = CreateGuiBagItems(itemCont,5, 71f);
		}
		awardItems2=null;
		NGUITools.DestroyChildren(itemCont2);
		if(awardItems2==null||awardItems2.Length==0){
			awardItems2 = CreateGuiBagItems(itemCont2,4, 71f);
		}
	}
	/// <summary>
	/// Clones templateBg once per column under tf and lays the clones in a row at x = width * i.
	/// For example, column 3 and width 71 give x = 0, 71, 142. Returns the slots in left-to-right
	/// order.
	/// </summary>
	public GuiBagItem[] CreateGuiBagItems(Transform tf,int column,float width)
	{
		GuiBagItem[] items = new GuiBagItem[column];

		Vector3 pos = Vector3.zero;
		for(int i=0; i< column; i++)
		{
			GameObject go = UnityEngine.Object.Instantiate(templateBg.gameObject) as GameObject;
			go.transform.parent = tf;
			pos.x = width*i;
			go.transform.localPosition = pos;
			go.transform.localScale = Vector3.one;
			// Each slot is initialised and then given an empty icon, so it starts blank until
			// ShowAwdInfo fills it.
			go.transform.GetComponent<GuiBagItem>().Maincreat();
			go.transform.GetComponent<GuiBagItem>().SetIcon(string.Empty);
			items[i] = go.transform.GetComponent<GuiBagItem>();
		}
		return items;
	}

	public void OnClickBg(GameObject og)
	{
		ShowPad(false, 0);

		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false, true);
	}
	/// <summary>
	/// Runs the action chosen by _btn_state, then always plays the click sound, hides the talk
	/// model, re-arms the close-talk button and schedules any follow-up guide.
	/// </summary>
	public void OnClickOk()
	{
		if(_btn_state == 1)
		{
			// In state 1 nothing is sent unless the mission data reports the mission ready to
			// commit; the sound and cleanup below still run.
			if(GameDataManager.missionData.is_attchk_commit_mis(_curMisId))
			{
				// Mission 160 equips a career-specific cloak and spawns its model in the cloak
				// window; each career value 1 to 4 has its own model, scale, rotation and offset,
				// and other values spawn nothing.
				if(_curMisId == 160)
				{//换装
					getcloth.SetActive(true);
					pifeng = false;
					switch(PlayerManager.characterInfo.carr)
					{
					case 1:
						//换衣服
						GameDataManager.educationData.UpEduCloak(6,305,1,0);
						_praent.SpawnNuiModel(_modelParent.transform,8105,160f,0f);
						_modelParent.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
						_modelParent.transform.localRotation=Quaternion.Euler(-65f,90f,90f);
						_modelParent.transform.localPosition=new Vector3(-57f,-264f,-60f);
						break;
					case 2:
						GameDataManager.educationData.UpEduCloak(6,306,1,0);
						_praent.SpawnNuiModel(_modelParent.transform,8106,160f,0f);
						_modelParent.transform.localScale=new Vector3(1f,1f,1f);
						_modelParent.transform.localRotation=Quaternion.Euler(-65f,90f,90f);
						_modelParent.transform.localPosition=new Vector3(-50f,-223f,-60f);
						break;
					case 3:
						GameDataManager.educationData.UpEduCloak(6,307,1,0);
						_praent.SpawnNuiModel(_modelParent.transform,8107,120f,0f);
						_modelParent.transform.localScale=new Vector3(0.8f,0.8f,0.8f);
						_modelParent.transform.localRotation=Quaternion.Euler(70f,-90f,-90f);
						_modelParent.transform.localPosition=new Vector3(-100f,-336f,-60f);
						break;
					case 4:
						GameDataManager.educationData.UpEduCloak(6,308,1,0);
						_praent.SpawnNuiModel(_modelParent.transform,8108,180f,0f);
						_modelParent.transform.localScale=new Vector3(1f,1f,1f);
						_modelParent.transform.localRotation=Quaternion.Euler(90f,0f,0f);
						_modelParent.transform.localPosition=new Vector3(-122f,-418f,-62f);
						break;
					}
				}
				if(_curMisId == 302)
				{//合并
					PlayerManager.Instance.SetJijiaStar();
				}
				// Unlike states 2 and 3, this branch does not read the guard first; it only sets
				// it.
				_has_comfirm_mis= true;   
				comit_mis(_curMisId);
			}
		}
		else if(_btn_state == 2)
		{         
			// Repeated clicks before the panel is reopened return here before the sound and
			// cleanup below.
			if(_has_comfirm_mis)
				return;
			_has_comfirm_mis = true;      	
			accept_mis(_curMisId);
		}
		else if(_btn_state == 3)
		{
			if(_has_comfirm_mis)
				return;
			_has_comfirm_mis= true;   
			comit_mis(_curMisId);
		}
		else if (_btn_state == 4)
		{
			// Both values come from EnterLevel; "par" is 0 when no level passed EnterLevel's
			// checks.
			GUIManager.ScriptEnter.EnterScript((uint)_funData["par"], (uint)_funData["npcid"]);
		}
		else
		{
			ShowPad(false, 0);
		}

		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false, true);
		_getNpctalk.SetActive(false);
		nexttalk=true;
		btnclosetalk.SetActive(true);
		_NPCtalkpar.SetActive(false);
		// Invoke finds the method by its string name after 3 seconds, so renaming skillGuide or
		// mainlineGuide breaks it without a compile error.
		if (_curMisId == 61)
		{
			Invoke("skillGuide",3.0f);
		}
		if(_curMisId == 170)
		{
			Invoke("mainlineGuide",3.0f);
		}

	}
	public bool closenpctalk;
	/// <summary>
	/// Lazily caches the comma-separated task list from the "bs_stand_time" setting; when task
	/// matches an entry, it turns on the main panel's arrow line and hides the arrow.
	/// </summary>
	public void testArrow(uint task){
		if(tasknumstr==null){
			tasknumstr=LoadConfigManager.clientGeneralConfig.GetCommonConf("bs_stand_time")._str.split(",");
		}
		for(int i=0;i<tasknumstr.Length;i++){
			// Convert.ToUInt32 throws on an entry that is not a number, and the loop does not
			// break, so a duplicate entry repeats the calls.
			if(task==Convert.ToUInt32(tasknumstr[i])){
				GUIManager.MainGUIPanel.Arrowbline(true);
				GUIManager.MainGUIPanel.ShowArrow(false, false);
			}
		}
	}
	/// <summary>
	/// Same as testArrow, but reads the "bs_cantuse_item" list and switches the second arrow line.
	/// </summary>
	public void testArrow1(uint task){
		if(tasknumstr1==null){
			tasknumstr1=LoadConfigManager.clientGeneralConfig.GetCommonConf("bs_cantuse_item")._str.split(",");
		}
		for(int i=0;i<tasknumstr1.Length;i++){
			if(task==Convert.ToUInt32(tasknumstr1[i])){
				GUIManager.MainGUIPanel.Arrowbline2(true);
				GUIManager.MainGUIPanel.ShowArrow(false, false);
			}
		}
	}
		private string[] tasknumstr;
	private string[] tasknumstr1;
	public GuiModelBag _npctalk;
	public UILabel Npcname;
	public void WaterShader()
	{
		CameraEffectManager.Instance.MapChangeCameraEff(2f);
	}
	private void skillGuide()
	{
		GUIManager.TutorialPad.CheckTutorial(true);
	}
	private void mainlineGuide()
	{
	}
	

	/// <summary>
	/// Closes like the background click, and also hides the talk window and its model parent.
	/// </summary>
	public void OnClickClose()
	{
		ShowPad(false, 0);

		GameManager.audioManager.PlayPeristSoundWithName("jm_ty_1","jm_ty_1",false, true);

		_getNpctalk.SetActive(false);
		_NPCtalkpar.SetActive(false);
	}


	/// <summary>
	/// Sends only the mission id; the panel state changes only when OpenNpcMission is called again.
	/// </summary>
	public void accept_mis(uint misid)
	{
		NetSocket.Request.c2s_accept_mis data = new NetSocket.Request.c2s_accept_mis();
		data.misid = misid;
		NetworkManager.ClientHandle.Send(data);
	}
	public void comit_mis(uint misid, bool double_awd = false, bool cost_bndyb = false)
	{
		NetSocket.Request.c2s_comit_mis data = new NetSocket.Request.c2s_comit_mis();
		data.misid = misid;
		NetworkManager.ClientHandle.Send(data);
	}

	/// <summary>
	/// Shows or hides the panel and picks a layout by type: 1 slides Type1 in, 0 shows Type2 with
	/// the talking model and voice, and 3 shows Type1 already in place. Any other type leaves both
	/// layouts hidden.
	/// </summary>
	public override void ShowPad(bool isShow, int type)
	{
		// base.ShowPad calls PadBase's version directly, so the ShowPad(bool) override below is
		// not run from here.
		base.ShowPad(isShow);
		if (isShow)
		{
			// Both layouts are hidden first, so only the one for this type ends up active.
			Type1.SetActive(false);
			Type2.SetActive(false);
			if(type == 1)
			{
				Type1.SetActive(true);
				GUIManager.MainGUIPanel.ChangeAlpha(false);
				// Checked after the base call. When the panel is inactive here, the pictures start
				// off-screen (top 442, bottom -475) and Update slides them to 340 and -323.
				if(this.gameObject.activeSelf==false)
				{
					_topPic.transform.localPosition=new Vector3(0,442,0);
					_bottomPic.transform.localPosition=new Vector3(0,-475,0);
					aniType1=true;
					aniType2=true;
				}
			}
			else if(type == 0)
			{
				Type2.SetActive(true);
				_getNpctalk.SetActive(true);
				_NPCtalkpar.SetActive(true);
				// Reads _curNpcId, so callers must set it before showing type 0, as OpenNpcMission
				// does.
				NpcData npcdata = SystemManager.database.GetNpcDataById((int)_curNpcId);
				if(npcdata!=null){
					// The model scale is 240 times the NPC's modelscale; for example, 1.5 gives
					// 360.
					_npctalk.SpawnNuiModel(_NPCtalkpar.transform,npcdata.modelId,240*npcdata.modelscale,150);
					Npcname.text=npcdata.name;
					List<string> soundnames = npcdata.GetSoundNames();
					if(soundnames !=null && soundnames.Count > 0)
					{
						// The int Range excludes its upper bound, so v is always a valid index;
						// the same line drives both the voice and the head speech bubble.
						int v = UnityEngine.Random.Range(0, soundnames.Count);
						GameManager.audioManager.PlayPeristSoundWithName("npctalk", soundnames[v]);
						if(NpcManager.Instance!=null){
							BaseController npc = NpcManager.Instance.GetNpc(_curNpcId) as BaseController;
							if(npc!=null){
								if(GUIManager.headsDisplay!=null){
									GUIManager.headsDisplay.HeadSpeakByTalkConfig(npc,soundnames[v]);//对话波泡
								}
							}
						}
					}
				}
			}
			else if(type == 3)
			{
				// Cut-scene mode: when the panel is inactive here, the pictures are placed at
				// their resting positions with no slide, and the talk window is hidden.
				Type1.SetActive(true);
				GUIManager.MainGUIPanel.ChangeAlpha(false);
				if(this.gameObject.activeSelf==false)
				{
					_topPic.transform.localPosition=new Vector3(0,340f,0);
					_bottomPic.transform.localPosition=new Vector3(0,-323f,0);
					aniType1=false;
					aniType2=false;
					if(_getNpctalk)
						_getNpctalk.SetActive(false);
					if(_NPCtalkpar)
						_NPCtalkpar.SetActive(false);
				}
			}
		}
		else
		{
			// Hiding lifts the main panel fade set by types 1 and 3.
			GUIManager.MainGUIPanel.ChangeAlpha(true);
			if(_getNpctalk)
				_getNpctalk.SetActive(false);
			if(_NPCtalkpar)
				_NPCtalkpar.SetActive(false);
		}

	}
	/// <summary>
	/// Hiding through this overload also re-shows the main GUI panel.
	/// </summary>
	public override void ShowPad(bool isShow)
	{
		base.ShowPad(isShow);
		if(isShow == false)
			GUIManager.MainGUIPanel.ShowPad (true);
	}

	public GuiModelBag _praent;
	public GameObject _modelParent;
	public GameObject getcloth;

	private bool canSkip = false;
	private System.Action endAction = null;
	private Coroutine dialogueCoroutine = null;
	
	/// <summary>
	/// Ignored unless the dialog was opened as skippable; stopping the coroutine first means OnEnd
	/// runs once, not again when the timer expires.
	/// </summary>
	private void OnSkip(GameObject go)
	{
		if(!canSkip)
			return;
		if (dialogueCoroutine != null)
			StopCoroutine(dialogueCoroutine);
		dialogueCoroutine = null;
		OnEnd();
	}

	/// <summary>
	/// Shows one localized cut-scene line with a speaker name and model for showtime seconds, then
	/// runs end through OnEnd. The background and next button skip early only when cSkip is true.
	/// </summary>
	public void ShowCutSceneDialog(string showWords, string speakName, float showtime, System.Action end, bool cSkip = false, int npcid = 0, bool isEndShowMainUi = true, bool endCloseDialog = false)
	{
		_curNpcId = 0;
		canSkip = cSkip;
		this.isEndShowMainUi = isEndShowMainUi;
		this.EndCloseDialog = endCloseDialog;
		endAction = end;
		// showWords is a key into the "cutscene" language pack; an empty result is only logged and
		// execution continues.
		showWords = SystemManager.database.GetLanguagePark("cutscene", showWords);
		if (string.IsNullOrEmpty(showWords))
			Debug.LogError("ShowCutSceneDialog showwords ++" + showWords);
		// The "playername" placeholder in the text is replaced with the character's name.
		_desc.text = showWords.Replace("playername", PlayerManager.characterInfo.name);
		//改变名字
		if (speakName.Equals("player"))
		{
			_npcName.text = PlayerManager.characterInfo.name;
			// When the player speaks, the model id is derived from career and sex; for example,
			// carr 2 and sex 1 give 9000 + 4 + 1 - 1 = 9004.
			npcid = (int)(9000 + PlayerManager.characterInfo.carr * 2 + (int)PlayerManager.characterInfo.sex) - 1;			
		}
		else
		{
			string speakWords = SystemManager.database.GetLanguagePark("cutscene", speakName);
			if(string.IsNullOrEmpty(speakWords))
				Debug.LogError("ShowCutSceneDialog name ++" + speakWords);
			_npcName.text = speakWords;
		}
		//改变模型
		ShowPad(true, 3);
		// Earlier models are removed from both containers, so only this line's speaker is shown.
		NGUITools.DestroyChildren(modeCont.transform);
		NGUITools.DestroyChildren(ladyguiderparent.transform);
		if (npcid != 0)
		{
			NpcData npcData = null;
			SystemManager.database.npcIndexs.TryGetValue(npcid, out npcData);
			if(npcData!=null){
				// The base scale is 250, multiplied by a positive modelscale; for example, 1.2
				// gives 300, and 0 keeps 250.
				int scaleNum = 250;
				if (npcData.modelscale > 0)
				{
					scaleNum = (int)(npcData.modelscale * scaleNum);
				}
				// NPC 9009 goes under ladyguiderparent and every other NPC under modeCont; both
				// re-sync render queues once the model has loaded.
				if(npcData.id == 9009)
				{
					GameManager.assetBundleNew.CreateUIModelAB(npcData.modelId, ladyguiderparent.transform, false, true, scaleNum, ()=>
					{
						SetUpRenderQueue();
					});
				}
				else
				{
					GameManager.assetBundleNew.CreateUIModelAB(npcData.modelId, modeCont.transform, false, true, scaleNum, ()=>
					{
						SetUpRenderQueue();
					});
				}
			}
		}
		// Clicks go to OnSkip until OnEnd restores OnClickBg; the award button and award items
		// stay hidden during the line.
		UIEventListener.Get(bg).onClick = OnSkip;
		if (btn_getaward != null)
			btn_getaward.SetActive(false);

		if (_awardItem != null)
			_awardItem.SetActive(false);

		if (btn_next != null)
		{
			btn_next.SetActive(true);
			UIEventListener.Get(btn_next).onClick = OnSkip;
		}
		// StartCoroutine runs up to the first yield right away, so a showtime of 0 or less calls
		// OnEnd before this assignment completes.
		dialogueCoroutine = StartCoroutine(ShowDialogue(showWords, speakName, showtime));
	}
	/// <summary>
	/// Gives every renderer under both model containers the render queue of the panel's draw call,
	/// so the 3D models sort with the NGUI widgets. It does nothing if modeCont is inactive or no
	/// draw call belongs to the panel.
	/// </summary>
	public void SetUpRenderQueue()
	{
		if(modeCont != null && modeCont.gameObject.activeSelf)
		{
			UIDrawCall dar = null;
			// The loop does not break, so when several active draw calls belong to "Pad_Npc", the
			// last one's queue is used.
			for(int i = 0; i < UIDrawCall.activeList.size; i++)
			{
				if(UIDrawCall.activeList[i].panel.name == "Pad_Npc")
				{
					dar = UIDrawCall.activeList[i];
				}
			}
			if(dar == null)
				return;
			int final = dar.finalRenderQueue;
			SkinnedMeshRenderer[] renders = modeCont.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach(SkinnedMeshRenderer r in renders)
			{
				// Reading Renderer.material gives each renderer its own material instance, so the
				// queue change does not touch shared materials.
				r.material.renderQueue = final;
			}
			MeshRenderer[] renders2 = modeCont.GetComponentsInChildren<MeshRenderer>();
			foreach(MeshRenderer r in renders2)
			{
				r.material.renderQueue = final;
			}
			ParticleRenderer[] renders3 = modeCont.GetComponentsInChildren<ParticleRenderer>();
			foreach(ParticleRenderer r in renders3)
			{
				r.material.renderQueue = final;
			}
			ParticleSystem[] renders4 = modeCont.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem p in renders4)
			{
				p.GetComponent<Renderer>().material.renderQueue = final;
			}
			//>>>>>>>>>>>>>>>>女向导控制>>>>>>>>>>>
			SkinnedMeshRenderer[] renders8 = ladyguiderparent.GetComponentsInChildren<SkinnedMeshRenderer>();
			foreach(SkinnedMeshRenderer r in renders8)
			{
				r.material.renderQueue = final;
			}
			MeshRenderer[] renders9 = ladyguiderparent.GetComponentsInChildren<MeshRenderer>();
			foreach(MeshRenderer r in renders9)
			{
				r.material.renderQueue = final;
			}
			ParticleRenderer[] renders10 = ladyguiderparent.GetComponentsInChildren<ParticleRenderer>();
			foreach(ParticleRenderer r in renders10)
			{
				r.material.renderQueue = final;
			}
			ParticleSystem[] renders11 = ladyguiderparent.GetComponentsInChildren<ParticleSystem>();
			foreach(ParticleSystem p in renders11)
			{
				p.GetComponent<Renderer>().material.renderQueue = final;
			}
			//>>>>>>>>>>>>>>>>女向导控制>>>>>>>>>>>
		}
	}
	/// <summary>
	/// Waits on scaled Time.time, so a zero timeScale holds the line on screen until it is skipped.
	/// </summary>
	private IEnumerator ShowDialogue(string showWords, string speakName, float showTime)
	{
		float starttime = Time.time;
		while (Time.time - starttime < showTime)
		{
			yield return null;
		}
		OnEnd();
	}

	/// <summary>
	/// Ends a cut-scene line: it optionally closes the panel and restores the award widgets,
	/// disarms the next button, runs the end callback once and gives the background back to
	/// OnClickBg.
	/// </summary>
	public void OnEnd()
	{
		if(EndCloseDialog)
		{
			ShowPad(false, 0);
			if (btn_getaward != null)
				btn_getaward.SetActive(true);

			if (_awardItem != null)
				_awardItem.SetActive(true);
			
			// ShowPad(false, 0) has just lifted the main panel fade; this fades it again when the
			// caller asked not to show the main UI.
			if (!isEndShowMainUi)
				GUIManager.MainGUIPanel.ChangeAlpha(false);
		}
		
		if (btn_next != null)
		{
			btn_next.SetActive(false);
			UIEventListener.Get(btn_next).onClick = null;
		}
		if (endAction != null)
		{
			endAction();
		}
		// Cleared after the call, so a later skip or timeout cannot run the same callback twice.
		endAction = null;
		UIEventListener.Get(bg).onClick =  OnClickBg;
	}

	/// <summary>
	/// Slide flags for the bottom and top pictures, set by ShowPad type 1 and stepped by Update.
	/// </summary>
	private bool aniType1 = false;
	private bool aniType2 = false;
	void Update()
	{
		if(aniType1==true)
		{
			Vector3 pos=_bottomPic.transform.localPosition;
			if(pos.y>=-323){
				_bottomPic.transform.localPosition=new Vector3(0,-323,0);
				aniType1=false;
			}
			else{
				// The bottom moves 10 units per frame; from -475 it reaches -325 after 15 frames,
				// then -315, and the next frame snaps it to -323.
				_bottomPic.transform.localPosition=new Vector3(0,_bottomPic.transform.localPosition.y+10,0);
			}
		}
		if(aniType2==true)
		{
			Vector3 pos=_topPic.transform.localPosition;
			if(pos.y<=340){
				_topPic.transform.localPosition=new Vector3(0,340,0);
				aniType2=false;
			}
			else{
				// The top moves down 10 per frame; from 442 it reaches 342, then 332, then snaps
				// to 340.
				_topPic.transform.localPosition=new Vector3(0,_topPic.transform.localPosition.y-10,0);
			}
		}
		// Uses real time, so render queues are re-synced about every 2 seconds even when timeScale
		// is 0.
		if(Time.realtimeSinceStartup - renderGap > 2)
		{
			renderGap = Time.realtimeSinceStartup;
			SetUpRenderQueue();
		}
	}
	private float renderGap = 0;
	// 打开面板
	public void OpenNpcMission(uint npcid, uint misid, string misType = "mission", Cross.Variant needData = null)
	{
		// The ids are stored before ShowPad because type 0 reads _curNpcId to spawn the model and
		// play the voice.
		_curNpcId = npcid;
		_curMisId = misid;
		_curMisType = misType;
		_needMisData = needData;

		ShowPad(true,0);

		if(_isfirst)
		{
			_isfirst = false;
			_isauto = false;
			_misConf= LoadConfigManager.clientGeneralConfig.GetAutoMis();
		}

		onOpenNpcMission(_curNpcId, _curMisId);
	}
	// 打开NPC任务面板
	private void onOpenNpcMission(uint npcid, uint misid)
	{	
		// Returns with the panel already shown when the NPC has no server config; otherwise it
		// stops the player's AI before filling in the panel.
		Variant npc_conf = LoadConfigManager.svrNpcConfig.get_npc_data(npcid);
		if(npc_conf == null)
			return;        
		
		PlayController.Instance.components.aiMgr.stop();
		
		NpcData npcData = SystemManager.database.GetNpcDataByType((int)npcid);		

		_npcName.text = npcData.name;
		_npcName2.text = npcData.name;

		_awardItem.SetActive(false);
		_awardItem2.SetActive(false);

		// Mission id 0 means no mission: the OK button closes, and NPCs with "lentry" levels
		// switch to the level-entry view.
		if (misid == 0)
		{
			adjustNextbtnState(0);
			_setMisDescAndTitle();
			if (npc_conf.ContainsKey("lentry"))
			{			
				EnterLevel(npc_conf, npcid);
				return;
			}
		}

		// Missions listed in the "no_comlete_mis" setting are loaded once; for these missions the
		// award and description steps below are skipped.
		if(hideMissArr == null)
		{
			hideMissArr = new List<uint>();
			string str = LoadConfigManager.clientGeneralConfig.GetCommonConf("no_comlete_mis");
			string[] split = str.split(",");
			for(int i = 0; i < split.Length; ++i)
			{
				hideMissArr.Add(split[i].ToUint());
			}
		}
		if(hideMissArr.IndexOf(misid) > -1)
				return;

		
		// Plain missions get awards and text; a qamission gets text only once the "qaok" data is
		// true, and other types get neither.
		if (_curMisType == "mission")
		{
			set_award_data(_curMisId);
			_setMisDescAndTitle();
		}
		else if (_curMisType == "qamission" && _needMisData != null && _needMisData.ContainsKey("qaok") && _needMisData["qaok"]._bool)
		{
			_setMisDescAndTitle();
		}
		
		// Re-arms OnClickOk for the mission now shown.
		_has_comfirm_mis = false;      
		
		if (_isauto && _misConf)
		{
			Variant mis_conf = LoadConfigManager.svrMissionConfig.get_mission_conf(_curMisId, PlayerManager.characterInfo.camp);
			if(mis_conf.ContainsKey("double_yb")){
				return;
			}

			int lvl = (int)PlayerManager.characterInfo.level;
			
			if (lvl < _misConf["minlvl"]._int || lvl > _misConf["maxlvl"]._int)
			{
				if (_misConf.ContainsKey("misid") && (!GameDataManager.missionData.is_mis_has_complete((uint)_misConf["misid"])))
				{
					return;
				}
			}			
		}
	}

	/// <summary>
	/// Lists the first eligible entry level the NPC offers, with team note, remaining count and VIP
	/// tip, and stores it in _funData for OnClickOk state 4.
	/// </summary>
	public void EnterLevel(Variant npc_conf, uint npcid)
	{
		string resultStr = string.Empty;

		string msg = UIUtility.GetHtmlText("LGUINpcDialogImpl", "levelName");

		string[] lvlarr = null;           

		List<Variant> ie_lvls = new List<Variant>();

		//是否按等级给出
		Variant enter = LoadConfigManager.clientGeneralConfig.get_npcLentry((int)npcid);               
		// When the NPC has a level-entry group, only the "lentry" keys that appear in the group's
		// comma list are kept; with no entry config, the whole "lentry" array is used.
		if (enter != null && enter["entergrp"][0] != null)
		{
			Variant lvls = LoadConfigManager.clientGeneralConfig.GetLvlGrp((int)enter["entergrp"][0]);
			string str_lvl = lvls["lvls"]._str;                                                
			lvlarr = str_lvl.split(",");
			
			Variant showLvl = new Variant();
			for (int i=0; i<lvlarr.Length; i++)
				showLvl[lvlarr[i]] = lvlarr[i];
			
			foreach (string i in  npc_conf["lentry"]._dct)
				if (showLvl.ContainsKey(i))
					ie_lvls.Add(i);
		}
		else if (enter == null)
		{
			ie_lvls = npc_conf["lentry"]._arr;
		}
		uint lvl_tpid = 0;
		uint enter_tpid = 0;

		// A level is skipped if its config is missing, its accept mission is not taken, its finish
		// mission is already done, its earlier mission (when above 0) is unfinished, city-war
		// rules reject it or its time window is closed.
		for (int i = 0; i < ie_lvls.Count; i++)
		{
			lvl_tpid = (uint)ie_lvls[i];

			Variant lvl_conf = LoadConfigManager.svrLevelConfig.get_level_data(lvl_tpid);
			if (lvl_conf == null)
				continue;
			//acceptmis
				if(lvl_conf.ContainsKey("acceptmis"))         
				{
				uint tpid = (uint)lvl_conf["acceptmis"];
				Variant misinfo = GameDataManager.missionData.get_accept_mis_info(tpid);
				if(misinfo==null)
					continue;
				}
			if(lvl_conf.ContainsKey("finmis"))         
			{
				uint midp = (uint)lvl_conf["finmis"];
				bool okp = GameDataManager.missionData.is_mis_has_complete(midp);
				if(okp == true)
					continue;
			}
			if(lvl_conf.ContainsKey("premis"))
			{
				uint mid = (uint)lvl_conf["premis"];
				if (mid > 0)
				{
					bool mis_comit = GameDataManager.missionData.is_mis_has_complete(mid);
					if (!mis_comit) 
						continue;
				}
			}            
			// 城战地图
			if(lvl_conf.ContainsKey("cltwarid"))
			{
				if(!GameDataManager.levelData.is_city_war((uint)lvl_conf["cltwarid"], (uint)lvl_conf["tpid"]))
				{
					continue;
				}
			}         

			// 某些时长断可以处理
            if (lvl_conf.ContainsKey("tmchk") && UIUtility.IsLvlClosed(lvl_conf["tmchk"]._arr))
            {
                continue;
            }             

			// resultStr is overwritten here, not appended to, so when several levels pass, the
			// text and enter_tpid belong to the last of them.
			enter_tpid = lvl_tpid;
			msg_lvls lvl_info = GameDataManager.levelData.get_lvl_llid(lvl_tpid);
			resultStr = DebugTrace.Printf(msg, new string[] { 
					          SystemManager.database.GetLanguagePark("levelName", (string)lvl_conf["tpid"]) 
					           });
			// An lmtp value of 2 adds the team message.
			if ((int)lvl_conf["lmtp"] == 2)
			{
				string teamMsg = UIUtility.GetHtmlText("LGUINpcDialogImpl", "teamMsg");
				resultStr += teamMsg;

			}
			// The remaining-count text is added only when the count is 0 or more; for a VIP with a
			// positive VIP count, the VIP tip fills its second slot.
			int headCnt = GameDataManager.levelData.get_lvl_residue_cnt((uint)lvl_conf["tpid"]);
			if(headCnt >= 0)
			{
				#region VIP副本次数
				string vipMsg = string.Empty;
				bool isVip = GameDataManager.vipInfoData.isVip();
				//VIP可进入副本
				if (isVip)
				{
					int vipCnt = GameDataManager.vipInfoData.getLtpcntByID((int)lvl_conf["tpid"]);//VIP可进入的副本次数   
					if (vipCnt != 0)
					{
						int leftCnt = vipCnt;
						if (leftCnt > 0)
						{
							string vipTip = SystemManager.database.GetLanguagePark("LGUINpcDialogImpl", "vip_cnt");
							vipTip = DebugTrace.Printf(vipTip, new string[]{leftCnt.ToString()});
							vipMsg += vipTip;
						}					
					}
				}
				#endregion
				string lvlMsg = UIUtility.GetHtmlText("LGUINpcDialogImpl", "lvl_remain_cnt");
				resultStr += DebugTrace.Printf(lvlMsg, new string[]{headCnt.ToString(), vipMsg});
			}
			if (lvl_info == null)
			{
				resultStr += string.Empty;
			}
			else
			{
				resultStr += _notCreat;                
			}
		}        

		_funData = APP.createGroup(new object[] { 
				"npcid", npcid,  
				"par", enter_tpid,
			});
		_desc.text = resultStr;
		_desc2.text = resultStr;
		adjustNextbtnState(4);
		return;
	}

	/// <summary>
	/// Fills both award rows for mission mid and does nothing if the mission config or its awards
	/// are missing.
	/// </summary>
	public void set_award_data(uint mid)
	{
		
		Variant awd = GameDataManager.missionData.get_mis_award(mid);
	
		Variant mis_conf = LoadConfigManager.svrMissionConfig.get_mission_conf(mid, PlayerManager.characterInfo.camp);
		
		if(mis_conf==null)
			return;
		if (awd == null)
			return;
		Variant AwdData;
		Variant temp = new Variant();
		//师徒任务，加成
		if (mis_conf.ContainsKey("rmis") && mis_conf["rmis"]._int > 0)
		{
			int extsPer = GameDataManager.rmissionData.GetRmisAppwdExp(mis_conf["rmis"]._int, mid);
		    for(int i = 0; i < awd.StrKeys.Count; i++)
		    {
		        string key = awd.StrKeys[i];
		        temp[key] = awd[key];
		        if (temp[key].isInteger)
		        {
		            // Integer division applies the bonus per full hundred; for example, 250 at
		            // extsPer 20 gives 250 + 2 * 20 = 290, and values under 100 get no bonus.
		            temp[key] = awd[key]._int + awd[key]._int / 100 * extsPer;
		        }
		    }
			AwdData = UIUtility.GetAwardItems(temp);
		}
		else
		{//普通任务
			AwdData = UIUtility.GetAwardItems(awd);
		}

		// When the award data gives no items, the mission config's own award list is used.
		if (AwdData.Count == 0)
		{
			AwdData = UIUtility.GetAwardItems(mis_conf["awards"]["award"]);
		}
		
		// The first five awards go into the matching Type1 slots; extra awards are not shown and
		// unused slots are hidden.
		for(int i = 0; i < awardItems.Length; ++i)
		{
			if(i < AwdData._arr.Count)
			{
				_awardItem.SetActive(true);
				awardItems[i].SetActive(true);
				awardItems[i].ShowAwdInfo(AwdData[i]);
			}
			else
			{
				awardItems[i].SetActive(false);
				awardItems[i].SetActive(false);
			}
		}

		for(int i = 0; i < awardItems2.Length; ++i)
		{
			awardItems2[i].SetActive(false);
		}
		int tempII = 0;
		// Only the first awardItems2.Length awards are considered; tempII packs the ones passing
		// isShowInMisPanel to the left, so a filtered-out award leaves no gap.
		for(int i = 0; i < awardItems2.Length; ++i)
		{
			if(i < AwdData._arr.Count)
			{
				_awardItem2.SetActive(true);
				if(AwdData[i].ContainsKey("tpid") && LoadConfigManager.clientGeneralConfig.isShowInMisPanel(AwdData[i]["tpid"]._uint))
				{
					awardItems2[tempII].SetActive(true);
					awardItems2[tempII].ShowAwdInfo(AwdData[i]);
					tempII ++;
				}
			}
		}
	}
	/// <summary>
	/// Picks the NPC text and OK action from the dialog data or the mission state, writes the full
	/// text to Type1 and one "&amp;" page per call to Type2, then re-syncs render queues.
	/// </summary>
	public void _setMisDescAndTitle()
	{
		Variant mis_conf = LoadConfigManager.svrMissionConfig.get_mission_conf(_curMisId, PlayerManager.characterInfo.camp);

		// Default text is the NPC's own line, kept when no branch below applies.
		string strOne = SystemManager.database.GetLanguagePark("npcDialog", _curNpcId.ToString());
		string[] strData = null;
		string dialogStr = string.Empty;
		// A "did" entry loads a "|"-separated dialog; its first piece is shown, and the button
		// commits (state 3).
		if(_needMisData != null && _needMisData.ContainsKey("did"))
		{
			dialogStr = LoadConfigManager.svrNpcConfig.get_dialog((uint)_needMisData["did"]);
			if(!dialogStr.IsNullOrEmpty())
			{
				strData = dialogStr.split("|");
			}
		}
			
		int mis_state = GameDataManager.missionData.get_mis_state(_curMisId);//标志现在的任务状态
		if (strData != null && strData.Length > 0)
		{
			strOne = strData.shift();
			_desc.text = strOne;
			adjustNextbtnState(3);
		}
		else if (mis_state == 2 || mis_state == 3)
		{
			// Only the text lookup depends on mis_conf; states 2 and 3 set button state 1 either
			// way.
			if(mis_conf != null)
				strOne = SystemManager.database.GetLanguagePark("misComplete", _curMisId.ToString());	
				adjustNextbtnState(1);
		}
		else if (mis_conf != null)
		{

			strOne = SystemManager.database.GetLanguagePark("misDesc", _curMisId.ToString());
			adjustNextbtnState(2);
		}
		_desc.text = strOne;
		// Pages are split on '&', and temp indexes the next page. For "a&b&c", successive calls
		// show a, b and c; the third call hides btnclosetalk and resets temp to 0.
		string[] strArr= strOne.Split('&');
		if(temp<strArr.Length)
		{
			_desc2.text = strArr[temp];
			temp++;
		}
		if(strArr.LongLength==temp)
		{
			btnclosetalk.SetActive(false);
			temp=0;
		}
		if(temp==0&&nexttalk==false)
		{
			btnclosetalk.SetActive(true);
		}
		
		SetUpRenderQueue();
	}

	/// <summary>
	/// Set true by OnClickOk; while it is false, a finished page cycle shows btnclosetalk again.
	/// </summary>
	public bool nexttalk=true;
	private int temp=0;
	public GameObject btnclosetalk;
	
	/// <summary>
	/// Returns the NPC's first function entry whose "tp" is "linkopen", or null if there is none.
	/// </summary>
	protected Variant _getNpcLinkOpen(uint npcid)
	{
		Variant data = LoadConfigManager.clientGeneralConfig.GetNpcFunData(npcid);
		if (data != null)
		{
			List<Variant> fcs = data["fun"]._arr;
			for (int i=0; i<fcs.Count; i++)
			{
				Variant fc = fcs[i];
				if ("linkopen" == (string)fc["tp"])
				{
					return fc;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// NPCs listed for the current level open their function view; all others open their mission
	/// view.
	/// </summary>
	public void OpenNpcFunOrMis(uint npcid, uint misid)
	{
		if (_isInLvlNpc(npcid))
		{
			OpenNPCFun(npcid);
		}
		else
		{
			OpenNpcMission(npcid, misid);
		}
	}
	/// <summary>
	/// True only when the player is in a level whose multi-level config lists npcid in the
	/// difficulty list for the player's camp, or in the shared list when there is no "camp" key.
	/// </summary>
	protected bool _isInLvlNpc(uint npcid)
	{
		bool ret = false;
		if (!GameDataManager.levelData.in_level)
			return false;
		int lvlid = GameDataManager.levelData.current_lvl;
		Variant csConf = LoadConfigManager.clientGeneralConfig.GetMultiLvlConf(lvlid, (int)PlayerManager.characterInfo.camp);
		if (csConf == null)
			return false;
		List<Variant> diffs = null;
		int camp = (int)PlayerManager.characterInfo.camp;
		if (csConf.ContainsKey("camp"))
		{
			List<Variant> items = csConf["camp"]._arr;
			for (int i=0; i<items.Count; i++)
			{
				Variant item = items[i];
				if ((int)item["id"] == camp)
				{
					diffs = item["diff"]._arr;
					break;
				}
			}
		}
		else
		{
			diffs = csConf["diff"]._arr;
		}
		if (diffs != null)
		{
			for (int i=0; i<diffs.Count; i++)
			{
				Variant item = diffs[i];
				if (item.ContainsKey("npcid") && (uint)item["npcid"] == npcid)
				{
					ret = true;
					break;
				}
			}
		}
		return ret;
	}
	//未通过任务接口打开NPC功能界面
	public void OpenNPCFun(uint npcid)
	{
		// A link-open function takes priority and skips the camp check and the mission panel.
		Variant csConf = _getNpcLinkOpen(npcid);
		if (csConf != null)
		{
			UrlTrigger.Linkfun((string)csConf["par"]);
			return;
		}
		Variant conf = LoadConfigManager.svrNpcConfig.get_npc_data(npcid);
		// NPCs with a "camp" config only open for players of that camp; NPCs without the key open
		// for everyone.
		if (conf != null && conf.ContainsKey("camp"))
		{
			uint camp = PlayerManager.characterInfo.camp;
			if ((uint)conf["camp"] != camp)
			{
				string campMsg = SystemManager.database.GetLanguagePark("LGUINpcDialogImpl", "camp");
				UIToolTipManager.Instance.ShowPopTipMessage(campMsg, PopTipMsgType.SYSMSG_TYPE_MIDMSG, 0, false);
				return;
			}
		}
		OpenPanelWithOutMis((int)npcid);
	}

	/// <summary>
	/// Opens the NPC's first mission from the mission data, or mission 0 when it has none.
	/// </summary>
	public void OpenPanelWithOutMis(int npcid)
	{
		Variant arr = GameDataManager.missionData.get_first_mis_npc(npcid);
		if (arr.Count > 0)
		{
			OpenNpcMission((uint)npcid, (uint)arr._arr[0]);
		}
		else
		{
			OpenNpcMission((uint)npcid, 0);
		}
	}
	/// <summary>
	/// Sets the OK label on both layouts and stores the state that OnClickOk switches on; 0 and any
	/// value outside 1 to 4 use the close label.
	/// </summary>
	protected void adjustNextbtnState(int state = 0)
	{
		switch (state)
		{
		case 1:
			_btn_ok_text.text = SystemManager.database.GetLanguagePark("lan_panel","npc1");
			_btn_ok_text2.text= SystemManager.database.GetLanguagePark("lan_panel","npc1");
				break;
		case 2:
			_btn_ok_text.text = SystemManager.database.GetLanguagePark("lan_panel","npc2");
			_btn_ok_text2.text= SystemManager.database.GetLanguagePark("lan_panel","npc2");
				break;
		case 3:
			_btn_ok_text.text = SystemManager.database.GetLanguagePark("lan_panel","npc3");
			_btn_ok_text2.text= SystemManager.database.GetLanguagePark("lan_panel","npc3");
				break;
		case 4:
			_btn_ok_text.text = SystemManager.database.GetLanguagePark("lan_panel","npc4");
			_btn_ok_text2.text= SystemManager.database.GetLanguagePark("lan_panel","npc4");
				break;
		default:
			_btn_ok_text.text = SystemManager.database.GetLanguagePark("lan_panel","npc5");
			_btn_ok_text2.text= SystemManager.database.GetLanguagePark("lan_panel","npc5");
				break;
		}
		_btn_state = state;
	}

	public GameObject ladyguiderparent;
	/// <summary>
	/// Built on first use in onOpenNpcMission from the "no_comlete_mis" setting.
	/// </summary>
	List<uint> hideMissArr;
	private Vector3 modelPos;
}
