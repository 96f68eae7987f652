/*
 * Decodes a roll result for a dropped item: a 16-bit tpid, a 24-bit cid, a 7-bit rollv (0 to 127)
 * and a giveup flag, then a name string. Its layout differs from the pickup message only by the
 * giveup bit before the name.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///roll 物品
///</summary>
	[MessagePortal(50132)]
    public class s2c_team_roll_dpitm : Protocol_base
    {
		public const ushort t_msg_type  = 50132;
		public uint tpid;
		public uint cid;
		public uint rollv;
		public bool giveup;
		public string name;
		public s2c_team_roll_dpitm()
        {
            this.msg_type_ = 50132;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.tpid = buff.read_uint(16);
			this.cid = buff.read_uint(24);
			this.rollv = buff.read_uint(7);
			this.giveup = buff.read_bool();
			this.name = buff.read_str();
			
            return this;
        }
    }
}
