/*
 * Decodes a refused join request: a 24-bit cid followed by a name string, both mandatory and read
 * in this order; writebyte emits only what the base class wrote.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///拒绝申请加入
///</summary>
	[MessagePortal(50123)]
    public class s2c_refuse_join_team_req : Protocol_base
    {
		public const ushort t_msg_type  = 50123;
		public uint cid;
		public string name;
		public s2c_refuse_join_team_req()
        {
            this.msg_type_ = 50123;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			this.cid = buff.read_uint(24);
			this.name = buff.read_str();
			
            return this;
        }
    }
}
