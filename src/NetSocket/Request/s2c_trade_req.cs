/*
 * Decodes an incoming trade request: a 24-bit cid (0 to 16777215) followed by a name string, both
 * mandatory and read in that order; writebyte emits only the base output.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///交易请求
///</summary>
	[MessagePortal(50141)]
    public class s2c_trade_req : Protocol_base
    {
		public const ushort t_msg_type  = 50141;
		public uint cid;
		public string name;
		public s2c_trade_req()
        {
            this.msg_type_ = 50141;
        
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
			this.name = buff.read_str();
			
            return this;
        }
    }
}
