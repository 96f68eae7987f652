namespace NetSocket.Request
{
    // 多用途消息的 tp（子类型）取值：协议类的 readbyte 按 tp 决定后续字段。取值按各读取代码中出现的顺序自 1 起编号。

    /// <summary>s2c_lvl_res 的 tp</summary>
    public enum LT : uint
    {
        self = 1, history, end, beatfintm, incIdx, maxcnt, wipe, wipeaddyb, buylvlPlayCntmsg, mapAddLvl, resetPlayCnt, sendBuyStatus, respCostYbResetLvl,
    }

    /// <summary>s2c_lvl_broadcast 的 tp</summary>
    public enum LVLBLC : uint
    {
        tar = 1, killed,
    }

    /// <summary>s2c_clanter_res 的 tp</summary>
    public enum SLTER : uint
    {
        entry = 1, awdTime, dalyawdTime, costawdTime, buildHpMsg, gardenerMonsterInfo, getWarReqChunk, getGHsBase, panel,
    }

    /// <summary>s2c_lvl_pvpinfo_board_res 的 tp</summary>
    public enum LPB : uint
    {
        pt = 1, clan, cntleft, max_sl,
    }

    /// <summary>s2c_arena 的 tp</summary>
    public enum ARENA : uint
    {
        entry = 1, chpawdinfo, chpRes, chpRank, chphpcnt, chprnd, vwget_ref_so,
    }
}
