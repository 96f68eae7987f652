/*
 * Static helpers that turn skill and state data from SystemManager.database into client-side
 * effects: camera shakes and curves, particle and sound effects on a character's bind points, and
 * timed damage entries. Skill effect records are looked up by resource id and split by name. The
 * hit_01 and hit_02 entries are played on the struck character through PlayBCHittedEffect, while
 * the other entries are played from the caster through PlaySkillEffect and _PlaySkillEffect. Both
 * paths turn a BindPointType into a GameObject through GetBindPoint before handing it to
 * GameManager.particle. Shakes and camera curves are deferred through FrameTimerHeap, and damage
 * display is deferred by adding due-timed DelayActPerformInfo entries to
 * PlayerManager.Instance.DelayActList.
 */
using UnityEngine;
using System;
using Mogo.Util;
using NetSocket.Request;
using ThinksquirrelSoftware.Utilities;

public class SkillManager : MonoBehaviour {
	#region 特定名称，客户端表现需求写死
    /// <summary>
    /// SkillEffect names that mark hit reactions. PlayBCHittedEffect plays entries with these
    /// names, and PlaySkillEffect stops when it meets one.
    /// </summary>
    private static string name1 = "hit_01";
    private static string name2 = "hit_02";
	#endregion
	//这里不判断IsValid
	/*传入参数说明
	* sk: SkillTemplate
	* isForEditor: true为编辑器内使用，false为游戏使用(外部一般是NetSocket)
	*/
	public static void CameraEffect(SkillTemplate sk, bool isForEditor = false)
	{
		// Each of the three shake slots is independent. A slot of 0 means no shake, and every
		// nonzero slot schedules its own shake through ShakeCamera.
		if (sk.ShakeType != 0)//震动相机
		{
			ShakeCamera(sk.ShakeType);
		}
		if (sk.ShakeType1 != 0)//震动相机
		{
			ShakeCamera(sk.ShakeType1);
		}
		if (sk.ShakeType2 != 0)//震动相机
		{
			ShakeCamera(sk.ShakeType2);
		}

		if(sk.CameraCureveType != 0)
		{
			// A curve id with no database entry is skipped without logging. The curve starts after
			// data.delay, cast to uint for the timer, and isForEditor is passed only to the curve,
			// not to the shakes.
			CameraCurve data = SystemManager.database.GetCameraCurve(sk.CameraCureveType);
			if(null != data)
			{
				FrameTimerHeap.AddTimer((uint)data.delay, 0, delegate()
				{
					FreeLookCam.Instance.StartMoveCameraCurve(data, isForEditor);
				});
			}
		}
	}

	/// <summary>切换镜头高度</summary>
	public static void ChangeTaiTanCamera(bool isChange)
	{
		// Both the default and the current distance are set, so the camera moves to the new
		// distance at once and also keeps it as its resting value. Switching back restores
		// originalDefaultCameraDist.
		if (isChange)
		{
			ShakeCamera(102);
			FreeLookCam.Instance.DefaultCameraDist = FreeLookCam.Instance.ChangeToTaiTanDistance;
			FreeLookCam.Instance.CurCameraDist = FreeLookCam.Instance.ChangeToTaiTanDistance;
		}
		else
		{
			FreeLookCam.Instance.DefaultCameraDist = FreeLookCam.Instance.originalDefaultCameraDist;
			FreeLookCam.Instance.CurCameraDist = FreeLookCam.Instance.originalDefaultCameraDist;
		}
		// This runs after either branch, so when choose3D is false the current distance ends at 10
		// whether or not the switch was made, while DefaultCameraDist keeps the value set above.
		if (Pad_MainGUI.choose3D == false)
		{
			FreeLookCam.Instance.CurCameraDist = 10;
		}
	}
	
