/*
 * Decodes a one-field server message: after the base header it reads a single 24-bit cid (0 to
 * 16777215) and returns itself, while writebyte emits only what the base class writes.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///取消邀请加入队伍
///</summary>
	[MessagePortal(50126)]
    public class s2c_cancel_invite_join_team : Protocol_base
    {
		public const ushort t_msg_type  = 50126;
		public uint cid;
		public s2c_cancel_invite_join_team()
        {
            this.msg_type_ = 50126;
        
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
