/*
 * Decodes the player's own PVP stats (自己的pvp信息): six optional uint fields, each behind its own
 * presence bit and read in a fixed order. They start at 0 and readbyte does not reset them, so an
 * unsent value looks the same as a real zero.
 */
using Cross;


namespace NetSocket.Request {
    /// <summary>
    /// 自己的pvp信息
    /// </summary>
    [MessagePortal(50238)]
    public class s2c_mod_lvl_selfpvpinfo : Protocol_base {
        new public const ushort t_msg_type = 50238;
 public uint kp;
 public uint lvl_hexp;
 public uint dc;
 public uint ac;
 public uint mkp;
 public uint mdc;

        public s2c_mod_lvl_selfpvpinfo() { msg_type_ = 50238; }

        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    
    // kp, dc, mkp and mdc are 11 bits (0 to 2047); lvl_hexp and ac are 16 bits (0 to 65535).
    if(buff.read_bits_available() >1&&buff.read_bool())
    kp=buff.read_uint(11);
    if(buff.read_bits_available() >1&&buff.read_bool())
    lvl_hexp=buff.read_uint(16);
    if(buff.read_bits_available() >1&&buff.read_bool())
    dc=buff.read_uint(11);
    if(buff.read_bits_available() >1&&buff.read_bool())
    ac=buff.read_uint(16);
    if(buff.read_bits_available() >1&&buff.read_bool())
    mkp=buff.read_uint(11);
    if(buff.read_bits_available() >1&&buff.read_bool())
    mdc=buff.read_uint(11);

            return this;
        }

    }
}
