/*
 * Keeps one BossGraveController per boss monster id for the bosses that should be shown on the
 * current map, and creates or removes their grave objects to match. GetCurMapBossGraveData picks
 * the boss config for the current instance or map, matches it against the server's alive-boss
 * list, and fills curLvlMapBossinfo. It then removes graves whose id is gone, updates the rest,
 * and spawns a new GameObject and controller for each new id. Update ticks every controller each
 * frame and drops those flagged isRemoved. The singleton is set in Awake and cleared in OnDestroy.
 */
using UnityEngine;
using System.Collections.Generic;
using Cross;

public class BossGraveManager : MonoBehaviour {

	/// <summary>
	/// Keyed by boss "mid"; GetCurMapBossGraveData keeps these keys in step with the keys of
	/// curLvlMapBossinfo.
	/// </summary>
	public Dictionary<int, BossGraveController> bossgraves = new Dictionary<int, BossGraveController>();
	
	private Dictionary<int, Variant> curLvlMapBossinfo = new Dictionary<int, Variant>();

  	private int _gravemodelID;
    public int gravemodelID {
        get { return _gravemodelID; }
    }

	private static BossGraveManager _instance = null;
	
	public static BossGraveManager Instance
    {
        get{
            return _instance;
        }
    }
	// Use this for initialization
	void Awake () {
		_instance = this;
		// Read once from the common config; later config changes are not picked up.
		_gravemodelID = LoadConfigManager.clientGeneralConfig.GetCommonConf("bossgravemodelid")._int;
	}
	
	// Update is called once per frame
	void Update () {
		foreach (KeyValuePair<int, BossGraveController> kvp in bossgraves)
        {
            kvp.Value.UpdateBossGraveData();
        }

        // A Dictionary cannot be changed while it is being enumerated, so each removal breaks out
        // and enumeration restarts. The loop ends after a pass that removes nothing, so removing 3
        // entries takes 4 passes. Only the dictionary entry is dropped here.
        while(true)
        {
            bool removed = false;
            Dictionary<int,BossGraveController>.Enumerator iterator = bossgraves.GetEnumerator();
			
            while( iterator.MoveNext() )
            {
                KeyValuePair<int,BossGraveController> kvp = iterator.Current;
                if ( kvp.Value.isRemoved)
                {
                    bossgraves.Remove(iterator.Current.Key);
                    removed = true;
                    break;
                }
            }

            if (!removed)
                break;
        }
	}

	public void UpdateBossDate(int mid)
	{
	}


	// 获取当前的boss信息
	public void GetCurMapBossGraveData()
	{
		curLvlMapBossinfo.Clear();

		bool flag    = false;
		Variant dLine	= GameDataManager.levelData.get_curr_lvl_conf();
		uint diff    = GameDataManager.levelData.current_diff;
		var mapid    = MapManager.Instance.currentId;
		uint ltp     = 0;  
		uint line	 = PlayerManager.characterInfo.line + 1; // 客户端的线路ID其实是服务器的+1
		// A non-null level config means the player is inside an instance; the boss config is then
		// looked up by ltp id and difficulty instead of by map id.
		if (dLine != null)
		{
			flag	= true;      // 副本ID有效
			ltp		= (uint)GameDataManager.levelData.Curltpid;
		}
		List<Variant> bossConf = null;       // 地图上的BOSS配置表信息(可能在副本内)
        if (flag)
		{
			bossConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfByLtpid(mapid, ltp, diff, PlayerManager.characterInfo); 
		}
		else
		{
			bossConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfByMapId(mapid, PlayerManager.characterInfo);       // 当前地图上的世界BOSS
		}

		// curLvlMapBossinfo is already cleared, but existing graves are left as they were when
		// there is no boss config.
		if ( bossConf == null )
			return;            // 当前地图不存在野外BOSS
		List<boss_spawn>     bossAliveArr = new List<boss_spawn>();     // 活着的野外BOSS
		if (flag)		// 本地图已经走到副本里面了, 直接显示副本里的
		{
			bossAliveArr = GameDataManager.worldboss.GetAllBossInfo();
		}
		else		// 非副本地图
		{
			bossAliveArr = getWorldBossArr( GameDataManager.worldboss.GetAllBossInfo() );
		}
		int k;
		Variant bossConfData;
		for(k = 0; k < bossConf.Count; ++k)
		{
			bossConfData = bossConf[k];
			for(int v = 0; v < bossAliveArr.Count; ++v)   //   <!-- 先找出boss存活信息, 且保证是同一个地图, 否则不显示 -->
			{
				boss_spawn bossData = bossAliveArr[v];
				if (bossConfData["mid"]._int == bossData.mid)  
				{
					// cur_server_tm is in milliseconds, so 990000 gives 990 s; with respawntm 1000
					// that leaves respTime 10.
					long serverutc = (long)(NetSocket.Connection.cur_server_tm / 1000);  // cur_server_tm为服务器拿到的ms级别的时间(1000ms = 1s), 用此值需近似除1000换算成秒
					int respTime = (int)((long)bossData.respawntm - serverutc); 
					if ((respTime > 4) || ((!flag) && (line != 1)))   // spawn为0, 表示没有出现  大于4表示时间不可能这么快
					{
						Variant bossinfo = APP.createGroup(
							"respawntm", bossData.respawntm, 
							"mid", bossData.mid, 
							"x", bossConfData["x"]._float, 
							"y", bossConfData["y"]._float ,
							"name",SystemManager.database.GetLanguagePark("monName",bossConfData["mid"]._str),
							"pos",bossConfData["transpos"]._str);
						curLvlMapBossinfo[(int)bossData.mid] = bossinfo;
					}
					// Only the first alive entry with a matching mid is used for each config row.
					break;
				}
			}
		}

		// 移除已经不存在的boss
		if (bossgraves.Count > 0)
		{
			// Uses the same restart-after-removal pattern as Update, so a surviving grave may
			// receive UpdateBossInfo once per pass.
			while(true)
			{
				bool removed = false;
			 	Dictionary<int,BossGraveController>.Enumerator iter = bossgraves.GetEnumerator();
				
	            while(iter.MoveNext())
	            {
					if (!curLvlMapBossinfo.ContainsKey(iter.Current.Key))
					{
						bossgraves[iter.Current.Key].RemoveGraveFromScene();
						bossgraves.Remove(iter.Current.Key);
						removed = true;
						break;
					}
					else
					{
						bossgraves[iter.Current.Key].UpdateBossInfo(curLvlMapBossinfo[iter.Current.Key]);
					}
	            }
				
	            if (!removed)
	                break;
	        }
		}

		// 生成新增的boss
        var ie  = curLvlMapBossinfo.GetEnumerator();
		while( ie.MoveNext() )
        {
			Variant bossData = ie.Current.Value;
			if (!bossgraves.ContainsKey(bossData["mid"]._int))
			{
				GameObject graveObj = new GameObject(bossData["mid"]._str);
				graveObj.transform.parent = transform;
				// Casts down from height 100 at config x and uses config y as the world z.
				graveObj.transform.position =  TerrainWorldManager.RaycastPos(new Vector3(bossData["x"]._float, 100, bossData["y"]._float));
				graveObj.transform.localEulerAngles = new Vector3(0, 180, 0);
				BossGraveController graveController = graveObj.AddComponent<BossGraveController>();
				graveController.Spawn(bossData);
				
				int mid = bossData["mid"]._int;
				bossgraves[mid] = graveController;
			}
        }
		ie.Dispose();
	}

