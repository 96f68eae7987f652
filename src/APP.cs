/*
 * APP is a MonoBehaviour singleton that advances a TimerManager every frame and gathers shared
 * helpers: a binary-heap priority queue stored in a List<T>, Variant reshaping (array2Map, split,
 * createGroup, time-string parsing), reward text built from localized templates, eight-direction
 * to radian conversion, random numbers, and coroutine HTTP POST/GET requests that add server and
 * user ids and hand the response to a callback. Instance is assigned in Awake, so the static
 * DebugTrace property and any instance members read before that see null. NetConst holds
 * connection status codes and content-type strings passed to the request helpers.
 */
using System;
using System.Collections;
using System.Linq;
using Cross;
using System.Collections.Generic;
using SimpleJSON;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


public class NetConst {
	public static int CONNECT_OK = 1;//连接ok
	public static int CONNECT_FAILED = 2;//连接失败
	public static int CONNECT_LOST = 3;//连接掉线
	public static int CONNECT_ACCEPT = 4;//连接创建

	public static string URL_CONTENT_TYPE_BINARY = "application/octet-stream";
	public static string URL_CONTENT_TYPE_TEXT = "text/plain";
	public static string URL_CONTENT_TYPE_XML = "text/xml";
	public static string URL_CONTENT_TYPE_URLENCODE = "application/x-www-form-urlencoded";

	public static string URL_DATA_FORMAT_TEXT = "text";
	public static string URL_DATA_FORMAT_BINARY = "binary";
}

public class APP : MonoBehaviour
{
	/// <summary>
	/// Values for array2Map's type parameter.
	/// </summary>
	public const uint ClassArray = 0;
	public const uint ClassDictionary = 1;
	/// <summary>
	/// Selects how split converts each piece; these int constants fit split's uint parameter
	/// because they are non-negative constants.
	/// </summary>
	public const int SPLIT_TYPE_INT =0;
	public const int SPLIT_TYPE_STRING = 1;
	private static APP _instance;
	[SerializeField]
	private DebugTrace m_Debug;
	public TimerManager timer = new TimerManager();
	public UIUtility UiUtility = new UIUtility ();
	/// <summary>
	/// Fallbacks for the cString and cNumber entries of the show Variant in GetAwardItemsText.
	/// </summary>
	private string _defaultStr = string.Empty;
	private string _dafaultNumber = "c=yellow";

	public static APP Instance
	{
		get { return _instance;}
	}

	public static DebugTrace DebugTrace {
		get {
			APP t = Instance;
			if (t != null) {
				return t.m_Debug;
			}
			return null;
		}
	}

    public static Dictionary<string, int> keyPar = new Dictionary<string, int>();
    public static Dictionary<int, string> strPar = new Dictionary<int, string>();

    public static int mPar = 1;

	/// <summary>
	/// One shared generator for both Random overloads, so successive calls continue a single
	/// sequence instead of each building a new generator.
	/// </summary>
	private static readonly System.Random _rand = new System.Random();

	void Awake()
	{
		// The singleton is whichever APP ran Awake last; GetComponent returns an APP component on
		// this same GameObject.
		_instance = GetComponent<APP>();
	}

	// Use this for initialization
	void Start () 
	{
	}

	// Update is called once per frame
	void Update () 
	{
		// Ticks the timer once per rendered frame, so its timing follows the frame rate.
		timer.update ();
	}

	/// <summary>
	/// Recurses depth-first, so every descendant is retagged while t itself keeps its own tag.
	/// </summary>
	public static void SetChildTag(Transform t, string tag)
	{
		for (int i = 0; i < t.childCount; i++)
		{
			Transform child = t.GetChild(i);
			child.gameObject.tag = tag;

			SetChildTag(child, tag);
		}
	}
		
	public static Vector3 GetGamePos(Vector3 pos)
	{	
		// Scales a position down by 100, e.g. (250, 0, -100) becomes (2.5, 0, -1).
		return pos / 100f;
	}

