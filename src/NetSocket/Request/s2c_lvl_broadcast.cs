/*
 * Decodes a broadcast notice (创战 快速组队系统公告信息). A 3-bit tp, read only when 3 bits remain, selects
 * the LVLBLC.tar or LVLBLC.killed layout; any other value reads nothing more. Strings start empty
 * and ints at -9999999, so fields a layout does not send can be recognised.
 */
using Cross;


namespace NetSocket.Request {
    /// <summary>
    /// 创战 快速组队系统公告信息
    /// </summary>
    [MessagePortal(50236)]
    public class s2c_lvl_broadcast : Protocol_base {
        new public const ushort t_msg_type = 50236;
 public uint tp;
 public uint cid;
 public string name = string.Empty;
 public uint ckp;
 public int camp = -9999999;
 public int clanid = -9999999;
 public string clname = string.Empty;
 public string tarnm = string.Empty;
 public string tarclname = string.Empty;
 public int tarcamp = -9999999;
 public int ltpid = -9999999;
 public int par = -9999999;
 public uint tcid;
 public uint tckp;
 public string tname = string.Empty;

        public s2c_lvl_broadcast() { msg_type_ = 50236; }

        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    if (buff.read_bits_available() >=3) {
     tp=buff.read_uint(3);
     if(tp==(uint)LVLBLC.tar)
     {
      cid=buff.read_uint(24);
      // ckp is 11 bits (0 to 2047), and the name string must stay after the fixed-width fields.
      ckp=buff.read_uint(11);
      name=buff.read_str();
      if(buff.read_bits_available() >1&&buff.read_bool())
      camp=(int)buff.read_uint(2);
      if(buff.read_bits_available() >1&&buff.read_bool())
      clanid=(int)buff.read_uint(24);
      if(buff.read_bits_available() >1&&buff.read_bool())
      clname=buff.read_str();
      // The camp, clan and target fields after name are each behind an independent flag, so any
      // subset may arrive.
      if(buff.read_bits_available() >1&&buff.read_bool())
      tarnm=buff.read_str();
      if(buff.read_bits_available() >1&&buff.read_bool())
      tarclname=buff.read_str();
      if(buff.read_bits_available() >1&&buff.read_bool())
      tarcamp=(int)buff.read_uint(2);
      if(buff.read_bits_available() >1&&buff.read_bool())
      ltpid=(int)buff.read_uint(12);
      if(buff.read_bits_available() >1&&buff.read_bool())
      par=(int)buff.read_uint(32);
     }
     else if(tp==(uint)LVLBLC.killed)
     {
      // The killed layout has no ckp for the first player but does carry tckp for the second; only
      // camp and tarcamp are optional.
      cid=buff.read_uint(24);
      name=buff.read_str();
      if(buff.read_bits_available() >1&&buff.read_bool())
      camp=(int)buff.read_uint(2);
      tcid=buff.read_uint(24);
      tckp=buff.read_uint(11);
      tname=buff.read_str();
      if(buff.read_bits_available() >1&&buff.read_bool())
      tarcamp=(int)buff.read_uint(2);
     }
    }

            return this;
        }

    }
}
