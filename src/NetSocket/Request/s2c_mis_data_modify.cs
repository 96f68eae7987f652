/*
 * Decodes a task progress update into a fresh misacept: a 15-bit misid, then five optional groups,
 * each guarded by a presence flag. writebyte contributes nothing beyond the base output.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///任务修改协议
///</summary>
	[MessagePortal(50113)]
    public class s2c_mis_data_modify : Protocol_base
    {
		public const ushort t_msg_type  = 50113;
		public misacept data;
		public s2c_mis_data_modify()
        {
            this.msg_type_ = 50113;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			// A new misacept is created on every read, so values from an earlier message are not
			// carried over, and absent groups leave the misacept defaults.
			this.data = new misacept();
			this.data.misid = buff.read_uint(15);
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.data.monid = buff.read_uint(16);
				this.data.cnt = buff.read_uint(9);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.data.colmid = buff.read_uint(16);
				// Both the monid and colmid groups write cnt, so when both are present the colmid
				// count overwrites the monid one.
				this.data.cnt = buff.read_uint(9);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.data.kp = buff.read_uint(7);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.data.pzkp = buff.read_uint(7);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.data.pzckp = buff.read_uint(1);
			}
 			
            return this;
        }
    }
}
