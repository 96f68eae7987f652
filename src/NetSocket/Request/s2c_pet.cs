/*
 * Declares three server messages, 50178 to 50180, that carry no fields of their own: each readbyte
 * only lets the base read its part and returns the instance, and writebyte returns ms.OutByte()
 * after base.writebyte. The message number, kept identical in the attribute, t_msg_type and
 * msg_type_, is the only information each one conveys.
 */
namespace NetSocket.Request
{
    [MessagePortal(50178)]
    public class s2c_pet_ladder : Protocol_base
    {
        /// <summary>
        /// This value, the MessagePortal number and msg_type_ must stay equal.
        /// </summary>
        public new const ushort t_msg_type = 50178;
        public s2c_pet_ladder()
            : base()
        {
            msg_type_ = 50178;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            return this;
        }
    }
    [MessagePortal(50179)]
    public class s2c_add_pet_res : Protocol_base
    {
        public new const ushort t_msg_type = 50179;
        public s2c_add_pet_res()
            : base()
        {
            msg_type_ = 50179;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            return this;
        }
    }
    [MessagePortal(50180)]
    public class s2c_rmv_pet_res : Protocol_base
    {
        public new const ushort t_msg_type = 50180;
        public s2c_rmv_pet_res()
            : base()
        {
            msg_type_ = 50180;
        }
        public override byte[] writebyte()
        {
            base.writebyte();
            return ms.OutByte();
        }
        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            return this;
        }
    }
}
