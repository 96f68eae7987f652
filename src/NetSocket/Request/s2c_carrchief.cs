/*
 * Handles message 50234 (成就心得职业成就信息) but declares no fields; readbyte and writebyte only call the
 * base class and return.
 */
using Cross;


namespace NetSocket.Request {
    /// <summary>
    /// 成就心得职业成就信息
    /// </summary>
    [MessagePortal(50234)]
    public class s2c_carrchief : Protocol_base {
        new public const ushort t_msg_type = 50234;
 

        public s2c_carrchief() { msg_type_ = 50234; }

        public override byte[] writebyte() {
            base.writebyte();


            return this.ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff) {
            base.readbyte(buff);

    
            return this;
        }

    
    }
}