	/// <summary>
	/// The list is a binary heap: the children of index i sit at 2i+1 and 2i+2, and comp(a, b)
	/// returning true means b must rank above a. The new value starts in the last slot and sifts up
	/// toward the root.
	/// </summary>
	public static void push_priority_queue<T>(List<T> queue, T val, Func<T, T, bool> comp)
	{
		queue.Push(val);
		int hole = queue.Count - 1;

		// A single element is already a valid heap.
		if (hole <= 0) {
			return;
		}

		_push_heap<T>(queue, hole, val, comp);
	}

	/// <summary>
	/// Pop works by moving the top into the last slot, sliding the hole at the root down along the
	/// preferred children, re-inserting the displaced last value from where the hole ends, and then
	/// removing the last element. Example with comp a&lt;b on [9,5,7]: t_val=7, slot 2 becomes 9,
	/// the hole drops to index 1 (taking 5), 7 sifts up to the root, giving [7,5,9], and 9 is
	/// returned.
	/// </summary>
	public static T pop_priority_queue<T>(List<T> queue, Func<T, T, bool> comp)
	{
		int hole = queue.Count -1;
		if (hole > 0) { // more than one element in the queue
			// percolate down :
			int topIndex = 0;
			// Starts at the right child of the root; the left child is always secondChild-1.
			int secondChild = 2 * topIndex + 2;
			T t_val = queue[hole];
			queue[ hole ] = queue[ 0 ];

			for ( ; secondChild < hole; secondChild = 2 * secondChild + 2) {
				// Moves to the left child when the right child ranks below it, so the larger child
				// under comp fills the hole.
				if (comp(queue[secondChild], queue[secondChild-1])) {
					--secondChild;
				}
				queue[topIndex] = queue[secondChild];
				topIndex = secondChild;
			}

			// The last slot now holds the old top and is left out of the loop, so a node whose
			// only remaining child is at hole-1 has that child moved up here.
			if (secondChild == hole) {
				queue[topIndex] = queue[ hole - 1];
				topIndex = hole - 1;
			}
			
			// push_heap :
			_push_heap(queue, topIndex, t_val, comp);
		}
		// With zero or one element the heap step is skipped and Pop alone decides the result.
		return queue.Pop();
	}

	/// <summary>
	/// Sift-up: parents ranking below val move down into the hole until the root is reached or the
	/// parent ranks at least as high. The 0 &lt; hole test runs first, so the parent computed at
	/// the root is never read.
	/// </summary>
	private static void _push_heap<T>(List<T> queue, int hole, T val, Func<T, T, bool> comp)
	{
		int parent = ( hole - 1 ) /2;
		for ( ;  0 < hole && comp(queue[parent], val) ;  hole=parent, parent=(hole-1)/2 ) {
			queue[hole] = queue[parent];
		}
		queue[hole] = val;
	}
	
	/// <summary>
	/// Array input is keyed by keyName parsed as an int and stored under its string form; entries
	/// without the key are skipped, and unparsable values become key 0, so later entries overwrite
	/// earlier ones. Dictionary input produces int keys when the key value is an integer and string
	/// keys otherwise. A null or empty input yields a new empty Variant.
	/// </summary>
	public static Variant array2Map(Variant ary,string keyName,uint type=ClassDictionary)
	{
		Variant ret= new Variant();
		if(ary==null)
		{
			return ret;
		}
		if(ary._arr==null && ary._dct==null)
		{
			return ret;
		}
		if(ary.isArr)
		{
			int count = ary._arr.Count;
			for(int i=0;i<count;i++)
			{
				Variant data = ary._arr[i];
				int key = 0;
				if(data.ContainsKey(keyName))
				{
					int.TryParse(data[keyName]._str,out key);
					ret[key.ToString()] = data;
				}
			}
			return ret;
		}
		if(ary.isDct)
		{
			int count = ary._dct.Count;
			for(int i=0;i<count;i++)
			{
				Variant data = ary._dct[i];
				if(data[keyName].isInteger || data[keyName].isSignedInteger)
				{
					if(!ret.isIntkeyDct)
					{
						ret.setToIntkeyDct();
					}
					ret[data[keyName]._int] = data;
				}
				else
				{
					if(!ret.isDct)
					{
						ret.setToDct();
					}
					ret[data[keyName]._str] = data;
				}
			}
			return ret;
		}
		// Input that is neither an array nor a dictionary comes back unchanged.
		return ary;
	}
	
