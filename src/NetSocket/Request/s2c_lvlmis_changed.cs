/*
 * Decodes a single task-data change in exactly 16 bits after the base header: a 12-bit lmisid (0
 * to 4095), a 1-bit prize and a 3-bit tp (0 to 7).
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///玩家单个章节任务数据改变
///</summary>
	[MessagePortal(50116)]
    public class s2c_lvlmis_changed : Protocol_base
    {
		public const ushort t_msg_type  = 50116;
		public uint lmisid;
		public uint prize;
		public uint tp;
		public s2c_lvlmis_changed()
        {
            this.msg_type_ = 50116;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.lmisid = buff.read_uint(12);
			this.prize = buff.read_uint(1);
			this.tp = buff.read_uint(3);
			
            return this;
        }
    }
}
