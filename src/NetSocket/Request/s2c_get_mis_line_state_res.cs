/*
 * Decodes the state of task lines as an 8-bit count followed by that many entries, each an 8-bit
 * lineid and a 15-bit curmis.
 */
using System;
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
	[MessagePortal(50114)]
    public class s2c_get_mis_line_state_res : Protocol_base
    {
		public const ushort t_msg_type  = 50114;
		public List<misline> misline;//{c# type:"List<misline>" desc:"任务线 objs:{ lineid:{c# type:UInt32 desc:"任务线" }curmis:{c# type:UInt32 desc:"当前任务" } }" }
		public s2c_get_mis_line_state_res()
        {
            this.msg_type_ = 50114;
        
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
			// The list is built only when more than 8 bits remain; otherwise misline keeps its
			// previous value. A count of 3 takes 8 + 3 * 23 = 77 bits.
			if(buff.read_bits_available() > 8)
			{
				arr_cnt = buff.read_uint(8);
				misline = new List<misline>();
				for(i = 0;i < arr_cnt;i++)
				{
					misline it = default(misline);
					it.lineid = buff.read_uint(8);
					it.curmis = buff.read_uint(15);
					misline.Add(it);
				}
			}
			
            return this;
        }
    }
}
