/*
 * Decodes a multi-purpose team reply whose layout depends on a leading 4-bit tp code. Each code
 * reads a different subset of the fields and leaves the rest untouched, and writebyte adds nothing
 * beyond the base output.
 */
using System;
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///创建队伍
///</summary>
	[MessagePortal(50120)]
    public class s2c_create_team_res : Protocol_base
    {
		public const ushort t_msg_type  = 50120;
		public uint teamid;//{c# type:"UInt32" desc:"成功返回的队伍id" }
		public uint tp;//{c# type:"UInt32" desc:"1成功 2队伍已存在 3权限不够 4邀请加入队伍 5取消邀请 6拒绝邀请 7申请加入 8取消申请 10发起传送 11传送至队长 12队长不在线 13不可加入队伍" }
		public bool res;
		public uint cid;
		public uint sid;
		public uint map_id;
		public uint x;
		public uint y;
		public s2c_create_team_res()
        {
            this.msg_type_ = 50120;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			// With fewer than 4 bits left after the header, nothing is read and tp keeps its
			// earlier value, 0 on a fresh instance, which matches none of the branches.
			if(buff.read_bits_available() >= 4)
			{
				this.tp = buff.read_uint(4);
			
				// Codes 3, 6 and 12, and any code without a branch such as 2 or 9, carry no
				// further payload.
				if(this.tp == 1)
				{
					this.teamid = buff.read_uint(12);
				}else if(this.tp == 3)
				{
				}else if(this.tp == 4)
				{
					this.res = buff.read_bool();
					if(buff.read_bits_available() > 1 && buff.read_bool())
					{
						this.cid = buff.read_uint(24);
					}
 			
				}else if(this.tp == 5)
				{
					this.cid = buff.read_uint(24);
				}else if(this.tp == 6)
				{
				}else if(this.tp == 7)
				{
					this.cid = buff.read_uint(24);
				}else if(this.tp == 8)
				{
					this.cid = buff.read_uint(24);
				}else if(this.tp == 10)
				{
					// Map id is 12 bits (0 to 4095) and each coordinate is 15 bits (0 to 32767),
					// so this branch consumes exactly 42 bits.
					this.map_id = buff.read_uint(12);
					this.x = buff.read_uint(15);
					this.y = buff.read_uint(15);
				}else if(this.tp == 11)
				{
					this.sid = buff.read_uint(24);
				}else if(this.tp == 12)
				{
				}
			}
			
            return this;
        }
    }
}
