/*
 * Decodes a leave notice carrying a 24-bit cid and a one-bit kick flag, both mandatory and read in
 * this order after the base header; writebyte contributes no fields.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///离开队伍
///</summary>
	[MessagePortal(50124)]
    public class s2c_leave_team : Protocol_base
    {
		public const ushort t_msg_type  = 50124;
		public uint cid;// 退出的cid
		public bool kick; // true 被踢出 false 自行退出
		public s2c_leave_team()
        {
            this.msg_type_ = 50124;
        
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
			this.kick = buff.read_bool();
			
            return this;
        }
    }
}
