/*
 * Decodes a page of public teams: an 8-bit total_cnt and idx_begin, an optional 12-bit ltpid, then
 * a counted list of team_info records. Each record holds 78 bits of fixed-width fields followed by
 * two strings, lname and teaminfo, read with read_str.
 */
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
///<summary>
///请求获取公开队伍返回
///</summary>
	[MessagePortal(50131)]
    public class s2c_get_pubed_team_res : Protocol_base
    {
		public const ushort t_msg_type  = 50131;
		public uint total_cnt;
		public uint idx_begin;
		public uint ltpid;
		public List<team_info> teaminfo;
		public s2c_get_pubed_team_res()
        {
            this.msg_type_ = 50131;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			uint arr_cnt = 0;
			uint i = 0;
			this.total_cnt = buff.read_uint(8);
			this.idx_begin = buff.read_uint(8);
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.ltpid = buff.read_uint(12);
			}
 			
			// With fewer than 8 bits left the list is not created and teaminfo keeps its previous
			// value. Otherwise the 8-bit count allows up to 255 records, each read without further
			// length checks.
			if(buff.read_bits_available() >= 8)
			{
				this.teaminfo = new List<team_info>();
				arr_cnt = buff.read_uint(8);
				for(i = 0;i < arr_cnt;i++)
				{
					team_info it = new team_info();
					it.tid = buff.read_uint(12);
					it.curcnt = buff.read_uint(8);
					it.maxcnt = buff.read_uint(8);
					it.lsex = buff.read_uint(4);
					it.camp = buff.read_uint(2);
					it.lvip = buff.read_uint(4);
					it.lcarr = buff.read_uint(10);
					it.llevel = buff.read_uint(10);
					it.ltpid = buff.read_uint(12);
					it.ldiff = buff.read_uint(8);
					it.lname = buff.read_str();
					it.teaminfo = buff.read_str();
					this.teaminfo.Add(it);
				}
			}
			
            return this;
        }
    }
}
