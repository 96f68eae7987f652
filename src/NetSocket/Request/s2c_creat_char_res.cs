/*
 * Encodes the create-character reply: a signed 16-bit res, then a presence bit and, if it is set,
 * twelve CharInfo fields at fixed widths. writebyte and readbyte list the fields in one order, so
 * any change to a width or position must be made in both methods.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 创建角色的结果（回复 c2s_creat_char）：res 小于0为错误码；成功时带新角色（编码同 s2c_ret_login 的角色列表项）
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// res int(16) [cha CharInfo]
    /// </summary>
    [MessagePortal(s2c_creat_char_res.t_msg_type)]
    public class s2c_creat_char_res : Protocol_base
    {
        public const ushort t_msg_type = 50902;
        public int res;
        public CharInfo cha;

        public s2c_creat_char_res()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_int(this.res, 16);
            buff.write_bool(this.cha != null);
            if (this.cha != null)
            {
                buff.write_uint((uint)cha.cid, 32);
                // A null name is written as string.Empty, so after a round trip the reader holds
                // an empty name rather than null.
                buff.write_str(cha.name ?? string.Empty);
                // The widths bound the values: sex fits 0..3 in 2 bits, carr and camp fit 0..15 in
                // 4 bits, lvl and clvl fit 0..255, and mpid fits 0..65535.
                buff.write_uint((uint)cha.sex, 2);
                buff.write_uint(cha.carr, 4);
                buff.write_uint((uint)cha.lvl, 8);
                buff.write_uint((uint)cha.mpid, 16);
                buff.write_uint(cha.camp, 4);
                buff.write_uint(cha.last, 32);
                buff.write_uint(cha.crtm, 32);
                buff.write_uint(cha.letm, 32);
                buff.write_uint(cha.clvl, 8);
                buff.write_uint(cha.blktm, 32);
            }
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.res = buff.read_int(16);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                CharInfo c = new CharInfo();
                // cid is sent as a uint and cast back to int. A cid with the top bit set therefore
                // comes back negative.
                c.cid = (int)buff.read_uint(32);
                c.name = buff.read_str();
                c.sex = (int)buff.read_uint(2);
                c.carr = (ushort)buff.read_uint(4);
                c.lvl = (int)buff.read_uint(8);
                c.mpid = (int)buff.read_uint(16);
                c.camp = buff.read_uint(4);
                c.last = buff.read_uint(32);
                c.crtm = buff.read_uint(32);
                c.letm = buff.read_uint(32);
                c.clvl = buff.read_uint(8);
                c.blktm = buff.read_uint(32);
                // cha is assigned only after every field has been read, and it stays null when the
                // flag is 0.
                this.cha = c;
            }
            return this;
        }
    }
}