	public static void ShakeCamera(int index)
	{
		// Index 0 means no shake, which lets callers pass unused config slots straight through.
		if (index == 0) return;
		ShakeParamConfig shakeCfg = null;
		if (SystemManager.database.shakeParamConfigList.TryGetValue(index,out shakeCfg))
		{
			// The parameters are copied onto the single CameraShake.instance only when the timer
			// fires, so the shake that fires last decides the values DoShake uses.
			FrameTimerHeap.AddTimer((uint)shakeCfg.ShakeDelay, 0, () =>
			{
				CameraShake.instance.distance = shakeCfg.Distance;
				CameraShake.instance.speed = shakeCfg.Speed;
				CameraShake.instance.shakeAmount = shakeCfg.ShakeAmount;
				CameraShake.instance.rotationAmount = shakeCfg.RotationAmount;
				CameraShake.instance.numberOfShakes = shakeCfg.ShakeNum;
				CameraShake.instance.decay = shakeCfg.Decay;
				CameraShake.instance.DoShake();
			});
		}
		else
		{
			// An unknown index only logs a warning and schedules nothing.
			Debug.LogWarning(index + " shake index is not find");
		}
	}

	public static void PlayBCHittedEffect(BaseController es, Skill sk, int hittedLevel)
	{
		if (null == sk)
			return;
		// A negative hittedLevel plays every entry of the skill whatever its name. Otherwise only
		// the hit_01 and hit_02 entries are played.
		for (int i = 0; i < sk.data.Length; i++)
		{
			SkillEffect eff = sk.data[i];
            if (eff.name == name1 || hittedLevel < 0)
            {
                // hit_01 has its startTime set to 0 before playing, so it starts without its
                // configured delay. hit_02 keeps its own startTime.
                eff.startTime = 0;
                PlaySkillHittedEffect(eff, es);
            }
            if (eff.name == name2 || hittedLevel < 0)
            {
                PlaySkillHittedEffect(eff, es);
            }
		}
	}

	public static void PlayBCDieEffect(BaseController es, Skill sk, int dielevel)
	{
		if (null == sk)
			return;
        string die_01 = "die_01";
        string die_02 = "die_02";
		for (int i = 0; i < sk.data.Length; i++)
		{
			SkillEffect eff = sk.data[i];
			// die_01 is played with isDieEff true, which passes false as the last particle
			// argument. die_02 uses the default flag, the same as the hit effects.
			if (eff.name.Equals(die_01))
			{
                PlaySkillHittedEffect(eff, es, true);	
            }
			else if (eff.name.Equals(die_02))
			{
                PlaySkillHittedEffect(eff, es);				
			}
		}
	}
    
    /// <summary>
    ///播放受击表现 
    /// </summary>
    /// <param name="eff">特效附加数据</param>
    /// <param name="target">特效作用目标</param>
	private static void PlaySkillHittedEffect(SkillEffect eff, BaseController target, bool isDieEff = false)
	{
		//如果没有特效、也没有音效则return
		if (string.IsNullOrEmpty(eff.particleName) && string.IsNullOrEmpty(eff.audioName))
		{
			return;
		}

		// The effect needs the target's bind transforms and its main object. If any of them is
		// missing, the effect is dropped without logging.
		if (null == target || null == target.components || null == target.cacheModelInfo || null == target.cacheModelInfo.equipBindTransform)
		{
			return;
		}

		PartBindTransform partBindTrans = target.cacheModelInfo.equipBindTransform;
		GameObject effTarget = null;
		if (null == target.MainObject)
		{
			return;
		}

		effTarget = GetBindPoint(partBindTrans, eff.targetCharacterPoint);

		if (null == effTarget)
		{
			return;
		}
		// Only Direct effects are played on hit, and other move types do nothing once past the
		// checks above. Sound plays only when the struck character is the MajorCharacter.
		if (eff.moveType == MoveType.Direct)
		{
			if (!string.IsNullOrEmpty(eff.particleName))
			{
				GameManager.particle.PlayParticleWithNameEx(eff.particleName, effTarget.transform, eff.startTime, eff.offset, Vector3.zero, null, eff.isWorld, 3, !isDieEff);
			}
			if (!string.IsNullOrEmpty(eff.audioName) && target.ObType == ObjectType.MajorCharacter)
			{
				GameManager.audioManager.PlayAndCacheSoundWithName(eff.audioName, null, eff.audioStartTime, eff.offset);
			}
		}
	}

