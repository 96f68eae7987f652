/*
 * Decodes a multi-purpose reply whose content depends on a 4-bit tp code read after an optional
 * idx. Each branch fills its own subset of counters, prize ids, dropped items and equipment, and
 * leaves the other fields as they were. Lists are created only when their flag and count are on
 * the wire, so an absent list is never replaced.
 */
using System;
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
///<summary>
///秘境
///</summary>
	[MessagePortal(50118)]
    public class s2c_get_lvlsh_res : Protocol_base
    {
		public const ushort t_msg_type  = 50118;
		public int idx;//重新登陆的时候
		public uint tp;//{c# type:"UInt32" desc:"1单挑秘境结束数据 2mis秘境开始退出数据 3切换秘境结算成功的结算数据 4切换秘境开启结算失败的结算数据 5购买秘境快速结算次数" }
		public List<uint> prizes;//{c# type:"List<UInt32>" desc:"结算奖励数组" }
		public uint fast_cnt;//{c# type:"UInt32" desc:"可用的快速通关次数" }
		public uint buy_lvlsh_fast_cnt;//{c# type:"UInt32" desc:"已购买的秘境的快速通关次数" }
		public List<msg_itm> itm;//{c# type:"List<msg_itm>" desc:"掉落的物品 objs:{ id:{c# type:"UInt32" desc:"物品id" }cnt:{c# type:"UInt32" desc:"物品数量" } }" }
		public List<msg_eqp> eqp;//{c# type:"List<msg_eqp>" desc:"掉落的装备,设备同物品 objs:{ id:{c# type:"UInt32" desc:"装备id" }flvl:{c# type:"UInt32" desc:"装备鉴定等级" } }" }
		public bool can_get_awd;//{c# type:"Boolean" desc:"是否可以领取奖励" }
		public s2c_get_lvlsh_res()
        {
            this.msg_type_ = 50118;
        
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
			uint j = 0;
			// idx is read with read_int over 10 bits; code 2 reads it again below, so in that case
			// the later value wins.
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.idx = buff.read_int(10);
			}
 			
			if(buff.read_bits_available() >= 4)
			{
				this.tp = buff.read_uint(4);
			
				if(this.tp == 1)
				{
					// Prizes need the flag plus at least 10 more bits for the count; the count
					// allows up to 1023 ids of 20 bits each.
					if(buff.read_bits_available() >= 1 && buff.read_bool() && buff.read_bits_available() >= 10)
					{
						this.prizes = new List<uint>();
						arr_cnt = buff.read_uint(10);
						for(i = 0;i < arr_cnt;i++)
						{
							this.prizes.Add(buff.read_uint(20));
						}
					}
 			
					if(buff.read_bits_available() >= 1 && buff.read_bool())
					{
						this.fast_cnt = buff.read_uint(8);
					}
 			
					if(buff.read_bits_available() >= 1 && buff.read_bool())
					{
						this.buy_lvlsh_fast_cnt = buff.read_uint(8);
					}
 			
				}else if(this.tp == 2)
				{
					this.idx = buff.read_int(10);
				}else if(this.tp == 3)
				{
					this.fast_cnt = buff.read_uint(8);
					// Each item entry is a 16-bit id plus a 12-bit cnt; with at most 31 entries
					// the item block is at most 5 + 31 * 28 = 873 bits.
					if(buff.read_bits_available() > 1 && buff.read_bool() && buff.read_bits_available() >= 5)
					{
						arr_cnt = buff.read_uint(5);
						this.itm = new List<msg_itm>();
						for(i = 0;i < arr_cnt;i++)
						{
							msg_itm it = new msg_itm();
							it.id = buff.read_uint(16);
							it.cnt = buff.read_uint(12);
							this.itm.Add(it);
						}
					}
 			
					if(buff.read_bits_available() > 1 && buff.read_bool() && buff.read_bits_available() >= 5)
					{
						arr_cnt = buff.read_uint(5);
						this.eqp = new List<msg_eqp>();
						j = 0;
						while(j < arr_cnt)
						{
							msg_eqp it = new msg_eqp();
							it.id = buff.read_uint(16);
							it.flvl = buff.read_uint(5);
							this.eqp.Add(it);
							j++;
						}
					}
 			
					// can_get_awd is read unconditionally after both optional lists, so their
					// flags must be consumed first. Example: with 2 items and 1 equipment, code 3
					// consumes 8 + 1 + 5 + 56 + 1 + 5 + 21 + 1 = 98 bits after tp.
					this.can_get_awd = buff.read_bool();
				}else if(this.tp == 4)
				{
					this.can_get_awd = buff.read_bool();
				}else if(this.tp == 5)
				{
					this.buy_lvlsh_fast_cnt = buff.read_uint(8);
				}
			}
			
            return this;
        }
    }
}
