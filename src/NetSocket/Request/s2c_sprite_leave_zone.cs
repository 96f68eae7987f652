/*
 * Decodes a list of sprites leaving view as bare instance ids: a 7-bit count (0 to 127) followed
 * by that many 12-bit ids (0 to 4095). With fewer than 7 bits left, iidary stays null rather than
 * empty.
 */
using System;
using System.Collections.Generic;


namespace NetSocket.Request
{
	[MessagePortal(s2c_sprite_leave_zone.t_msg_type)]
	public class s2c_sprite_leave_zone : Protocol_base
	{
		
		public const ushort t_msg_type = 50056;

		public List<UInt32>	iidary;

		public s2c_sprite_leave_zone()
		{
			 msg_type_ = s2c_sprite_leave_zone.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			UInt32 cntiidary = 0,n26=0;
			if(buff.read_bits_available()>=7)
			{cntiidary = buff.read_uint(7);iidary = new List<UInt32>();
				for(n26=0;n26<cntiidary;n26++)
				{
				var strarr26 =new UInt32();
				strarr26=buff.read_uint(12);iidary.Add(strarr26);}				

			}
			return this;
		}
	}
}
