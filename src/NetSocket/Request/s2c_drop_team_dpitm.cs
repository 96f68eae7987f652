/*
 * Decodes a list of team drop entries: a 5-bit count, then for each entry a 20-bit id, an itm with
 * a 16-bit item id plus optional 10-bit cnt and 5-bit flvl, and a 32-bit fintm. Entries are
 * appended in wire order.
 */
using System;
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
///<summary>
///掉落需要roll的物品
///</summary>
	[MessagePortal(50129)]
    public class s2c_drop_team_dpitm : Protocol_base
    {
		public const ushort t_msg_type  = 50129;
		public List<itmary> itmary;//{c# type:"List<itmary>" desc:"掉落列表 objs:{ id:{c# type:"UInt32" desc:"队伍掉落列表id" }itm:{c# type:"itm" desc:"掉落物品信息 objs:{ id:{c# type:"UInt32" desc:"物品id" }cnt:{c# type:"UInt32" desc:"数量" }flvl:{c# type:"UInt32" desc:"鉴定等级" } }" }fintm:{c# type:"UInt32" desc:"Roll判定值,超过此时间放弃" } }" }
		public s2c_drop_team_dpitm()
        {
            this.msg_type_ = 50129;
        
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
			// If fewer than 5 bits remain, itmary is not assigned and keeps its previous value,
			// which is null on a fresh instance.
			if(buff.read_bits_available() >= 5)
			{
				this.itmary = new List<itmary>();
				// The 5-bit count caps one message at 31 entries.
				arr_cnt = buff.read_uint(5);
				for(i = 0;i < arr_cnt;i++)
				{
					itmary it = new itmary();
					it.id = buff.read_uint(20);
					it.itm = new itm();
					it.itm.id = buff.read_uint(16);
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						it.itm.cnt = buff.read_uint(10);
					}
 			
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						it.itm.flvl = buff.read_uint(5);
					}
 			
					it.fintm = buff.read_uint(32);
					this.itmary.Add(it);
				}
			}
			
            return this;
        }
    }
}
