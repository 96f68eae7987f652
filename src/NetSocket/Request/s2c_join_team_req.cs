/*
 * Decodes a join request from another player: a 24-bit cid, 4-bit carr and vip, 1-bit sex, 2-bit
 * camp and 10-bit level, 45 bits in all, then a name string. Every field is mandatory, so the read
 * order must match the sender exactly.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///申请加入队伍
///</summary>
	[MessagePortal(50121)]
    public class s2c_join_team_req : Protocol_base
    {
		public const ushort t_msg_type  = 50121;
		public uint cid;
		public uint carr;
		public uint vip;
		public uint sex;
		public uint camp;
		public uint level;
		public string name;
		public s2c_join_team_req()
        {
            this.msg_type_ = 50121;
        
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
			this.name = buff.read_str();
			
            return this;
        }
    }
}
