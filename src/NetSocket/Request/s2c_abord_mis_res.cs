/*
 * Decodes a task-related server message: after the base header come a 16-bit task id, then tp and
 * rmis_id, each guarded by a one-bit presence flag. writebyte adds nothing beyond what the base
 * class writes.
 */
using System;
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///取消任务
///</summary>
	[MessagePortal(50115)]
    public class s2c_abord_mis_res : Protocol_base
    {
		public const ushort t_msg_type  = 50115;
		public uint misid;//{c# type:"UInt32" desc:"任务id" }
		/// <summary>
		/// Keeps -9999999 when its flag is absent, which tells a missing tp apart from any real
		/// 4-bit value, 0 to 15.
		/// </summary>
		public int tp = -9999999;//{c# type:"Int32" desc:"1 重置 2 更新 3 链接任务" }
		public int rmis_id;//{c# type:"Int32" desc:"rmis_id" }
		public s2c_abord_mis_res()
        {
            this.msg_type_ = 50115;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.misid = buff.read_uint(16);
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.tp = (int)buff.read_uint(4);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.rmis_id = (int)buff.read_uint(16);
			}
 			
            return this;
        }
    }
}
