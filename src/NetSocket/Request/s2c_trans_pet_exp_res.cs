/*
 * Binds message type 50184 to this class; its reader and writer defer entirely to the base, so no
 * fields of its own are decoded.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50184)]
	public class s2c_trans_pet_exp_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50184;
		public s2c_trans_pet_exp_res()
		{
			msg_type_ = 50184;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			
			
			return this;
		}
	
	}
}
