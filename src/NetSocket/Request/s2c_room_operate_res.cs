/*
 * Decodes a room operation reply whose layout depends on a leading 4-bit tp code. Codes 1 to 8
 * each read their own subset of room fields, and any other code reads nothing more. Fields the
 * chosen branch does not touch keep their previous values, and length is shared by both counted
 * lists.
 */
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
///<summary>
///房间操作
///</summary>
	[MessagePortal(50135)]
    public class s2c_room_operate_res : Protocol_base
    {
		public const ushort t_msg_type  = 50135;
		public uint tp;
		public uint room;
		public uint par;
		public List<team_rooms> rooms;
		public uint owner;
		public uint rid;
		public bool ready;
		public bool passwd;
		public uint bpt;
		public uint cnt;
		public List<uint> plys;public uint cid;public uint length;
		public s2c_room_operate_res()
        {
            this.msg_type_ = 50135;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			if(buff.read_bits_available() >= 4)
			{
				this.tp = buff.read_uint(4);
			
				if(this.tp == 1)
				{
					this.room = buff.read_uint(4);
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						this.par = buff.read_uint(24);
					}
 			
					// Each room entry is 84 bits: a 24-bit owner and rid, a 6-bit cnt, the ready
					// and passwd flags, a 24-bit bpt and a 4-bit room. Here cnt comes before the
					// flags, while code 2 reads it last.
					if(buff.read_bits_available() >= 8)
					{
						this.rooms = new List<team_rooms>();
						this.length = buff.read_uint(8);
						for(uint i1 = 0;i1 < length; i1++)
						{
							team_rooms it = new team_rooms();
							it.owner = buff.read_uint(24);
							it.rid = buff.read_uint(24);
							it.cnt = buff.read_uint(6);
							it.ready = buff.read_bool();
							it.passwd = buff.read_bool();
							it.bpt = buff.read_uint(24);
							it.room = buff.read_uint(4);
							this.rooms.Add(it);
						}
					}
 			
				}else if(this.tp == 2)
				{
					this.owner = buff.read_uint(24);
					this.rid = buff.read_uint(24);
					this.ready = buff.read_bool();
					this.passwd = buff.read_bool();
					this.bpt = buff.read_uint(24);
					this.room = buff.read_uint(4);
					// After this fixed 84-bit block, the 6-bit count allows up to 63 player ids of
					// 24 bits each.
					this.cnt = buff.read_uint(6);
					if(buff.read_bits_available() >= 6)
					{
						this.plys = new List<uint>();
						this.length = buff.read_uint(6);
						for(uint i2 = 0;i2 < length; i2++)
						{
							this.plys.Add(buff.read_uint(24));
						}
					}
 			
				}else if(this.tp == 3)
				{
					this.rid = buff.read_uint(24);
					this.room = buff.read_uint(4);
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						this.par = buff.read_uint(24);
					}
 			
				}else if(this.tp == 4)
				{
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						this.bpt = buff.read_uint(24);
					}
 			
					// passwd has a presence flag and then its own value bit, so sending it costs
					// two bits.
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						this.passwd = buff.read_bool();
					}
 			
				}else if(this.tp == 5)
				{
					this.cid = buff.read_uint(24);
					this.rid = buff.read_uint(24);
				}else if(this.tp == 6)
				{
					this.cid = buff.read_uint(24);
					// owner is optional here; without its flag it keeps the value from an earlier
					// read.
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						this.owner = buff.read_uint(24);
					}
 			
				}else if(this.tp == 7)
				{
					this.ready = buff.read_bool();
				}else if(this.tp == 8)
				{
					this.cid = buff.read_uint(24);
				}
			}
			
            return this;
        }
    }
}
