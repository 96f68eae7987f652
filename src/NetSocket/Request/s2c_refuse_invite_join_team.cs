/*
 * Decodes a refusal notice whose only payload after the base header is a name string read with
 * read_str; it carries no numeric fields, and writebyte returns only the base output.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///拒绝邀请加入队伍
///</summary>
	[MessagePortal(50127)]
    public class s2c_refuse_invite_join_team : Protocol_base
    {
		public const ushort t_msg_type  = 50127;
		public string name;
		public s2c_refuse_invite_join_team()
        {
            this.msg_type_ = 50127;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.name = buff.read_str();
			
            return this;
        }
    }
}