	// 获取指定地图需要显示boss信息
	protected List<boss_spawn> getWorldBossArr( List<boss_spawn> bossArr )
	{
		// Keeps only bosses whose configured map appears in the world-map list, stores that list
		// index in idx, and sorts ascending by it.
		List<boss_spawn> bossMapArr = new List<boss_spawn>();		// 需要本地图显示的boss数组
		
		for( int k = 0; k < bossArr.Count; ++k )	// bossArr为服务器发过来boss存活列表
		{
			boss_spawn mon = bossArr[k];
			
			int idx = isWorldBoss( mon );
			if (idx == -1)
				continue;
			mon.idx = (uint)idx;
			bossMapArr.Add( mon );
		}

		bossMapArr.Sort( (boss_spawn small, boss_spawn big ) =>
        {
            return small.idx.CompareTo(big.idx);    
        });

		return bossMapArr;
	}

	// 是否是世界BOSS, 如果是世界的，再则判断是否是本地图的BOSS
	// 如果是, 则返回世界地图的index
	// 不是, 则返回           	  -1
	protected int isWorldBoss( boss_spawn mon )
	{
		// Looks up the boss's own config by mid and returns the index of its map in the world-map
		// list, or -1.
		Variant monConf = LoadConfigManager.clientGeneralConfig.getWorldBossConfById((int)mon.mid, PlayerManager.characterInfo);

		return isWorldMap( monConf["mapid"]._uint ) ;
	}

	// 如果当前mapid属于世界BOSS地图, 则返回相应的index ( >= 0 )   -1地图不存在
	protected int isWorldMap( uint mapid )
	{
		List<Variant> world_map = LoadConfigManager.clientGeneralConfig.getAllWorldmap();
		
		// Returns the first matching index; a map that is not listed yields -1.
		for( int k = 0; k < world_map.Count; ++k )
		{
			if (world_map[k]["mapid"]._uint == mapid)
				return k ;
		}
		
		return -1 ;
	}

	// 移除所有墓碑
	public void RemoveAllBossGraves()
	{
		// Removes every grave from the scene before the dictionary is cleared.
		var ie  = bossgraves.GetEnumerator();
		while( ie.MoveNext() )
		{
			ie.Current.Value.RemoveGraveFromScene();
		}
		ie.Dispose();
		
		bossgraves.Clear();
	}
	
	void OnDestroy()
	{
		// Only the dictionary is cleared here; RemoveGraveFromScene is not called.
		bossgraves.Clear();
		_instance = null;
	}
}
