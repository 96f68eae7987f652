/*
 * Decodes message 50215, a donation result: optional gld, yb and clan_pt, an optional list of item
 * types and counts, then a day record and the two clan increases, which are always present. Each
 * field sits at a fixed position and width, so the optional list must be read whole for the
 * trailing fields to line up.
 */
namespace NetSocket.Request
{
	using System.Collections.Generic;
	using NetSocket;
		
	[MessagePortal((ushort)50215)]
	public class s2c_clan_donate_res : Protocol_base
	{
	
		public const ushort t_msg_type = 50215;
		/// <summary>
		/// gold
		/// </summary>
		public uint gld;
		/// <summary>
		/// yb
		/// </summary>
		public uint yb;
		/// <summary>
		/// clan_pt
		/// </summary>
		public uint clan_pt;
		/// <summary>
		/// itms_donate
		/// </summary>
		public List<itms_donateC> itms_donate;
		/// <summary>
		/// day_record
		/// </summary>
		public day_recordC day_record;
		/// <summary>
		/// 增加的帮会经验
		/// </summary>
		public uint clang_add;
		/// <summary>
		/// 增加的帮会繁荣度
		/// </summary>
		public uint clana_add;
		public s2c_clan_donate_res()
		{
			msg_type_ = 50215;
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
			this.gld = buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			yb = buff.read_uint(32);
			
			}
			
			if((buff.read_bits_available() > 1) && (buff.read_bool()))
			{
			clan_pt = buff.read_uint(32);
			
			}
			
			// The list needs its presence bit and at least 3 bits for its count; with a count of 0
			// it is created empty, and without the bit itms_donate stays null.
			if((buff.read_bits_available() > 1) && (buff.read_bool()) && (buff.read_bits_available() >= 3))
			{
			// A 3-bit count caps the list at 7 entries of 28 bits each: 16 for tpid and 12 for
			// cnt, so cnt is at most 4095.
			var _itms_donate_count = buff.read_uint(3);
			itms_donate = new List<itms_donateC>();
			for(uint _itms_donate_index = 0; _itms_donate_index < _itms_donate_count; _itms_donate_index++)
			{
			itms_donateC temp_itms_donate = new itms_donateC();
			
			temp_itms_donate.tpid = buff.read_uint(16);
			
			temp_itms_donate.cnt = buff.read_uint(12);
			
			itms_donate.Add(temp_itms_donate);
			
			}
			
			}
			
			day_record = new day_recordC();
			day_record.mon = buff.read_uint(4);
			
			day_record.d = buff.read_uint(5);
			
			day_record.yb = buff.read_uint(32);
			
			day_record.gold = buff.read_uint(32);
			
			clang_add = buff.read_uint(32);
			
			clana_add = buff.read_uint(32);
			
			
			return this;
		}
	
	}
}
