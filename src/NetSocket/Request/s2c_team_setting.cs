/*
 * Decodes a partial update of team settings: dir_join, memb_inv, ltpid and ldiff each follow their
 * own presence flag, and a field whose flag is 0 keeps its earlier value.
 */
using MessageDispatch;
using Cross;

namespace NetSocket.Request
{
///<summary>
///队伍设置
///</summary>
	[MessagePortal(50119)]
    public class s2c_team_setting : Protocol_base
    {
		public const ushort t_msg_type  = 50119;
		public Variant dir_join;
		public Variant memb_inv;
		public uint ltpid;
		public uint ldiff;
		public s2c_team_setting()
        {
            this.msg_type_ = 50119;
        
        }
    
        
        public override byte[] writebyte()
        {
 			base.writebyte();
			return ms.OutByte();      
        }
        
        public override Iclient_requst readbyte(BitsArray buff)
        {
 			base.readbyte(buff);
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				// The two boolean settings are stored through an explicit cast to Variant rather
				// than as bool; ltpid takes 12 bits and ldiff 8.
				this.dir_join = (Variant)buff.read_bool();
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.memb_inv = (Variant)buff.read_bool();
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.ltpid = buff.read_uint(12);
			}
 			
			if(buff.read_bits_available() > 1 && buff.read_bool())
			{
				this.ldiff = buff.read_uint(8);
			}
 			
            return this;
        }
    }
}
