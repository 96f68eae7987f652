/*
 * Decodes message 50190: a signed 16-bit res, then a 16-bit petid only when res is 1; for any
 * other res, petid stays 0 and nothing more is read.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50190)]
	public class s2c_confirm_pet_raratt : Protocol_base
	{
	
		public const ushort t_msg_type = 50190;
		/// <summary>
		/// iid
		/// </summary>
		public uint petid;
		/// <summary>
		/// res
		/// </summary>
		public int res = -9999999;
		public s2c_confirm_pet_raratt()
		{
			msg_type_ = 50190;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			
			res = buff.read_int(16);
			if(res == 1)
			{
			petid = buff.read_uint(16);
			}
			
			return this;
		}
	
	}
}
