/*
 * Decodes a message carrying one 24-bit cid after the base header; readbyte fills the field in
 * place and returns this instance, while writebyte returns only what the base class wrote.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///变换队长
///</summary>
	[MessagePortal(50130)]
    public class s2c_change_team_leader : Protocol_base
    {
		public const ushort t_msg_type  = 50130;
		public uint cid;
		public s2c_change_team_leader()
        {
            this.msg_type_ = 50130;
        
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
