/*
 * Decodes message 50204 into two optional amounts, gld_add and then yb_add, each 32 bits wide
 * behind its own presence bit; an amount that is not sent stays 0.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50204)]
	public class s2c_fetch_auc_money_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50204;
		/// <summary>
		/// gld
		/// </summary>
		public int gld_add;
		/// <summary>
		/// yb
		/// </summary>
		public int yb_add;
		public s2c_fetch_auc_money_res()
		{
			msg_type_ = 50204;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			// The uint is cast to int, so in the default unchecked context a value above
			// 2147483647 becomes negative.
			gld_add = (int)buff.read_uint(32);
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			yb_add = (int)buff.read_uint(32);
			}
			
			
			return this;
		}
	
	}
}
