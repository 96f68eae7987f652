/*
 * Decodes a server message that has no body of its own: readbyte lets the base read its part and
 * returns the instance, and writebyte adds nothing beyond base.writebyte.
 */
namespace NetSocket.Request
{
    [MessagePortal(50176)]
    public class s2c_cong_lvl_up : Protocol_base
    {
        public new const ushort t_msg_type = 50176;

        public s2c_cong_lvl_up()
    : base()
        {
            msg_type_ = 50176;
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