	/// <summary>播放使用技能时的特效</summary>
	/// <param name="src">技能使用者</param>
	/// <param name="resourceId">技能资源ID</param>
	/// <param name="target">允许技能没有目标，在没有目标的情况下使用src.MainObject.transform.position作为位置</param>
	public static void PlaySkillEffect(BaseController src, int resourceId, BaseController target = null)
	{
		if (resourceId <= 0)
			return;
		
		Skill skillInfo = null;
		// Player and remote characters read the player effect table, and every other object type
		// reads the monster table, both keyed by resourceId.
		if (src.ObType == ObjectType.MajorCharacter ||
			src.ObType == ObjectType.RemoteCharacter)
		{
			skillInfo = SystemManager.database.GetPlayerSkillEff(resourceId);
		}
		else
		{
			skillInfo = SystemManager.database.GetMonsterSkillEff(resourceId);
		}

		if (null == skillInfo)
			return;

		for (int i = 0; i < skillInfo.data.Length; i++)
		{
			SkillEffect eff = skillInfo.data[i];
			// Reaching a hit_01 or hit_02 entry ends the whole method, so entries listed after it
			// are not played from here.
			if (eff.name.Equals(name1) || eff.name.Equals(name2))
			{
				// 这里的内容都是受击表现
				return;
			}
			// With no valid target, the caster's own position is passed as targetPos, so effects
			// without a bind point appear at the caster.
			if (null == target || !target.IsValid())
			{
				if (null == src || null == src.MainObject)
				{
					return;
				}

				_PlaySkillEffect(eff, src, null, src.MainObject.transform.position, resourceId, skillInfo.HitTime);
			}
			else
			{
				if (null == target.MainObject)
				{
					return;
				}

				// skillInfo.HitTime is passed as deviationTime and subtracted from each effect's
				// start time.
				_PlaySkillEffect(eff, src, target, target.MainObject.transform.position, resourceId, skillInfo.HitTime);
			}			
		}
	}

    private static void _PlaySkillEffect(SkillEffect eff, BaseController goSrc, BaseController goTarget, Vector3 targetPos, int skillId, float deviationTime = 0.0f)
    {
        //如果没有特效、也没有音效则return
        if (string.IsNullOrEmpty(eff.particleName) && string.IsNullOrEmpty(eff.audioName))
        {
            return;
        }

        if (null == goSrc || null == goSrc.components || null == goSrc.cacheModelInfo)
        {
            return;
        }
        PartBindTransform partBindTrans = goSrc.cacheModelInfo.equipBindTransform;
        
        // The target's bind transforms are optional. They stay null when there is no target or it
        // lacks components or cacheModelInfo, and GetBindPoint then returns null for target
        // points.
        PartBindTransform partBindTransTarget = ((null != goTarget) && (null != goTarget.components) && (null != goTarget.cacheModelInfo)) ? goTarget.cacheModelInfo.equipBindTransform : null;

        if (null == partBindTrans) 
        {
            return;
        }

        GameObject objSrc = null;
        // Bullets always start at the caster's bind point. Non-bullet effects choose by
        // targetType: Self uses the caster's srcCharacterPoint, Other uses the target's
        // targetCharacterPoint, and any other targetType leaves objSrc null so the particle falls
        // back to targetPos.
        if (eff.moveType == MoveType.Bullet || eff.moveType == MoveType.BulletNoCollider)
        {
            // 子弹基础位置，来自src
            objSrc = GetBindPoint(partBindTrans, eff.srcCharacterPoint);
        }
        else if (eff.targetType == TargetType.Self)
        {
            // 在自己身上放特效
            objSrc = GetBindPoint(partBindTrans, eff.srcCharacterPoint);

        }
        else if (eff.targetType == TargetType.Other)
        {
            // 在他人身上放特效
            if (null == goTarget)
            {
                return;
            }
            objSrc = GetBindPoint(partBindTransTarget, eff.targetCharacterPoint);
        }

        if(eff.moveType == MoveType.Bullet || eff.moveType == MoveType.BulletNoCollider)
        {
            if (null == objSrc)
            {
                return;
            }

            if (!string.IsNullOrEmpty(eff.particleName))
            {
                //技能子弹不在收到其他角色状态影响期间时间缩放
                //子弹起始点为objSrc，子弹终点为goTarget(endAt计算为goTarget的节点)
                GameObject objTar = GetBindPoint(partBindTransTarget, eff.targetCharacterPoint);
                // objTar is null when there is no target. The start time is shifted by
                // deviationTime; for example, startTime 0.8 with HitTime 0.3 gives 0.5.
                GameManager.particle.PlayAndCaculateBulletParticleWithName(goSrc, goTarget, objSrc.transform, objTar, skillId, eff, eff.startTime - deviationTime);
            }
        }
        else
        {
            // When other characters' particles are switched off in settings, effects from any
            // non-major source return here, which also skips their sound below.
            if (goSrc.ObType != ObjectType.MajorCharacter && !Singleton<SystemSettingData>.Instance.ShowOtherParticles)
            {
                return;
            }

            if (!string.IsNullOrEmpty(eff.particleName))
            {
                if (null == objSrc)
                {
                    //targetPos是目标的坐标(按照服务端返回的),targetPos+偏移量为技能效果坐标
                    //技能特效不在收到其他角色状态影响期间时间缩放
                    GameManager.particle.PlayParticleWithNameEx(eff.particleName, null, eff.startTime - deviationTime, targetPos + eff.offset, Vector3.zero, goSrc, eff.isWorld,3,true);

                }
                else
                {
                    //技能特效不在收到其他角色状态影响期间时间缩放
                    GameManager.particle.PlayParticleWithNameEx(eff.particleName, objSrc.transform, eff.startTime - deviationTime, eff.offset, Vector3.zero,goSrc,eff.isWorld,3,true);
                }
            }
        }

        if (!string.IsNullOrEmpty(eff.audioName))
        {
            //技能音效目前只有玩家放技能有（水火冰），不做时间缩放
            if (goSrc.ObType == ObjectType.MajorCharacter || (null != goTarget && goTarget.ObType == ObjectType.MajorCharacter))
            {
                GameManager.audioManager.PlayAndCacheSoundWithName(eff.audioName, null, eff.audioStartTime, eff.offset);
            }
        }
    }