	/// <summary>
	/// StringSplitOptions.None keeps empty pieces, so with SPLIT_TYPE_INT "1,,3" split on "," gives
	/// [1,0,3]; non-numeric pieces make int.Parse throw, and any other type value adds no elements.
	/// </summary>
	public static Variant split(string str,string substr,uint type=SPLIT_TYPE_STRING)
	{
		Variant ret = new Variant();
		string[] ret_arr = str.Split(new string[] { substr }, StringSplitOptions.None);
		int len = ret_arr.Length;
		for (int i = 0; i < len; i++)
		{
			switch(type)
			{
			case SPLIT_TYPE_INT:
				if (ret_arr[i] == string.Empty) {
					
					ret._arr.Add((Variant)0);
				}else{
					
					ret._arr.Add((Variant)int.Parse (ret_arr [i]));
				}
				break;
			case SPLIT_TYPE_STRING:
				ret._arr.Add((Variant)ret_arr[i]);
				break;
			}
		}
		return ret;
	}

    /// <summary>
    /// Takes alternating key/value arguments, e.g. createGroup("h",1,"min",30) gives {h:1,min:30}.
    /// Pairs with a null key or value are skipped, keys must be strings or the cast throws, and an
    /// odd argument count makes the final vals[i+1] read go out of range.
    /// </summary>
    public static Variant createGroup(params object[] vals)
	{
		Variant data = new Variant ();
		data.setToDct ();
		for (int i = 0; i < vals.Length; i+=2) {
			if(vals[i] == null || vals[i+1] == null){continue;}
			data[(string)vals[i]] = new Variant();
			
			if(vals[i+1] is int)
			{
				data[(string)vals[i]] = (Variant)(int)vals[i+1];
			}
			else if(vals[i+1] is uint)
			{
				data[(string)vals[i]] = (Variant)(uint)vals[i+1];
			}
			else if(vals[i+1] is long)
			{
				// long values pass through float, so magnitudes above 16,777,216 can round, e.g.
				// 16,777,217 is stored as 16,777,216.
				data[(string)vals[i]] = (Variant)(float)((long)vals[i+1]);
			}
			else if(vals[i+1] is short)
			{ 
				data[(string)vals[i]] = (Variant)(short)vals[i+1];
			}
			else if(vals[i+1] is ushort)
			{
				data[(string)vals[i]] = (Variant)(ushort)vals[i+1];
			}
			else if(vals[i+1] is bool)
			{
				data[(string)vals[i]] = (Variant)(bool)vals[i+1];
			}
			else if(vals[i+1] is float)
			{
				data[(string)vals[i]] = (Variant)(float)vals[i+1];
			}
			else if(vals[i+1] is double)
			{
				data[(string)vals[i]] = (Variant)(double)vals[i+1];
			}
			else if(vals[i+1] is string)
			{
				data[(string)vals[i]] = (Variant)(string)vals[i+1];
			}
			else
			{
				// Any other value type is stored through "as Variant", which gives null for
				// non-Variant objects.
				data[(string)vals[i]] = vals[i+1] as Variant;
			}
		}
		return data;
	}

	//位置信息
    public static string GetPosName(Variant data)
	{
		// Builds the key in the "pos" language section, e.g. pos 3 with subtp 2 looks up "p3_st2",
		// pos 3 alone looks up "p3"; with no pos the result is empty.
		string posName = string.Empty;

		if(data.ContainsKey("pos"))
		{	
			if(data.ContainsKey("subtp"))
				posName = SystemManager.database.GetLanguagePark("pos", "p" + (string)data["pos"] + "_st" + (string)data["subtp"]);
			else
				posName += SystemManager.database.GetLanguagePark("pos", "p" + (string)data["pos"]);
		}

		return posName;
	}

