/*
 * Decodes a trade request result as one 16-bit value read with read_int. The value is always read,
 * so the -9999999 initial value never survives a call to readbyte.
 */
using System;
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///发起交易请求返回
///</summary>
	[MessagePortal(50140)]
    public class s2c_trade_req_res : Protocol_base
    {
		public const ushort t_msg_type  = 50140;
		public int res = -9999999;//{c# type:"Int32" desc:"1成功 2对方离线" }
		public s2c_trade_req_res()
        {
            this.msg_type_ = 50140;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.res = buff.read_int(16);
			
            return this;
        }
    }
}