    #region 设置角色状态特效
    public static void AddStateParticle(int type, int state_id,uint iid)
    {
        if(null == PlayerManager.Instance)//第一次进入主城，会调用这里预加载所有状态ID：2170，此时PlayerManager.Instance为null
        {
            return;
        }

        if(!PlayerManager.Instance.Recipients.ContainsKey(iid))
        {
            return;
        }
        // iid selects the character in PlayerManager.Instance.Recipients. Unknown ids, invalid
        // controllers and missing model info all return without playing anything.
        BaseController es = PlayerManager.Instance.Recipients[iid];
        if(null == es || !es.IsValid())
        {
            return;
        }

        if (null == es.cacheModelInfo)
        {
            //服务器先下发了飘血消息时，cacheModelInfo可能为空
            return;
        }

        if(null == SystemManager.database)
        {
            return;
        }

        // StateConfig is looked up by both type and state_id. Each ParticleInfo that has both an
        // effect name and a bind point name is attached under that bind point.
        StateConfig sc = SystemManager.database.GetStateConfig(type, state_id);

        if(null == sc)
        {
            return;
        }

        foreach(var effInfo in sc.ParticleInfos)
        {
            if(!string.IsNullOrEmpty(effInfo.effectName) && !string.IsNullOrEmpty(effInfo.effectParentName))
            {               
                GameObject effectbindParent = GetBindParent(es.cacheModelInfo.equipBindTransform,effInfo.effectParentName);

                if(null != effectbindParent && null != effectbindParent.transform)
                {
                    // effectName is passed both as the resource and as the new name, together with
                    // the controller and state_id. The Remove, Show and Hide methods below address
                    // state particles by iid and state_id.
                    GameManager.particle.PlayStateParticleWithReName(effInfo.effectName, effInfo.effectParentName, effectbindParent.transform, es, effInfo.effectName, state_id);                    
                }
            }
        }
    }

    public static void RemoveStateParticle(int state_id, uint iid)
    {

        // These wrappers forward to GameManager.particle and do nothing when no particle manager
        // exists.
        if (null != GameManager.particle)
        {
            GameManager.particle.RemoveStateParticle(iid, state_id);
        }
    }

    public static void RemoveKeeperStateParticle(uint iid)
    {
        if (null != GameManager.particle)
        {
            GameManager.particle.RemoveKeeperStates(iid);
        }
    }
    //显示状态特效
    public static void ShowStateParticle(int state_id, uint iid)
    {
        if (null != GameManager.particle)
        {
            GameManager.particle.ShowStateParticle(iid, state_id, false);
        }
    }

