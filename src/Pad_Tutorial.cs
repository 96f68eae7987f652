/*
 * Runs a step-by-step guided tutorial overlay, with each step read as a row from the database's
 * guide table. The static GuildID and GuildIndex pick the guide and the step. DoGuildNow and
 * CheckTutorial choose a guide and show the pad, and each enable calls ReadGuildTxt to lay out the
 * current step: NPC dialogue, the highlighted clone of a target with its arrow, a flying icon and
 * the ButtonAction delegate. A click on the clone, a click on the full-screen collider or the end
 * of an icon flight calls OnNext. OnNext runs the action, increments GuildIndex and reloads after
 * 0.2 seconds, and the isRun flag blocks a second advance until that reload clears it. Update
 * keeps the NPC model's render queue matched to this panel's draw call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.Reflection;

public class Pad_Tutorial : PadBase
{
    /// <summary>
    /// Static, so the chosen guide survives the pad being disabled and enabled again. ReadGuildTxt
    /// treats 0 as "start guide 1" and ends the tutorial for values above 100.
    /// </summary>
    public static int GuildID;

    /// <summary>
    /// One-based step within GuildID. Callers that start a guide reset it to 1, and OnNext
    /// increments it before each reload.
    /// </summary>
    public static int GuildIndex;

    public GuiModelBag modelbag;
    public GameObject Bg;
    public UISprite SelectFrame;       //选择框
    public Transform Arrow;            //展现箭头
    public UISprite NewIcon;           //需要飞行到某个位置的Icon
    public GameObject NewIconBg;
    public GameObject NewWords;
    public TweenScale NewWordsScale;
    public UIWidget WidgetCollider;    //碰撞框
    public Transform ModelPanelTrs;    //模型面板
    public Transform SmallModelPanel;  //人物模型
    public UILabel NpcName;            //Npc名字
    public GameObject LeftFrame;
    public GameObject RightFrame;
    public UILabel LeftWord;           //不同方向的NPC的对话框
    public UILabel RightWord;
    //是否接受所有的指引点击操作  
    public BoxCollider AnyAreaCollider;
    public int charPerSecond = 15; //播放速度
    public Transform FlyToObj;     //新建模新手引导飞行点

    /// <summary>
    /// Built per step by ReadGuildTxt and run when the step advances. OnNext and NewIconFly clear
    /// it after calling it, so it fires at most once per step.
    /// </summary>
    Action ButtonAction;
    /// <summary>
    /// Set by OnNext so further clicks are ignored until ReadGuildTxt loads the next step and
    /// clears it.
    /// </summary>
    bool isRun;
    /// <summary>
    /// Clone of the highlighted target, parented to this pad. It is destroyed on click, on drag-out
    /// or when the pad is disabled.
    /// </summary>
    GameObject SelectObj;
    /// <summary>
    /// Holds step 1 of each guide id. CheckTutorial fills it once, on first use.
    /// </summary>
    List<GuildData> GuildDataList = new List<GuildData>();
   
    /// <summary>
    /// Starts guide id from its first step. DoGuildNow still skips it if this character already has
    /// it marked done.
    /// </summary>
    public void DoGuildById(int id)
    {
        GuildID = id;
        GuildIndex = 1;
        DoGuildNow();
    }

    protected override void Start()
    {
        base.Start();
        // A click anywhere advances the step, but ReadGuildTxt enables this collider only when the
        // step's isAnyArea is nonzero.
        UIEventListener listener = UIEventListener.Get(AnyAreaCollider.gameObject);
        if (listener != null)
        {
            listener.onClick = (go) =>
            {
                if (SystemManager.instance.isNewClick)
                {
                    // Sets the flag to false, so the camera reset happens only on the first such
                    // click.
                    SystemManager.instance.isNewClick = !SystemManager.instance.isNewClick;
                    FreeLookCam.Instance.SetCam();
                }
                OnNext();
            };
        }
        SmallModelPanel.localPosition = new Vector3(0f, 170f, 0f);//使模型自适应ui位置
    }

    /// <summary>
    /// Starts the first cached guide whose trigger matches. OpenTaskID 0 means a level trigger that
    /// fires only when levelUp is true and the level equals OpenLevel. OpenTaskID -1 means the
    /// guide never starts automatically. Any other value needs the current mission to equal
    /// OpenTaskID and the level to be at least OpenLevel. Example: OpenTaskID 0 with OpenLevel 10
    /// starts only on a level-up call at level 10.
    /// </summary>
    public void CheckTutorial(bool levelUp)
    {
        if (GuildDataList.Count <= 0)//缓存所有新手引导数据
        {          
            // Reads guide ids 1 to 99 and stops at the first missing one, so ids must be
            // contiguous; a gap hides every later guide.
            for (int i = 1; i < 100; i++)
            {
                GuildData tempData = SystemManager.database.GetGuildDataByID(i, 1);
                if (tempData != null)
                {
                    GuildDataList.Add(tempData);
                }
                else
                {
                    break;
                }
            }
        }

        for (int i = 0; i < GuildDataList.Count; i++)
        {
            if (GuildDataList[i].OpenTaskID == 0)
            {
                if (PlayerManager.characterInfo.level == GuildDataList[i].OpenLevel)
                {
                    if (levelUp)
                    {
                        GuildID = GuildDataList[i].GuildID;
                        GuildIndex = 1;
                        DoGuildNow();
                        return;
                    }
                }
            }
            else if (GuildDataList[i].OpenTaskID == -1)
            {
                continue;
            }
            else if (PlayerManager.characterInfo.cur_mission_id == GuildDataList[i].OpenTaskID && PlayerManager.characterInfo.level >= GuildDataList[i].OpenLevel)
            {
                GuildID = GuildDataList[i].GuildID;
                GuildIndex = 1;
                DoGuildNow();
                return;
            }
        }
        // Reached only when no guide was started.
        GUIManager.MainGUIPanel.CheckLevelOrMission();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Every enable loads whatever step GuildID and GuildIndex point at.
        ReadGuildTxt();
        GUIManager.MainGUIPanel.ShowArrow(false, false);
    }

    protected override void OnDisable()
    {
        //删除克隆出来的新手引导渲染物体 
        if (SelectObj != null)
        {
            // The clone lives under this pad, so it is removed here to keep it from showing on the
            // next opening.
            DestroyImmediate(SelectObj);
        }
        
        base.OnDisable();
        GUIManager.MainGUIPanel.ShowArrow(true, false);
        GUIManager.MainGUIPanel.CheckLevelOrMission();
    }

    //指定某一个新手引导步骤
    public void DoGuildNow()
    {
        // The key combines server id, character id and guide id, so each guide plays once per
        // character. The key is written before the pad is shown, so an interrupted guide is not
        // replayed.
        if (PlayerPrefs.GetString(SystemManager.sid + "_" + PlayerManager.characterInfo.cid + "_" + GuildID).Equals("done"))
        {
            return;
        }

        if (EffectManager.Instance != null)
        {
            EffectManager.Instance.OnClickCloseLV();
        }

        PlayerPrefs.SetString(SystemManager.sid + "_" + PlayerManager.characterInfo.cid + "_" + GuildID, "done");       

        // Halts the AI manager while the guide is on screen, checking each link of the chain for
        // null first.
        if (PlayController.Instance != null && PlayController.Instance.components != null && PlayController.Instance.components.aiMgr != null)
        {
            PlayController.Instance.components.aiMgr.stop();
        }
        ShowPad(true);     
    }


    /// <summary>
    /// 读取表内容
    /// </summary>
    void ReadGuildTxt()
    {
        // Clears the OnNext guard so the newly loaded step accepts exactly one advance.
        isRun = false;

        if (GuildID == 0)
        {
            // GuildID 0 means no guide was chosen, so the tutorial defaults to guide 1.
            GuildID = 1;
            GuildIndex = 1;
        }
        else if (GuildID > 100)
        {
            Debug.Log("Guild is over !!!!!!!!!!!!!!!!!!");
            ShowPad(false);
            return;
        }

        // Null past a guide's last step, which hides the pad below.
        GuildData Data = SystemManager.database.GetGuildDataByID(GuildID, GuildIndex);

        if (Data == null)
        {
            Debug.LogWarning("Guild is over or something wrong   guildID  is " + GuildID + "   GuildIndex is " + GuildIndex);
            ShowPad(false);
            return;
        }
        // OpenLevel 0 turns off the level gate.
        if (Data.OpenLevel != 0 && PlayerManager.characterInfo.level < Data.OpenLevel)
        {
            Debug.LogWarning(" Level is not enough for this guild .  Guild level is " + Data.OpenLevel);
            ShowPad(false);
            return;
        }

        // The mission gate is skipped when OpenTaskID is 0 or -1, or when the player has no
        // current mission (0).
        if (Data.OpenTaskID != 0 && Data.OpenTaskID != -1 && PlayerManager.characterInfo.cur_mission_id != 0 && Data.OpenTaskID != PlayerManager.characterInfo.cur_mission_id)
        {
            Debug.LogWarning(" Mission id is not equal with this guild .  Guild mission id is " + Data.OpenTaskID + "  Current mission id is " + PlayerManager.characterInfo.cur_mission_id);
            ShowPad(false);
            return;
        }

        // Reports an SDK event named after the guide and step.
        PlatformSdkManager.Instance.SDKEventPoint("GameGuildID_" + GuildID + "_" + GuildIndex);
                 
        // Hides the pad, but the rest of this method still lays out the step's widgets.
        if (Data.GuildIsOver == 1)  //指引结束
        {
            SetThisGuildOver();
        }
        //Npc对话框
        NGUITools.DestroyChildren(SmallModelPanel);
        if (Data.ShowNpc != 0)
        {
            ModelPanelTrs.gameObject.SetActive(true);
            // NpcPos picks the side: 0 gives x = -462 and 1 gives x = 462.
            ModelPanelTrs.localPosition = new Vector3(-462 + Data.NpcPos * 924, -472, -250);
            NpcData npcData = null;
            SystemManager.database.npcIndexs.TryGetValue(Data.ShowNpc, out npcData);//读取Npc数据
            if (npcData != null)
            {
                // NpcDirec 1 plays action 45 once the model has spawned; any other value plays
                // action 35.
                if (Data.NpcDirec == 1)
                {
                    modelbag.SpawnNuiModel(SmallModelPanel, npcData.modelId, 175, 0f, () => { modelbag.SetAction(45); });
                }
                else
                {
                    modelbag.SpawnNuiModel(SmallModelPanel, npcData.modelId, 175, 0f, () => { modelbag.SetAction(35); });
                }

                NpcName.text = npcData.name;
            }

            // IsMirror 1 uses the left speech frame; any other value uses the right one.
            if (Data.IsMirror == 1)
            {
                LeftFrame.SetActive(true);
                RightFrame.SetActive(false);
                TypeWordStart(LeftWord, Data.NpcWords);
            }
            else
            {
                LeftFrame.SetActive(false);
                RightFrame.SetActive(true);
                TypeWordStart(RightWord, Data.NpcWords);
            }
            if (Data.AudioSource != string.Empty)
            {
                GameManager.audioManager.PlayPeristSoundWithName("npctalk", Data.AudioSource, false, false);
            }
        }
        else
        {
            ModelPanelTrs.gameObject.SetActive(false);
        }

        // Looked up once and shared by the arrow branch and the flying-icon branch; either branch
        // closes the pad if it is missing.
        GameObject tempParent = GUIManager.Instance.GetPanelObj(Data.GuildPanel);

        if (Data.ShowArrow == 1)  //有箭头指引
        {
            if (tempParent == null)
            {
                Debug.LogError("Can not find the panel which name is " + Data.GuildPanel);
                ShowPad(false);
                return;
            }
            Transform tempTrans = tempParent.transform.FindChild(Data.objPath);
            if (tempTrans == null)
            {
                Debug.LogError("Can not find the gameObject by path  " + Data.objPath);
                ShowPad(false);
                return;
            }

            // A coroutine, because steps with a CheckMethod wait 0.6 seconds before cloning the
            // target.
            StartCoroutine(GetArrowPos(Data, tempTrans));
        }
        else
        {
            // Steps without an arrow hide the frame, the click widget and the arrow left from the
            // previous step.
            SelectFrame.cachedGameObject.SetActive(false);
            WidgetCollider.cachedGameObject.SetActive(false);
            Arrow.gameObject.SetActive(false);
        }

        #region //需要飞行的图标相关
        if (Data.IsNewIcon == 1)
        {
            NewIcon.cachedGameObject.SetActive(true);
            // Resets position and scale, because the previous flight tweened the icon to zero
            // scale at FlyToObj.
            NewIcon.cachedTransform.localPosition = new Vector3(-1, 39, 0);
            NewIcon.cachedTransform.localScale = Vector3.one;
            NewIcon.spriteName = Data.NewIconName;
            NewIconBg.SetActive(true);
            NewWords.SetActive(true);
            NewWordsScale.ResetToBeginning();
            NewWordsScale.PlayForward();

            if (tempParent == null)
            {
                Debug.LogError("New Icon   can not find the panel which name is " + Data.GuildPanel);
                ShowPad(false);
                return;
            }
            Transform tempTrans = tempParent.transform.Find(Data.objPath);
            if (tempTrans == null)
            {
                Debug.LogError("Can not find the gameObject by path  " + Data.objPath);
                ShowPad(false);
                return;
            }

            // Every target except the one named "head:UISprite" refreshes the main UI before
            // DelaySetTarget hides it.
            if (tempTrans.name != "head:UISprite")//head 要特殊处理
            {
                GUIManager.MainGUIPanel.CheckLevelOrMission();
            }
            StartCoroutine(DelaySetTarget(tempTrans, Data));//稍微延迟，防止对象初始化冲突

            // After one second, NewIconFly runs the step action and starts the flight.
            Invoke("NewIconFly", 1f);
        }
        else
        {
            NewIcon.cachedGameObject.SetActive(false);
            NewIconBg.SetActive(false);
            NewWords.SetActive(false);
        }
        #endregion

        //是否需要在指定的panel上，点击目标的方法;
        if (Data.NeedMethodPanel != string.Empty && Data.NeedMethod != string.Empty)
        {
            if (Data.NeedMethodPanel == "Pad_MainUI")
            {//如果NeedMethodPanel是MainUI的话，需要从GUIManager.MainGUIPanel中获得Invoke方法
                ButtonAction = delegate()
                {
                    if (Data.NeedMethodParam != string.Empty)
                    {
                        // Finds a public method by name through reflection and passes it one
                        // converted argument, so that method must take a single parameter of the
                        // matching type.
                        Type type = GUIManager.MainGUIPanel.GetType();
                        MethodInfo method = type.GetMethod(Data.NeedMethod);
                        if (method != null)
                        {
                            method.Invoke(GUIManager.MainGUIPanel, new object[] { GetParamByString(Data.NeedMethodParam) });
                        }
                        else
                        {
                            Debug.Log(Data.NeedMethod);
                        }
                    }
                    else
                    {
                        // With no parameter, the method is called by name through
                        // MonoBehaviour.Invoke with zero delay.
                        GUIManager.MainGUIPanel.Invoke(Data.NeedMethod, 0f);
                    }
                };
            }
            else if (Data.NeedMethodPanel == "CameraController")
            {//摄像机模式
                ButtonAction = delegate()
                {
                    // NeedMethodParam has the form "monsterId_value", for example "1001_2" gives
                    // id 1001 and int 2. Any other part count does nothing.
                    string[] param = ExtensionMethods.split(Data.NeedMethodParam, "_");
                    if (param != null)
                    {
                        if (param.Length == 2)
                        {
                            BaseController boss = MonsterManager.Instance.GetMonsterByMid(uint.Parse(param[0]));
                            // If the boss is absent, has left or is dead, the lock is queued with
                            // MonsterManager; otherwise the camera locks on now.
                            if (boss == null || boss.IsLeave() || boss.isDead())
                            {
                                //这样做是为了以后继续能够走全局怪物管理器的状态机，而不是像摄像机一样 ，重启吧
                                MonsterManager.Instance.AddLockBossAction(uint.Parse(param[0]), int.Parse(param[1]));
                            }
                            else
                            {
                                CameraEffectManager.Instance.SubCamera.LockBoss(uint.Parse(param[0]), int.Parse(param[1]), null, true);
                            }
                        }
                    }
                };
            }
            else if (Data.NeedMethodPanel == "BossOwnCamera")
            {//boss头顶摄像机方法
                ButtonAction = delegate()
                {
                    string[] param = ExtensionMethods.split(Data.NeedMethodParam, "_");
                    if (param != null)
                    {
                        if (param.Length == 2)
                        {
                            BaseController boss = MonsterManager.Instance.GetMonsterByMid(uint.Parse(param[0]));
                            if (boss == null || boss.IsLeave() || boss.isDead())
                            {
                                //这样做是为了以后继续能够走全局怪物管理器的状态机，而不是像摄像机一样 ，重启吧
                                MonsterManager.Instance.AddBossshowcamAction(uint.Parse(param[0]), float.Parse(param[1], System.Globalization.CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                CameraEffectManager.Instance.SubCamera.BossShowCamera(uint.Parse(param[0]), float.Parse(param[1], System.Globalization.CultureInfo.InvariantCulture), null, true);
                            }
                        }
                    }
                };
            }
            else
            {
                #region 如果是其他面板
                // The panel is found when the step loads, not when the action runs.
                GameObject MethodPanel = GUIManager.Instance.GetPanelObj(Data.NeedMethodPanel);//需要点击的panel
                ButtonAction = delegate()
                {
                    if (Data.NeedMethodParam != string.Empty)
                    {
                        // With DontRequireReceiver, a panel lacking the method ignores the
                        // message.
                        MethodPanel.SendMessage(Data.NeedMethod, GetParamByString(Data.NeedMethodParam), SendMessageOptions.DontRequireReceiver);
                    }
                    else
                    {
                        MethodPanel.SendMessage(Data.NeedMethod, SendMessageOptions.DontRequireReceiver);
                    }
                };
                #endregion
            }
        }
        else
        {
            ButtonAction = null;
        }

        // isAnyArea 0 disables the full-screen click. Any other value enables it, and OnNext
        // treats 2 as a chained step.
        AnyAreaCollider.enabled = !(Data.isAnyArea == 0);
        Bg.SetActive(Data.NeedCollider == 0);//是否点击大于框框外面的任意区域;

        //自动下一条指引
        if (Data.AutoRunNext == 1)
        {
            // Advances at once; isRun was cleared above, so OnNext proceeds.
            OnNext();
        }
    }

    //延迟隐藏目标，并把飞行点设置到目标位置
    private IEnumerator DelaySetTarget(Transform TargetTrs, GuildData data)
    {
        // Waits one frame before hiding the target; the "head:UISprite" target stays visible.
        yield return null;
        if (TargetTrs.name != "head:UISprite")
        {
            TargetTrs.gameObject.SetActive(false);
        }
        // Two more frames pass before the target's position is copied to FlyToObj.
        yield return null;
        yield return null;
        FlyToObj.position = TargetTrs.position;
        GUIManager.MainGUIPanel.ShowArrow(false, false);
    }

    //引导UI动态生成所有控件后进行
    private IEnumerator GetArrowPos(GuildData Data, Transform TargetTrs)
    {
        if (Data.CheckMethod != string.Empty)
        {
            yield return new WaitForSeconds(0.6f);
        }

        // Parent is set first, then scale and world position, because reparenting changes the
        // local values.
        SelectObj = (GameObject)Instantiate(TargetTrs.gameObject);//克隆引导的物体
        SelectObj.transform.parent = transform;//注意这里的设置顺序
        SelectObj.transform.localScale = Vector3.one;//克隆物集中处理
        SelectObj.transform.position = TargetTrs.position;//克隆物集中处理

        // The original's listener is kept so the clone's click can forward to the real handlers.
        UIEventListener lis = TargetTrs.GetComponent<UIEventListener>();
        UIEventListener listener = UIEventListener.Get(SelectObj);
        listener.onClick = delegate(GameObject go)//如果触发了Button 的点击事件 ，则箭头图片变成对应的克隆物的点击事件
        {
            // These two task names ignore taps and advance only through the drag-out handler
            // below.
            if (Data.TaskName == "五行技能" || Data.TaskName == "披风技能")
            {
                return;
            }
            if (lis != null)
            {
                if (lis.onClick != null)
                { lis.onClick(TargetTrs.gameObject); }
                if (lis.onPress != null) //触发按下操作;
                { lis.onPress(TargetTrs.gameObject, true); }
            }
            else
            {
                // A target without a listener is treated as a toggle and switched on.
                UIToggle toggle = TargetTrs.GetComponent<UIToggle>();
                if (toggle != null)
                {
                    toggle.Set(true);
                }
            }
            DestroyImmediate(SelectObj);
            OnNext();
        };
        // Dragging off the clone also advances. For the two named tasks, it triggers the matching
        // swipe skill first.
        listener.onDragOut = delegate(GameObject go)//默认认为覆盖了Sprite的拖动事件 ，则箭头图片变成对应的克隆物的点击事件
        {
            if (lis != null)
            {
                if (Data.TaskName == "五行技能")//改变为拖动触发
                {
                    WXSkill();
                }
                else if (Data.TaskName == "披风技能")
                {
                    PFSkill();
                }
            }
            DestroyImmediate(SelectObj);
            OnNext();
        };

        Arrow.gameObject.SetActive(true);
        SelectFrame.cachedGameObject.SetActive(true);
        WidgetCollider.cachedGameObject.SetActive(true);
        SetFrameColliderPosition(Data.ArrowDir, SelectObj.transform);
    }

    void NormalAtt()
    {
        PlayerSkillUseController.Instance.NormalAttack();
    }

    void Skill1Att()
    {
        PlayerSkillUseController.Instance.OnButton1Down();
    }

    //披风技能
    void PFSkill()
    {
        PlayerSkillUseController.Instance.OnButton4SwipeOut(0);
    }

    //五行技能
    void WXSkill()
    {
        PlayerSkillUseController.Instance.OnButton5SwipeOut(0);
    }

    /// <summary>
    /// State shared between TypeWordStart and the WordTyping coroutine.
    /// </summary>
    string tempWords;
    UILabel tempLabel;
    int index;
    bool isRuning;
    void TypeWordStart(UILabel label, string words)
    {
        tempLabel = label;
        tempWords = words;
        isRuning = false;

        StopCoroutine(WordTyping());
        StartCoroutine(WordTyping());   
    }

    /// <summary>
    /// Reveals tempWords step by step. With charPerSecond 15, a step happens once more than about
    /// 0.067 seconds have passed. CheckBBCode sets how far each step reaches, and the full text is
    /// written at the end.
    /// </summary>
    IEnumerator WordTyping()
    {
        if (tempLabel == null || tempWords == string.Empty)
        {
            yield break;
        }
        tempLabel.text = string.Empty;
        index = 0;
        isRuning = true;
        float currentTime = Time.time;
        while (isRuning)
        {
            if (Time.time - currentTime > 1f / (float)charPerSecond)
            {
                currentTime = Time.time;
                // Returns false once the index reaches the end, which stops the loop.
                if (CheckBBCode(tempWords, out index, index))
                {
                    tempLabel.text = tempWords.Substring(0, index);
                }
                else
                {
                    isRuning = false;
                    break;
                }
            }
            yield return null;
        }
        tempLabel.text = tempWords;
    }

    /// <summary>
    /// Moves the reveal point past markup so tags never show half-typed. "[-]" plus the next
    /// character is 4, any other "[" tag is 9, and a literal backslash-n or backslash-r plus the
    /// next character is 3. Example: "[ff0000]Hi" from 0 gives 9, which shows "[ff0000]H". Returns
    /// true while the index is still short of the end.
    /// </summary>
    private bool CheckBBCode(string tempWord, out int index, int currentIndex)
    {
        if (currentIndex < tempWord.Length)
        {
            if (tempWord.Substring(currentIndex, 1).Equals("["))
            {
                if (tempWord.Substring(currentIndex + 1, 1).Equals("-"))
                {
                    index = currentIndex + 4;
                }
                else
                {
                    index = currentIndex + 9;
                }
            }
            else if (tempWord.Substring(currentIndex, 1).Equals("\\"))
            {
                if (tempWord.Substring(currentIndex + 1, 1).Equals("n"))
                {
                    index = currentIndex + 3;
                }
                else if (tempWord.Substring(currentIndex + 1, 1).Equals("r"))
                {
                    index = currentIndex + 3;
                }
                else
                {
                    index = currentIndex + 1;
                }
            }
            else
            {
                index = currentIndex + 1;
            }
        }
        else
        {
            index = currentIndex;
        }
        return (index < tempWord.Length);
    }

    #region New Icon    

    //NewIcon飞行
    void NewIconFly()
    {
        // Runs the step action as the flight starts, then clears it.
        if (ButtonAction != null)
        {
            ButtonAction();
        }
        ButtonAction = null;
        NewIconBg.SetActive(false);
        NewWords.SetActive(false);
        // Shrinks the icon to zero and moves it to FlyToObj over the same second.
        TweenScale _TweenScale = TweenScale.Begin(NewIcon.gameObject, 1f, Vector3.zero);
        TweenPosition _tweenP = TweenPosition.Begin(NewIcon.gameObject, 1f, FlyToObj.localPosition);
        // A fresh list, so only this step's callback runs when the move finishes.
        _tweenP.onFinished = new List<EventDelegate>();
        EventDelegate eventDelegate = new EventDelegate(
            delegate()
            {
                NewIconBg.SetActive(false);
                GUIManager.MainGUIPanel.CheckLevelOrMission();
                if (ButtonAction != null)
                {
                    ButtonAction();
                    ButtonAction = null;
                }
                // The end of the flight advances the step.
                OnNext();
            }
        );

        _tweenP.SetOnFinished(eventDelegate);
        GUIManager.MainGUIPanel.ShowArrow(false, false);
    }
    #endregion

    /// <summary>
    /// An integer string becomes an int, except -2000 becomes false and -1000 becomes true. Any
    /// other text is passed on as a string, so "5" gives 5 and "abc" gives "abc".
    /// </summary>
    private object GetParamByString(string param)
    {
        int value;
        if (int.TryParse(param, out value))
        {
            if (value == -2000)
            {
                return false;
            }
            else if (value == -1000)
            {
                return true;
            }
            return value;
        }
        else
        {
            return param;
        }
    }

    private Vector3 GetEulerAnglesByType(int dir)
    {
        // Turns in 45-degree steps: 1 gives 0 degrees, 3 gives 90 and 8 gives 315.
        return new Vector3(0, 0, (dir - 1) * 45);
    }

    /// <summary>
    /// 计算Collider的位置 和引导框的位置 UI
    /// </summary>    
    void SetFrameColliderPosition(int ArrowDir, Transform GoalTrs)
    {
        Bounds b = NGUIMath.CalculateRelativeWidgetBounds(GoalTrs);
        float x = b.max.x - b.min.x;
        float y = b.max.y - b.min.y;

        float addX = 0;
        float addY = 0;
        if (ArrowDir == 1)
        {
            addY = -y / 2 - 60;
        }
        else if (ArrowDir == 2)
        {
            addX = x / 2 + 60;
            addY = -y / 2 - 60;
        }
        else if (ArrowDir == 3)
        {
            addX = x / 2 + 60;
        }
        else if (ArrowDir == 4)
        {
            addX = x / 2 + 60;
            addY = y / 2 + 60;
        }
        else if (ArrowDir == 5)
        {
            addY = y / 2 + 60;
        }
        else if (ArrowDir == 6)
        {
            addX = -x / 2 - 60;
            addY = y / 2 + 60;
        }
        else if (ArrowDir == 7)
        {
            addX = -x / 2 - 60;
        }
        else if (ArrowDir == 8)
        {
            addX = -x / 2 - 60;
            addY = -y / 2 - 60;
        }

        // The frame is placed at z -100 and the collider at z 0.
        SelectFrame.transform.localPosition = new Vector3(GoalTrs.transform.localPosition.x + b.center.x, GoalTrs.transform.localPosition.y + b.center.y, -100);
        SelectFrame.width = (int)(b.max.x - b.min.x + 5);
        SelectFrame.height = (int)(b.max.y - b.min.y + 5);
        WidgetCollider.transform.localPosition = new Vector3(GoalTrs.transform.localPosition.x + b.center.x, GoalTrs.transform.localPosition.y + b.center.y, 0);
        WidgetCollider.SetDimensions((int)(b.max.x - b.min.x + 40), (int)(b.max.y - b.min.y + 40));
        Arrow.localEulerAngles = GetEulerAnglesByType(ArrowDir);
        Vector3 ArrowLocalPosition = WidgetCollider.transform.localPosition;
        Vector3 localPos = new Vector3(ArrowLocalPosition.x + addX, WidgetCollider.transform.localPosition.y + addY, WidgetCollider.transform.localPosition.z);
        Arrow.localPosition = localPos;
    }

    void OnNext()
    {
        if (isRun)
        {
            return;
        }
        isRun = true;

        if (ButtonAction != null)
        {
            ButtonAction();
        }
        ButtonAction = null;

        // Read before GuildIndex is incremented, so this is the row of the step just finished.
        GuildData nextData = SystemManager.database.GetGuildDataByID(GuildID, GuildIndex);
        //指引一条龙 
        if (nextData != null && nextData.isAnyArea == 2)//接着指引
        {
            if (nextData.NeedMethodPanel == "Pad_ChoseCamp" && nextData.NeedMethod == "ShowPad")//如果没有选择职业
            {
                // Opens the camp panel only while the character's camp is still 0.
                if (PlayerManager.characterInfo.camp == 0)
                {
                    GUIManager.ChoseCampPanel.ShowPad(true);
                }
            }
            else if (nextData.NeedMethodPanel == "Pad_Skill" && nextData.NeedMethod == "ShowPad")//打开技能面板
            {
                GUIManager.SkillPanel.ShowPad(true);
            }
            else if (nextData.NeedMethodPanel == "Pad_Forge" && nextData.NeedMethod == "ShowPad")//如果是强化面板  切换到自动打开的　冲灵面板;
            {
                GUIManager.ForgePanel.ShowPad(true, 0);
            }
        }

        GuildIndex++;
        // isRun stays true until this delayed reload, so clicks in between are dropped.
        Invoke("ReadGuildTxt", 0.2f);
    }

    /// <summary>
    /// 设置ID指引结束
    /// </summary>
    public void SetThisGuildOver()
    {
        ShowPad(false);
    }

    void Update()
    {
        SetUpRenderQueue();
    }

    /// <summary>
    /// Finds the last active draw call of the panel named "Pad_Tutorial". Every mesh, skinned-mesh
    /// and particle renderer under the NPC model then gets that draw call's render queue. This runs
    /// only while the model panel is shown, and nothing changes if no such draw call exists.
    /// </summary>
    public void SetUpRenderQueue()
    {
        if (ModelPanelTrs != null && ModelPanelTrs.gameObject.activeSelf)
        {
            UIDrawCall dc = null;
            for (int i = 0; i < UIDrawCall.activeList.size; i++)
            {
                if (UIDrawCall.activeList[i].panel.name == "Pad_Tutorial")
                {
                    dc = UIDrawCall.activeList[i];
                }
            }
            if (dc == null)
            {
                return;
            }

            int num = dc.finalRenderQueue;

            foreach (SkinnedMeshRenderer render in SmallModelPanel.GetComponentsInChildren<SkinnedMeshRenderer>())
            {
                render.material.renderQueue = num;
            }
            foreach (MeshRenderer render in SmallModelPanel.GetComponentsInChildren<MeshRenderer>())
            {
                render.material.renderQueue = num;
            }
            foreach (ParticleRenderer render in SmallModelPanel.GetComponentsInChildren<ParticleRenderer>())
            {
                render.material.renderQueue = num;
            }
            foreach (ParticleSystem render in SmallModelPanel.GetComponentsInChildren<ParticleSystem>())
            {
                render.GetComponent<Renderer>().material.renderQueue = num;
            }
        }
    }
}
