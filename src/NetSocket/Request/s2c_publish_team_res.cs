/*
 * Decodes a publish result as one 16-bit value read with read_int after the base header; writebyte
 * adds nothing of its own.
 */
using System;
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///公开队伍
///</summary>
	[MessagePortal(50128)]
    public class s2c_publish_team_res : Protocol_base
    {
		public const ushort t_msg_type  = 50128;
		/// <summary>
		/// readbyte always overwrites this initial value, so it survives only on an instance that
		/// was never read.
		/// </summary>
		public int res = -9999999;//{c# type:"Int32" desc:"1公开成功 2公开失败" }
		public s2c_publish_team_res()
        {
            this.msg_type_ = 50128;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.res = buff.read_int(16);
			
            return this;
        }
    }
}
