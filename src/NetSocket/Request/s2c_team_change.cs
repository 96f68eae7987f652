/*
 * Decodes a team change for one member: a 24-bit cid followed by a 12-bit teamid (0 to 4095), 36
 * bits in all after the base header; writebyte adds nothing.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///队伍变化
///</summary>
	[MessagePortal(50136)]
    public class s2c_team_change : Protocol_base
    {
		public const ushort t_msg_type  = 50136;
		public uint cid;
		public uint teamid;
		public s2c_team_change()
        {
            this.msg_type_ = 50136;
        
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
			this.teamid = buff.read_uint(12);
			
            return this;
        }
    }
}
