using System;
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
	/// <summary>
	/// Carries chapter task progress, the task line list and the prize claim list.
	/// </summary>
	[MessagePortal(50117)]
    public class s2c_get_lvlmis_res : Protocol_base
    {
		public const ushort t_msg_type  = 50117;
		public uint chapter;//{c# type:"UInt32" desc:"玩家章节" }
		public uint idx;//{c# type:"UInt32" desc:"下标" }
		public bool is_enter;//{c# type:"Boolean" desc:"是否进入了副本" }
		public uint reset_cnt;//{c# type:"UInt32" desc:"重置次数" }
		public uint can_buy_reset_cnt;//{c# type:"UInt32" desc:"重置次数" }
		public uint maxidx;//{c# type:"UInt32" desc:"历史最大的进度" }
		public List<mislineC> misline;//{c# type:"List<mislineC>" desc:"单条任务链数据  objs:{ lineid:{c# type:"UInt32" desc:"线路id" } lmisid:{c# type:"UInt32" desc:"线路进行到的任务的id" }}" }
		public List<prizesC> prizes;//{c# type:"List<prizesC>" desc:"奖励列表 objs:{ lmisid:{c# type:"UInt32" desc:"领取奖励的主线任务id" }prize:{c# type:"UInt32" desc:"领取状态 0未领取 1已领取" }}" }
		public class mislineC
		{
			public uint lineid;//线路id
			public uint lmisid;//线路进行到的任务的id
		}
		public class prizesC
		{
			public uint lmisid;//领取奖励的主线任务id
			public uint prize;//领取状态 0未领取 1已领取
		}
		public s2c_get_lvlmis_res()
        {
            this.msg_type_ = 50117;
        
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
			// These six fields are mandatory and read in order as 6, 6, 1, 6, 6 and 6 bits, so
			// each count caps at 63.
			this.chapter = buff.read_uint(6);
			this.idx = buff.read_uint(6);
			this.is_enter = buff.read_bool();
			this.reset_cnt = buff.read_uint(6);
			this.can_buy_reset_cnt = buff.read_uint(6);
			this.maxidx = buff.read_uint(6);
			// Both lists are always created, even for a zero count, so neither is null after
			// parsing.
			this.misline = new List<mislineC>();
			arr_cnt = buff.read_uint(8);
			for(i = 0;i < arr_cnt;i++)
			{
				mislineC it = new mislineC();
				it.lineid = buff.read_uint(8);
				it.lmisid = buff.read_uint(12);
				this.misline.Add(it);
			}
			
			this.prizes = new List<prizesC>();
			// arr_cnt is reused. The prizes count is read only after every misline entry has been
			// consumed.
			arr_cnt = buff.read_uint(8);
			for(i = 0;i < arr_cnt;i++)
			{
				prizesC it = new prizesC();
				it.lmisid = buff.read_uint(12);
				it.prize = buff.read_uint(1);
				this.prizes.Add(it);
			}
			
            return this;
        }
    }
}
