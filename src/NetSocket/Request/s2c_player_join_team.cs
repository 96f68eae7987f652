/*
 * Decodes a new-member notice: the same 45-bit block as a join request (24-bit cid, 4-bit carr and
 * vip, 1-bit sex, 2-bit camp, 10-bit level), then a 24-bit combpt and a name string. All fields
 * are mandatory and read in this fixed order.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///玩家加入队伍
///</summary>
	[MessagePortal(50134)]
    public class s2c_player_join_team : Protocol_base
    {
		public const ushort t_msg_type  = 50134;
		public uint cid;
		public uint carr;
		public uint vip;
		public uint sex;
		public uint camp;
		public uint level;
		public uint combpt;
		public string name;
		public s2c_player_join_team()
        {
            this.msg_type_ = 50134;
        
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
			this.carr = buff.read_uint(4);
			this.vip = buff.read_uint(4);
			this.sex = buff.read_uint(1);
			this.camp = buff.read_uint(2);
			this.level = buff.read_uint(10);
			this.combpt = buff.read_uint(24);
			this.name = buff.read_str();
			
            return this;
        }
    }
}