     //隐藏状态特效
    public static void HideStateParticle(int state_id, uint iid)
    {
        if (null != GameManager.particle)
        {
            GameManager.particle.HideStateParticle(iid, state_id);
        }
    }
    #endregion
    /// <summary>
    /// 在指定绑定点上播放特效
    /// </summary>
    public static void PlayEffectWithName(string effectname,string bindname,BaseController bc,int level = 0)
    {
        // The bind point is looked up by its raw name rather than through GetBindPoint's enum
        // mapping. A missing bind point skips the effect.
        GameObject effectbindParent = GetBindParent(bc.cacheModelInfo.equipBindTransform, bindname);

        if (null != effectbindParent && null != effectbindParent.transform)
        {
            GameManager.particle.PlayParticleWithName(effectname, effectbindParent.transform);
        }
        
    }

    #region//按名称获取绑定点
    public static GameObject GetBindPoint(PartBindTransform bindTrans, BindPointType type)
    {
        if (null == bindTrans)
        {
            return null;
        }
        string name = string.Empty;
        // Default and Chest both map to effect_chest, and Weapon maps to Effect_point_fire. Any
        // type not listed here returns null.
        if (BindPointType.Default == type)
        {
            name = "effect_chest"; 
        }
        else if (BindPointType.RightHand == type)
        {
            name = "effect_righthand"; 
        }
        else if (BindPointType.Chest == type)
        {
            name = "effect_chest"; 
        }
        else if (BindPointType.Head == type)
        {
            name = "effect_head"; 
        }
        else if (BindPointType.Root == type)
        {
            name = "effect_root"; 
        }
        else if (BindPointType.LeftHand == type)
        {
            name = "effect_lefthand"; 
        }
        else if(type == BindPointType.LeftFoot)
        {
            name = "effect_leftfoot";
        }
        else if(type == BindPointType.RightFoot)
        {
            name = "effect_rightfoot";
        }
        else if (type == BindPointType.Whole)
        {
            name = "effect_whole";
        }
        else if (type == BindPointType.Weapon)
        {
            name = "Effect_point_fire";
        }
        else {
            return null;
        }
        // A name with no matching bind point on this model gives null, the same as an unmapped
        // type.
        Transform temp = bindTrans.GetBindParent(name);
        if (null == temp)
            return null;
        return temp.gameObject;
    }
    //按名称获取绑定点
    public static GameObject GetBindParent(PartBindTransform bindTrans, string name)
    {
        if (null == bindTrans)
        {
            return null;
        }
        Transform temp = bindTrans.GetBindParent(name);
        if (null == temp)
            return null;
        return temp.gameObject;
    }
    #endregion


    #region 播放特效名相关的通用方法
    /// <summary>
    /// 创建影子
    /// </summary>
    /// <param name="go"></param>
    /// <param name="radius"></param>
    public static void CreateShadow(GameObject go, float radius,Action<GameObject> ac = null)
    {
        if (null != go)
        {
            // The shadow effect name comes from the client config key shadow. radius scales x and
            // z while y stays 1, and ac is passed on to the particle call.
            var effectName = LoadConfigManager.clientGeneralConfig.GetCommonConf("shadow")._str;

            GameManager.particle.PlayScaleParticleWithName(effectName, go.transform, new Vector3(radius, 1, radius), 0, ac);
        }
    }
    #endregion