	///<summary>
	///获取物品奖励文本
	///</summary>
    public string GetAwardItemsText(Variant data, Variant show)
	{
		// Appends one localized line per non-zero reward field in a fixed order, each filled with
		// cStr, cNum and the value and followed by change_line, then appends item lines. show may
		// carry flag (exp appears only when true), short, cString, cNumber, prefab (prefixed with
		// "_" to each template key) and changeline.
		bool flag = false;
		bool shortFlag = false;

		if(show.ContainsKey("flag"))
		{
			flag = show["flag"]._bool;
		}

		if(show.ContainsKey("short"))
		{
			shortFlag = show["short"]._bool;
		}
		string label = string.Empty;
		string text = string.Empty;
		string cStr;

        uint clanpt = 0;

		if(show.ContainsKey("cString"))
		{
			cStr = show["cString"]._str;
		}
		else
		{
			cStr = this._defaultStr;
		}
		string cNum = string.Empty;
		if(show.ContainsKey("cNumber"))
		{
			cNum = show["cNumber"]._str;
		}else
		{
			cNum = _dafaultNumber;
		}
		
		string prefab = string.Empty;
		if(show.ContainsKey("prefab"))
		{
			prefab = show["prefab"]._str + "_";
		}
		
		string s = string.Empty;
		string s_w = string.Empty;		
		string change_line="{br}";
		if(show.ContainsKey("changeline"))
		{
			change_line = show["changeline"]._str;
		}
		string ex_text;
		
		if((data.ContainsKey("exp")&&data["exp"]._uint !=0))
		{
			if(flag)
			{
				ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"exp");
				if(shortFlag)
				{
					// The short form scales by 0.0001 and keeps one decimal, e.g. exp 123456 gives
					// "12.3w".
					s_w = (data["exp"]._uint*0.0001).ToString("0.0")+ "w";
					label += DebugTrace.Printf(ex_text, cStr,cNum, s_w) + change_line;
				}
				else
				{
					label += DebugTrace.Printf(ex_text, cStr,cNum, (string)data["exp"]) + change_line;
				}
			}
		}
		
