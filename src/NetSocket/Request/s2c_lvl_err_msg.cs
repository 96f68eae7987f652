/*
 * Decodes a dungeon error reply (副本相关返回错误提示). A signed 16-bit result code is always read, then an
 * optional 24-bit cid that stays -9999999 when its flag is absent.
 */
using Cross;


namespace NetSocket.Request {
    /// <summary>
    /// 副本相关返回错误提示
    /// </summary>
    [MessagePortal(50239)]
    public class s2c_lvl_err_msg : Protocol_base {
        new public const ushort t_msg_type = 50239;
 public int res;
 public int cid = -9999999;

        public s2c_lvl_err_msg() { msg_type_ = 50239; }

        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    res=buff.read_int(16);
    if(buff.read_bits_available() >1&&buff.read_bool())
    cid=(int)buff.read_uint(24);

            return this;
        }

    }
}
