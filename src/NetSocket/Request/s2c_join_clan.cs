/*
 * Decodes message 50213 into a clan id of 20 bits (0 to 1048575) and a name string, both always
 * present and read in that order.
 */
namespace NetSocket.Request
{
	using NetSocket;
		
	[MessagePortal((ushort)50213)]
	public class s2c_join_clan : Protocol_base
	{
	
		public const ushort t_msg_type = 50213;
		/// <summary>
		/// id
		/// </summary>
		public uint id;
		/// <summary>
		/// name
		/// </summary>
		public string name;
		public s2c_join_clan()
		{
			msg_type_ = 50213;
		}


		public override byte[] writebyte()
		{
			base.writebyte();
			
			
			
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			
			id = buff.read_uint(20);
			
			name = buff.read_str();
			
			
			return this;
		}
	
	}
}
