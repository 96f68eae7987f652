/*
 * Parses a server reply that carries one result code. readbyte reads the base header and then a
 * 16-bit res. writebyte emits only what the base class writes.
 */
using System;


namespace NetSocket.Request
{
	[MessagePortal(s2c_begin_change_map_res.t_msg_type)]
	public class s2c_begin_change_map_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50057;
		public Int32 res = -9999999;

		public s2c_begin_change_map_res()
		{
			 msg_type_ = s2c_begin_change_map_res.t_msg_type;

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
			return this;
		}
	}
}
