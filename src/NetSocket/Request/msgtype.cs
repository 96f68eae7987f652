/*
 * Gives thirteen level-related server messages consecutive 16-bit type numbers from 50219 to
 * 50231. A new entry needs a number no other message uses.
 */
namespace NetSocket.Request
{
    /// <summary>
    /// 副本（level）相关服务器消息的类型号（msg_level.cs 中的协议类用它标注 [MessagePortal]）。
    /// 取自 50xxx 段中未被其他协议占用的号。
    /// </summary>
    public enum msgtype : ushort
    {
        s2c_check_in_lvl_res = 50219,
        s2c_create_lvl_res = 50220,
        s2c_enter_lvl_res = 50221,
        s2c_get_associate_lvls_res = 50222,
        s2c_get_lvl_info_res = 50223,
        s2c_lvl_fin = 50224,
        s2c_lvl_get_prize_res = 50225,
        s2c_lvl_side_info = 50226,
        s2c_close_lvl_res = 50227,
        s2c_lvl_km = 50228,
        s2c_leave_lvl = 50229,
        s2c_get_user_cid_res = 50230,
        s2c_err_msg = 50231,
    }
}
