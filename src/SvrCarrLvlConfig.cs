/*
 * Keeps career and level data decoded from a server byte buffer and uses it to work out the
 * experience gained between two snapshots. LoadCarrLvlConfig must run before the lookups, which
 * index the stored Variant as a nested array.
 */
using System;

using Cross;
using NetSocket;

// 职业配置信息
public class SvrCarrLvlConfig
{
	protected Variant _svrConfig;
	
	public SvrCarrLvlConfig()
	{
	}
	
	public void LoadCarrLvlConfig(byte[] data)
	{
		_svrConfig = Package.ins.unserialize_obj(data, false);
	}
	
	public Variant get_carr_lvl_desc(int carr, int lvl)
	{
		// Career and level are 1-based, and only the upper bounds are checked.
		int carr_i = carr - 1;
		int lvl_i = lvl - 1;
		
		if (carr_i >= _svrConfig._arr.Count ||
			lvl_i >= _svrConfig._arr[carr_i]._arr.Count) {
			return null;
		}
		return _svrConfig._arr[carr_i]._arr[lvl_i];
	}
	
	// 根据最新角色等级/经验和上次发送过来的经验/等级，计算经验差值
	public int getExpByLvlAndExp(int carr, int oldexp, int nowexp, int oldlvl, int nowlvl)
	{
		int addexp = 0;
		if (oldlvl == nowlvl) {
			addexp = (nowexp - oldexp);
		} else if (nowlvl > oldlvl) {
			// Example: old level 3 with 40 exp and new level 5 with 10 exp, where levels 3 and 4
			// need 100 and 150: (100-40)+150+10 = 220. A lower new level gives 0.
			for (int i = oldlvl; i < nowlvl; i++) {
				Variant carr_c_lvl = get_carr_lvl_desc(carr, i);
				if (carr_c_lvl == null) {
					continue;
				}
				if (i == oldlvl) {
					addexp += (carr_c_lvl["exp"]._int - oldexp);
				} else {
					addexp += carr_c_lvl["exp"]._int;
				}
			}
			addexp += nowexp;
		}
		return addexp;
	}
}
