/*
 * Decodes a team snapshot on joining: a 58-bit header of leader cid, tid, ltpid, ldiff and two
 * flags, then a teammate list and a join-request list, each with its own 8-bit count. The shared
 * length field serves as the loop bound for both lists.
 */
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
///<summary>
///加入队伍
///</summary>
	[MessagePortal(50133)]
    public class s2c_join_team_res : Protocol_base
    {
		public const ushort t_msg_type  = 50133;
		public uint leader_cid;
		public uint tid;
		public uint ltpid;
		public uint ldiff;
		public bool dir_join;
		public bool memb_inv;
		public List<team_teammate> plys;
		public List<team_join_reqs> join_reqs;public uint length;
		public s2c_join_team_res()
        {
            this.msg_type_ = 50133;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.leader_cid = buff.read_uint(24);
			this.tid = buff.read_uint(12);
			this.ltpid = buff.read_uint(12);
			this.ldiff = buff.read_uint(8);
			this.dir_join = buff.read_bool();
			this.memb_inv = buff.read_bool();
			// Each teammate takes 70 fixed bits plus a name. If fewer than 8 bits remain here,
			// plys is not replaced and the join_reqs check that follows fails too.
			if(buff.read_bits_available() >= 8)
			{
				this.plys = new List<team_teammate>();
				this.length = buff.read_uint(8);
				for(uint i1 = 0;i1 < length; i1++)
				{
					team_teammate it = new team_teammate();
					it.cid = buff.read_uint(24);
					it.carr = buff.read_uint(4);
					it.vip = buff.read_uint(4);
					it.sex = buff.read_uint(1);
					it.camp = buff.read_uint(2);
					it.level = buff.read_uint(10);
					it.combat = buff.read_uint(24);
					it.online = buff.read_bool();
					it.name = buff.read_str();
					this.plys.Add(it);
				}
			}
			// After this step, length holds the join_reqs count when that list was read, and the
			// plys count otherwise. Each request entry is 45 bits plus a name.
			if(buff.read_bits_available() >= 8)
			{
				this.join_reqs = new List<team_join_reqs>();
				this.length = buff.read_uint(8);
				for(uint i2 = 0;i2 < length; i2++)
				{
					team_join_reqs it = new team_join_reqs();
					it.cid = buff.read_uint(24);
					it.carr = buff.read_uint(4);
					it.vip = buff.read_uint(4);
					it.sex = buff.read_uint(1);
					it.camp = buff.read_uint(2);
					it.level = buff.read_uint(10);
					it.name = buff.read_str();
					this.join_reqs.Add(it);
				}
			}
			
            return this;
        }
    }
}
