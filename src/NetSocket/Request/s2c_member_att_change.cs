/*
 * Decodes a partial update of one member's attributes. Every field, including the position list,
 * follows a one-bit presence flag, and any field whose flag is 0 keeps the value the instance
 * already held. Flags and values alternate in this fixed order.
 */
using MessageDispatch;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
///<summary>
///成员属性改变
///</summary>
	[MessagePortal(50138)]
    public class s2c_member_att_change : Protocol_base
    {
		public const ushort t_msg_type  = 50138;
		public uint cid;
		public uint hp;public uint dp;public uint maxhp;public uint maxdp;public uint level;public List<team_mempos> mempos;public uint length;
		public s2c_member_att_change()
        {
            this.msg_type_ = 50138;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			// Example: a message that updates only hp carries a 0 flag, then a 1 flag with 32 bits
			// of hp, then 0 flags for every remaining field.
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.cid = buff.read_uint(24);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.hp = buff.read_uint(32);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.dp = buff.read_uint(32);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.maxhp = buff.read_uint(32);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.maxdp = buff.read_uint(32);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.level = buff.read_uint(10);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool() && buff.read_bits_available() >= 3)
			{
				this.mempos = new List<team_mempos>();
				// The 3-bit count limits the list to 7 positions of 54 bits each: a 24-bit cid and
				// a 15-bit x and y.
				this.length = buff.read_uint(3);
				for(uint i1 = 0;i1 < length; i1++)
				{
					team_mempos it = new team_mempos();
					it.cid = buff.read_uint(24);
					it.x = buff.read_uint(15);
					it.y = buff.read_uint(15);
					this.mempos.Add(it);
				}
			}
 			
            return this;
        }
    }
}
