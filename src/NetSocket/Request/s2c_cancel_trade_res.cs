/*
 * Decodes a single 24-bit cid that follows the base header and returns the same instance as its
 * Iclient_requst result; writebyte emits only the base class bytes.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///取消交易返回
///</summary>
	[MessagePortal(50143)]
    public class s2c_cancel_trade_res : Protocol_base
    {
		public const ushort t_msg_type  = 50143;
		public uint cid;
		public s2c_cancel_trade_res()
        {
            this.msg_type_ = 50143;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.cid = buff.read_uint(24);
			
            return this;
        }
    }
}
