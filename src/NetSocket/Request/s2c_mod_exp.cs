/*
 * Decodes an experience change: a 32-bit mod_exp read with no length check, then, if a flag bit is
 * set, a boolean stored in is_mon as a Cross.Variant. When the flag is clear, is_mon keeps its
 * default.
 */
using System;


namespace NetSocket.Request
{
	[MessagePortal(s2c_mod_exp.t_msg_type)]
	public class s2c_mod_exp : Protocol_base
	{
		
		public const ushort t_msg_type = 50061;
		public Int32 mod_exp;
		public Cross.Variant is_mon;

		public s2c_mod_exp()
		{
			 msg_type_ = s2c_mod_exp.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			mod_exp=buff.read_int(32);
			if(buff.read_bits_available()>1 && buff.read_bool()){
					is_mon = new Cross.Variant();
		is_mon = buff.read_bool();
				}
			return this;
		}
	}
}
