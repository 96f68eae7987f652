/*
 * Decodes a list of clans into a new clans list. Each clan has six fields at fixed widths. Only
 * readbyte is overridden.
 */
using System.Collections.Generic;

namespace NetSocket.Request
{
    /// <summary>
    /// 可申请加入的军团列表（未加入军团时由服务器推送）
    /// 线格式：个数 uint(10)，每个军团
    /// id uint(20) lvl uint(10) camp uint(2) plycnt uint(10) name string（团长） clname string（军团名）
    /// </summary>
    [MessagePortal(50302)]
    public class s2c_get_clan_list_res : Protocol_base
    {
        public const ushort t_msg_type = 50302;
        public List<clan_listC> clans;

        public s2c_get_clan_list_res()
        {
            msg_type_ = t_msg_type;
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            // The 10-bit count allows up to 1023 clans. With n = 0, clans is an empty list rather
            // than null.
            uint n = buff.read_uint(10);
            this.clans = new List<clan_listC>();
            for (uint i = 0; i < n; i++)
            {
                clan_listC c = new clan_listC();
                // id fits 20 bits (up to 1048575) and camp fits 2 bits (0..3). The reads must
                // follow exactly the field order given in the summary.
                c.id = buff.read_uint(20);
                c.lvl = buff.read_uint(10);
                c.camp = buff.read_uint(2);
                c.plycnt = buff.read_uint(10);
                c.name = buff.read_str();
                c.clname = buff.read_str();
                this.clans.Add(c);
            }
            return this;
        }
    }
}
