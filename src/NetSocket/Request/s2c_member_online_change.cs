/*
 * Decodes a member online-state change: a 24-bit cid and a one-bit online flag, read in that order
 * after the base header; writebyte emits only the base class bytes.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///成员上下线变化
///</summary>
	[MessagePortal(50137)]
    public class s2c_member_online_change : Protocol_base
    {
		public const ushort t_msg_type  = 50137;
		public uint cid;//下线的cid
		public bool online;
		public s2c_member_online_change()
        {
            this.msg_type_ = 50137;
        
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
			this.online = buff.read_bool();
			
            return this;
        }
    }
}
