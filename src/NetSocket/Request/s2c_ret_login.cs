/*
 * Decodes the login result: a signed result code, an optional list of characters, and an optional
 * server time split into seconds and milliseconds. Each character carries fixed-width fields, two
 * optional education entries read through _readEdu, and a counted equipment list. Encoding writes
 * only what the base class writes, so these fields are only filled when a message is read.
 */
using System.Collections.Generic;

namespace NetSocket.Request
{
    /// <summary>
    /// 登录游戏服务器的结果：角色列表与服务器时间。
    /// 线格式：res int(8)；[有 chas] 个数 uint(4) + 每个角色；[有 svr_tm] uint(32) 秒 + uint(10) 毫秒。
    /// 角色：cid uint(32) name str sex uint(2) carr uint(4) lvl uint(8) mpid uint(16) camp uint(4)
    ///       last/crtm/letm uint(32) clvl uint(8) blktm uint(32) [有 edue] line uint(8) tpid uint(32) act bool
    ///       [有 eduw] 同 edue；装备个数 uint(5) + 每件 tpid uint(32) ava uint(32) pos uint(5)
    /// </summary>
    [MessagePortal(s2c_ret_login.t_msg_type)]
    public class s2c_ret_login : Protocol_base
    {
        public const ushort t_msg_type = 50050;
        /// <summary>
        /// Read as 8 signed bits, so the range is -128..127.
        /// </summary>
        public int res;
        public List<CharInfo> chas;
        /// <summary>
        /// svr_tm and svr_ms stay 0 when the time block is absent; svr_ms has 10 bits (0–1023).
        /// </summary>
        public uint svr_tm;
        public uint svr_ms;

        public s2c_ret_login()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            // None of the fields are encoded; the output is only the base part.
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            res = buff.read_int(8);
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                chas = new List<CharInfo>();
                // The character count has 4 bits, so at most 15 characters can be listed.
                uint length = buff.read_uint(4);
                for (uint i = 0; i < length; i++)
                {
                    CharInfo cha = new CharInfo();
                    cha.cid = (int)buff.read_uint(32);
                    cha.name = buff.read_str();
                    cha.sex = (int)buff.read_uint(2);
                    cha.carr = (ushort)buff.read_uint(4);
                    cha.lvl = (int)buff.read_uint(8);
                    cha.mpid = (int)buff.read_uint(16);
                    cha.camp = buff.read_uint(4);
                    cha.last = buff.read_uint(32);
                    cha.crtm = buff.read_uint(32);
                    cha.letm = buff.read_uint(32);
                    cha.clvl = buff.read_uint(8);
                    cha.blktm = buff.read_uint(32);
                    // The per-character flags for edue and eduw are read without the
                    // bits-available guard that the outer optional blocks use.
                    if (buff.read_bool())
                    {
                        cha.edue = _readEdu(buff);
                    }
                    if (buff.read_bool())
                    {
                        cha.eduw = _readEdu(buff);
                    }
                    // Equipment count and pos are 5 bits here (at most 31), unlike the 8-bit pos
                    // in the zone-enter message.
                    uint eqpcnt = buff.read_uint(5);
                    for (uint j = 0; j < eqpcnt; j++)
                    {
                        EquipIn eqp = new EquipIn();
                        eqp.tpid = buff.read_uint(32);
                        eqp.ava = buff.read_uint(32);
                        eqp.pos = buff.read_uint(5);
                        cha.eqp.Add(eqp);
                    }
                    chas.Add(cha);
                }
            }
            if (buff.read_bits_available() > 1 && buff.read_bool())
            {
                svr_tm = buff.read_uint(32);
                svr_ms = buff.read_uint(10);
            }
            return this;
        }

        /// <summary>
        /// edue and eduw share this layout, read in the order line, tpid, act.
        /// </summary>
        private static EduInfo _readEdu(BitsArray buff)
        {
            EduInfo edu = new EduInfo();
            edu.line = buff.read_uint(8);
            edu.tpid = buff.read_uint(32);
            edu.act = buff.read_bool();
            return edu;
        }
    }
}