    #region 伤害公式分头
    public static void InitialSkillDelayDamage(s2c_attchange msg)
    {
        // A message without an hpchange, or with sid 0, queues nothing.
        if (msg.hpchange == null || msg.hpchange.sid == 0) return;
        DelayActPerformInfo damageAct = null;
        msg_hpchange specdamage = msg.hpchange;
        SkillDamageShowConfig cfg = SystemManager.database.GetSkillDamageShowConfig((int)msg.hpchange.sid);
        // A missing display config or a lethal hit queues the whole hpchange as a single entry.
        if (cfg == null || specdamage.die)
        {
            damageAct = DelayActPerformInfo.Allocate(msg.iid, Time.time + 0.3f, DelayActionType.DamageAction, specdamage);      //默认延迟0.3伤害 避免受到角色状态（冰冻、减速等）影响掉 延迟时间定为0.3
            PlayerManager.Instance.DelayActList.Add(damageAct);
            return;
        }
        switch (cfg.SkDamageShowType)
        {
            // Type 0 queues the full damage, due at the current time.
            case 0:
                damageAct = DelayActPerformInfo.Allocate(msg.iid, Time.time, DelayActionType.DamageAction, specdamage);
                PlayerManager.Instance.DelayActList.Add(damageAct);
                break;
            case 1:
                // Type 1 queues the full damage once, delayed by damage1Delay.
                damageAct = DelayActPerformInfo.Allocate(msg.iid, Time.time + cfg.damage1Delay, DelayActionType.DamageAction, specdamage);
                PlayerManager.Instance.DelayActList.Add(damageAct);
                break;
            case 2:
                // Type 2 queues a first portion at damage1Delay and then loopDamageCount more
                // portions spaced by damage2Delay. Example: damage1Delay 0.5, damage2Delay 0.2,
                // loopDamageCount 3, hpadd 1000, damage1Percent 0.4 and damage2Percent 0.2 give
                // 400 at +0.5, then 200 each at +0.7, +0.9 and +1.1. Only the first portion
                // carries criatk; the later ones pass null.
                PlayerManager.Instance.DelayActList.Add(DelayActPerformInfo.Allocate(msg.iid, Time.time + cfg.damage1Delay, DelayActionType.DamageAction, DelayDamageInfo.Allocate(specdamage.dpadd, (int)(specdamage.hpadd * cfg.damage1Percent), specdamage.die, specdamage.frm_iid, specdamage.sid, specdamage.hited, specdamage.criatk, specdamage.dobdmg)));
                for (int i = 0; i < cfg.loopDamageCount; i++)
                {
                    PlayerManager.Instance.DelayActList.Add(DelayActPerformInfo.Allocate(msg.iid, Time.time + cfg.damage1Delay + cfg.damage2Delay * (i + 1), DelayActionType.DamageAction, DelayDamageInfo.Allocate(specdamage.dpadd, (int)(specdamage.hpadd * cfg.damage2Percent), specdamage.die, specdamage.frm_iid, specdamage.sid, specdamage.hited, null, specdamage.dobdmg)));
                }
                break;
            case 3:
                // In type 3, each delay is measured from now, not from the previous portion. A
                // portion is queued only when its delay is above 0, so a zero delay drops that
                // portion. Each amount is hpadd times its percent, truncated toward zero by the
                // int cast.
                if (cfg.damage1Delay > 0)
                {
                    PlayerManager.Instance.DelayActList.Add(DelayActPerformInfo.Allocate(msg.iid, Time.time + cfg.damage1Delay, DelayActionType.DamageAction, DelayDamageInfo.Allocate(specdamage.dpadd, (int)(specdamage.hpadd * cfg.damage1Percent), specdamage.die, specdamage.frm_iid, specdamage.sid, specdamage.hited, specdamage.criatk, specdamage.dobdmg)));
                }
                if (cfg.damage2Delay > 0)
                {
                    PlayerManager.Instance.DelayActList.Add(DelayActPerformInfo.Allocate(msg.iid, Time.time + cfg.damage2Delay, DelayActionType.DamageAction, DelayDamageInfo.Allocate(specdamage.dpadd, (int)(specdamage.hpadd * cfg.damage2Percent), specdamage.die, specdamage.frm_iid, specdamage.sid, specdamage.hited, null, specdamage.dobdmg)));
                }
                if (cfg.damage3Delay > 0)
                {
                    PlayerManager.Instance.DelayActList.Add(DelayActPerformInfo.Allocate(msg.iid, Time.time + cfg.damage3Delay, DelayActionType.DamageAction, DelayDamageInfo.Allocate(specdamage.dpadd, (int)(specdamage.hpadd * cfg.damage3Percent), specdamage.die, specdamage.frm_iid, specdamage.sid, specdamage.hited, null, specdamage.dobdmg)));
                }
                if (cfg.damage4Delay > 0)
                {
                    PlayerManager.Instance.DelayActList.Add(DelayActPerformInfo.Allocate(msg.iid, Time.time + cfg.damage4Delay, DelayActionType.DamageAction, DelayDamageInfo.Allocate(specdamage.dpadd, (int)(specdamage.hpadd * cfg.damage4Percent), specdamage.die, specdamage.frm_iid, specdamage.sid, specdamage.hited, null, specdamage.dobdmg)));
                }
                break;
            default:
                // An unknown display type logs an error and queues no damage entry for this
                // message.
                Debug.LogError("no this type damageshow type == " + cfg.SkDamageShowType);
                break;
        }
    }


    #endregion
}