		if((data.ContainsKey("yb")&&data["yb"]._uint !=0))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"t_yb");
			label += DebugTrace.Printf(ex_text,cStr,cNum, data["yb"]._str) + change_line;
		}
		
		if((data.ContainsKey("bndyb")&&data["bndyb"]._uint !=0))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"bndyb");
			label += DebugTrace.Printf(ex_text,cStr,cNum, data["bndyb"]._str) + change_line;
		}
		
		// The printed value comes from gld whenever that key exists, otherwise from gld_cost.
		if((data.ContainsKey("gld")&&data["gld"]._int !=0) || (data.ContainsKey("gld_cost")&&data["gld_cost"]._int!=0))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"gold");
			if(data.ContainsKey("gld"))
			{
				label += DebugTrace.Printf(ex_text,cStr,cNum, data["gld"]._str) + change_line;
			}
			else
			{
				label += DebugTrace.Printf(ex_text,cStr,cNum, data["gld_cost"]._str) + change_line;
			}
		}
		
		if((data.ContainsKey("meript")&&data["meript"]._int !=0))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"t_meript");
			label += DebugTrace.Printf(ex_text,cStr,cNum,data["meript"]._str) + change_line;
		}
		
		if((data.ContainsKey("skept")&&data["skept"]._int !=0))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"t_skept");
			label += DebugTrace.Printf(ex_text,cStr,cNum, data["skept"]._str) + change_line;
		}
		
		if((data.ContainsKey("nobpt")&&data["nobpt"]._int !=0))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"t_nobpt");
			label += DebugTrace.Printf(ex_text,cStr,cNum, data["nobpt"]._str) + change_line;
		}
		
		if((data.ContainsKey("clang")&&data["clang"]._int !=0))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"t_clang");
			label += DebugTrace.Printf(ex_text,cStr,cNum, data["clang"]._str) + change_line;
		}
		
		if((data.ContainsKey("clangld")&&data["clangld"]._int !=0))
		{
            clanpt += GetClanpt(data["clangld"]._uint, 0, createGroup("awd",true));
		}
		
		if((data.ContainsKey("clanyb")&&data["clanyb"]._int !=0))
		{
            clanpt += GetClanpt(0, data["clanyb"]._uint, createGroup("awd",true));
		}
		
		// This line is emitted when either clan key is present, even when both values were zero
		// and nothing was added to clanpt.
		if(data.ContainsKey("clangld") || data.ContainsKey("clanyb"))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"t_clanpt");
			label += DebugTrace.Printf(ex_text,cStr,cNum, clanpt.ToString()) + change_line;
		}
		
		// hexp is shown whenever the key exists, with no zero check.
		if(data.ContainsKey("hexp"))
		{
			ex_text = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"hexp");
			label += DebugTrace.Printf(ex_text,cStr,cNum, data["hexp"]._str) + change_line;
		}
		
		int count = 0;
		Variant item;
		uint tpid;
		Variant conf;
		string itemName = string.Empty;
		// The item template is filled with only cStr and the item tip text, without cNum.
		string ex_text1 = SystemManager.database.GetLanguagePark("UI_Class_Utility",prefab+"t_item");
		if(data.ContainsKey("eqp"))
		{
			List<Variant> eqp = data["eqp"]._arr;
			for(count=0;count<eqp.Count;count++)
			{
				item = eqp[count];
				tpid = item["id"]._uint;
				// Writes the id back onto the caller's item as tpid, so the input data is changed.
				item["tpid"] = (Variant)tpid;
				uint lvl = item["flvl"]._uint;

				conf = LoadConfigManager.svrItemConfig.get_item_conf(tpid);
				if(conf==null)
				{
					continue;
				}
				itemName = UIUtility.CreatShowItemTIP(tpid);
				s = itemName;
				// The final entry gets no trailing break; if that entry is skipped for lacking
				// config, the previous line keeps its break.
				if(count == eqp.Count -1 )
				{
					label += DebugTrace.Printf(ex_text1,cStr, s);
				}else
				{
					label += DebugTrace.Printf(ex_text1,cStr, s) + change_line;
				}
			}
		}
		if(data.ContainsKey("itm") || data.ContainsKey("upitm"))
		{
			List<Variant> eqp;
			// itm takes precedence; otherwise upitm and upitmcnt form a one-entry list.
			if(data.ContainsKey("itm"))
			{
				eqp = data["itm"]._arr;
			}
			else
			{
				eqp = new List<Variant>();
				eqp.Add(createGroup("id",data["upitm"],"cnt",data["upitmcnt"]));
			}
			
			for(count=0;count<eqp.Count;count++)
			{
				item = eqp[count];
				tpid = (uint)item["id"];
				conf = LoadConfigManager.svrItemConfig.get_item_conf(tpid);
				if(conf==null)
				{
					continue;
				}
				// The tip text is the localized item name plus "*" and the count, e.g. "Name*5".
				itemName = UIUtility.CreatShowItemTIP(tpid,SystemManager.database.GetLanguagePark("itemname", conf["conf"]["id"]._str) + "*"+item["cnt"]._str);
				s = itemName;
				if(count == eqp.Count -1 )
				{
					label += DebugTrace.Printf(ex_text1,cStr,s);
				}else
				{
					label += DebugTrace.Printf(ex_text1,cStr,s) + change_line;
				}
			}
		}
		
		if(show["trans"]!=null && !show["trans"]._bool)
		{

		}
		
		return label;
	}
		
    public uint GetClanpt(uint clangld, uint clangyb,Variant data = null)
	{
		uint clanpt = 0;
        return clanpt;
	}

	/// <summary>
	/// Each entry's dtb and dte "h:m:s" strings become {h,min,s} groups, e.g. "08:30:00" gives
	/// {h:8,min:30,s:0}; tb and te go through GetTmchkAbs, and optm, cltm, cb_optm, cb_cltm and
	/// type are copied across. Parts that are not numbers stay 0 through TryParse.
	/// </summary>
	public Variant TransTmchks(Variant tmchks)
	{
		Variant ret = null;
		List<Variant> arr = tmchks._arr;
		for(int i=0;i<arr.Count;i++)
		{
			Variant tmp = arr[i];
			Variant tmpRet = new Variant();
			int h = 0;
			int min = 0;
			int s = 0;
			if(tmp.ContainsKey("dtb"))
			{
				h = 0;
				min = 0;
				s = 0;
				string dtb = tmp["dtb"]._str;
				string[] arr1 = dtb.split (":");
				int.TryParse(arr1[0],out h);
				int.TryParse(arr1[1],out min);
				int.TryParse(arr1[2],out s);
				tmpRet["dtb"] = createGroup("h",h,"min",min,"s",s);
			}
			if(tmp.ContainsKey("dte"))
			{
				h = 0;
				min = 0;
				s = 0;
				string dte = tmp["dte"]._str;
				string[] arr1 = dte.split (":");
				int.TryParse(arr1[0],out h);
				int.TryParse(arr1[1],out min);
				int.TryParse(arr1[2],out s);
				tmpRet["dte"] = createGroup("h",h,"min",min,"s",s);
			}
			if(tmp.ContainsKey("optm"))
			{
				tmpRet["optm"] = tmp["optm"];
			}
			if(tmp.ContainsKey("cltm"))
			{
				tmpRet["cltm"] = tmp["cltm"];
			}
			if(tmp.ContainsKey("cb_optm"))
			{
				tmpRet["cb_optm"] = tmp["cb_optm"];
			}
			if(tmp.ContainsKey("cb_cltm"))
			{
				tmpRet["cb_cltm"] = tmp["cb_cltm"];
			}
			if(tmp.ContainsKey("tb"))
			{
				tmpRet["tb"] = GetTmchkAbs(tmp["tb"]._str);
			}
			if(tmp.ContainsKey("te"))
			{
				tmpRet["te"] = GetTmchkAbs(tmp["te"]._str);
			}
			if(tmp.ContainsKey("type"))
			{
				tmpRet["type"] = tmp["type"];
			}
			// ret is created only when the first entry is added, so an empty input list returns
			// null rather than an empty Variant.
			if(ret==null)
			{
				ret = new Variant();
			}
			ret.pushBack(tmpRet);
		}
		return ret;
	}
		
	/// <summary>
	/// Parses "year-month-day hour:minute:second" into a {y,mon,d,h,min,s} group; null or empty
	/// input returns null, and unparsable fields stay 0.
	/// </summary>
	public static Variant GetTmchkAbs(string date)
	{
		if(string.Empty == date || date == null)
		{
			return null;
		}
		
		string[] strs = date.split (" ");
		string[] strmds = strs[0].split("-");
		string[] strhms = strs[1].split(":");
		int y = 0;
		int mon = 0;
		int d = 0;
		
		int h = 0;
		int min = 0;
		int s = 0;
		int.TryParse(strmds[0],out y);
		int.TryParse(strmds[1],out mon);
		int.TryParse(strmds[2],out d);

		int.TryParse(strhms[0],out h);
		int.TryParse(strhms[1],out min);
		int.TryParse(strhms[2],out s);
		
		return APP.createGroup("y",y,"mon",mon,"d",d,"h",h,"min",min,"s",s);
	}

	/// <summary>
	/// 根据8方向转为unit3弧度 
	/// </summary>
	/// <param name="ori"></param>
	/// <returns></returns>
	public static float GetRadianByOctori(int ori)
	{
		// π/4 is one eighth of a turn; direction k maps to ((k+4) mod 8)·π/4, e.g. 0 gives π, 2
		// gives 3π/2 (about 4.712) and 4 gives 0. Values outside 0–7 match no case and return π/4.
		double radian = 0.7853981633974483;

		switch(ori)
		{
		case 0:
			radian = radian *4;

			break;
		case 1:
			radian = radian *5;

			break;
		case 2:
			radian = radian *6;

			break;
		case 3:
			radian = radian *7;

			break;
		case 4:
			radian = 0;

			break;
		case 5:
			radian = radian *1;

			break;
		case 6:
			radian = radian *2;

			break;
		case 7:
			radian = radian *3;

			break;
		}
		return (float)radian;
	}

	//根据随机种子获得随机0~9.999的float
	public static float Random()
	{
		System.Random r = _rand;
		// Next(0, 10000) yields 0 to 9999, so dividing by 1000 gives 0 to 9.999 in steps of 0.001,
		// e.g. 4321 becomes 4.321.
		float ran = r.Next (0, 10000)/1000f;
		return ran;
	}

	public static int Random(int startIndex,int endIndex)
	{
		System.Random r = _rand;
		// endIndex is exclusive, so Random(1, 6) returns 1 to 5; Next throws when startIndex
		// exceeds endIndex.
		int ran = r.Next (startIndex, endIndex);
		return ran;
	}
		
    /// <summary>
    /// Failure callback passed by the paycard requests; it discards the error text.
    /// </summary>
    private void failCb(string data)
    {
        return ;
    }

	/// <summary>
	/// BaseGet data.
	/// </summary>
	/// <param name="tp">卡的类型1月卡2成长3自选</param>
	/// <param name="cb">SimpleJSON.JSONNode cb(SimpleJSON.JSONNode dict).</param>
	public void GetPaycardInfo(uint tp, Action<SimpleJSON.JSONNode> cb)
	{
        Dictionary<string, string> data = new Dictionary<string, string>();
        // Only tp 1, 2 and 3 set cust; any other tp leaves data empty and the method returns
        // without sending a request.
        switch (tp)
        { 
            case 1:
                data["cust"] = "1";
                break;
            case 2:
                data["cust"] = "2";
                break;
            case 3:
                data["cust"] = "3";
                break;
        }

        if (data.Count <= 0)
        {
            return;
        }

        StartCoroutine(_POST("paycard", data, cb, NetConst.URL_CONTENT_TYPE_TEXT, true,true,null,true,failCb));
	}

    /// <summary>
    /// 获取卡状态
    /// </summary>
    /// <param name="tp">卡类型.</param>
    /// <param name="cid">卡id1月卡42成长43.</param>
    /// <param name="cb">SimpleJSON.JSONNode cb(SimpleJSON.JSONNode dict).</param>
    public void GetCardState(uint tp, uint cid, Action<SimpleJSON.JSONNode> cb)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data["cid"] = cid.ToString();
        data["tp"] = tp.ToString();
        // needUid is false, so the form carries only cid, tp and sid.
        StartCoroutine(_POST("card", data, cb, NetConst.URL_CONTENT_TYPE_TEXT,false));
    }

    public void RegFcm(string cardid, string cardname, uint cid, Action<SimpleJSON.JSONNode> cb)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data["cardid"] = cardid;
        data["cardname"] = cardname;
        data["cid"] = cid.ToString();
        // Default options add uid and sid and parse the reply as JSON; with no failure callback,
        // errors produce no callback at all.
        StartCoroutine(_POST("fcm", data, cb, NetConst.URL_CONTENT_TYPE_TEXT));
    }

    public void _getPaycardInfoByPHP(Dictionary<string, string> param, Action<SimpleJSON.JSONNode> cb)
    {
        if (param.Count <= 0)
        {
            return;
        }
        StartCoroutine(_POST("paycard", param, cb, "urlencoded", true, true, null, true, failCb));
    }

    /// <summary>
    /// BaseGet data.
    /// </summary>
    /// <param name="cid">卡的id 1月卡1</param>
    /// <param name="tp">卡的类型1月卡2成长3自选</param>
    /// <param name="cb">SimpleJSON.JSONNode cb(SimpleJSON.JSONNode dict).</param>
    public void php_get_card_id(uint cid, uint tp, Action<SimpleJSON.JSONNode> cb)
    {
        Dictionary<string, string> data = new Dictionary<string, string>();
        data["tp"] = tp.ToString();
        data["cid"] = cid.ToString();
       
        // Sends the same fields as GetCardState but includes uid through the default needUid.
        StartCoroutine(_POST("card", data, cb, "urlencoded"));
    }

    /// <summary>
    /// 模板(POST)
    /// </summary>
    /// <param name="query">Query;入口文件名</param>
    /// <param name="param">传入数据</param>
    /// <param name="cb">返回数据回调</param>
    /// <param name="needUid">是否需要用户id</param>
    /// <param name="rcvJSONHandler">解析返回数据到json格式</param>
    /// <param name="url">URL 如果不等于null 则无视 query</param>
    /// <param name="needSid">是否需要区服id</param>
    IEnumerator<WWW> _POST(string query, Dictionary<string, string> param, Action<SimpleJSON.JSONNode> cb,string rcvDataFmt, bool needUid = true, bool rcvJSONHandler = true, string url = null, bool needSid = true, Action<string> failCb = null)
    {
        // Nothing is sent when query is empty or cb is null. A non-empty url replaces the server
        // URL, otherwise the query follows "?", e.g. "…?paycard".
        if (query.IsNullOrEmpty() || cb == null)
        {
            yield break;
        }
        string urlStr = null;
        if (!url.IsNullOrEmpty())
        {
            urlStr = url;
        }
        else
        {
            urlStr = SystemManager.server_config_url + "?" + query;
        }

        WWWForm form = new WWWForm();

        // Caller fields are added first, then sid and uid when requested; a null param throws
        // here.
        foreach (var elem in param)
        {
            form.AddField(elem.Key, elem.Value);
        }

        if (needSid)
        {
            form.AddField("sid", SystemManager.sid.ToString());
        }
        if (needUid)
        {
            form.AddField("uid", PlayerManager.characterInfo.uid.ToString());
        }
        
        WWW www = new WWW(urlStr, form);
        // The coroutine resumes once the request has finished.
        yield return www;
        
        // On error only failCb runs, receiving the response text, and cb is skipped.
        if (www.error != null)
        {
            
            if (failCb != null)
            {
                failCb(www.text);
            }

            www.Dispose();
            www = null;
            yield break;
        }
        SimpleJSON.JSONNode retData = null;
        if (rcvJSONHandler)
        {
            retData = SimpleJSON.JSONNode.Parse(www.text);
        }
        else
        {
            // Without JSON parsing the raw text is wrapped through JSONNode's string conversion.
            retData = (SimpleJSON.JSONNode)www.text;
        }
        if (retData != null)
        {
            cb(retData);
        }
        www.Dispose();
        www = null;
    }

   
    /// <summary>
    /// 模板
    /// </summary>
    /// <param name="query">Query.</param>
    /// <param name="cb">Cb.</param>
    /// <param name="needUid">If set to <c>true</c> need user.</param>
    /// <param name="rcvJSONHandler">If set to <c>true</c> rcv jsonhandler.</param>
    IEnumerator <WWW> _GET(string query, Action<SimpleJSON.JSONNode> cb,string rcvDataFmt, bool needUid = true, bool rcvJSONHandler = true, Action<string> failCb = null)
    {
        if (cb == null || query.IsNullOrEmpty())
        {
            yield break;
        }
        // Builds "base?sid=N", adds "&uid=M" when needed, then appends query unchanged, so a query
        // of "&act=list" gives base?sid=5&uid=9&act=list.
        string urlStr = SystemManager.server_config_url + "?sid=" + SystemManager.sid.ToString();
        if (needUid)
        {
            urlStr += "&uid=" + PlayerManager.characterInfo.uid.ToString();
        }
        urlStr += query;
        WWW www = new WWW(urlStr);
        yield return www;

        if (www.error != null)
        {
            if (failCb != null)
            {
                failCb(www.text);
            }

            www.Dispose();
            www = null;
            yield break;
        }
        SimpleJSON.JSONNode retData = null;
        if (rcvJSONHandler)
        {
            retData = SimpleJSON.JSONNode.Parse(www.text);
        }
        else
        {
            retData = (SimpleJSON.JSONNode)www.text;
        }
        if (retData != null)
        {
            cb(retData);
        }
        www.Dispose();
        www = null;
    }
}
