/*
 * Decodes the answer to a trade invitation: a 24-bit cid and a one-bit confirm flag, read in that
 * order after the base header; writebyte adds no fields.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///接收交易邀请返回
///</summary>
	[MessagePortal(50142)]
    public class s2c_trade_req_confirm_res : Protocol_base
    {
		public const ushort t_msg_type  = 50142;
		public uint cid;
		public bool confirm;
		public s2c_trade_req_confirm_res()
        {
            this.msg_type_ = 50142;
        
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
			this.confirm = buff.read_bool();
			
            return this;
        }
    }
}
