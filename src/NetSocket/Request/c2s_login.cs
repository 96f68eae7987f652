/*
 * The first request on a game-server connection. It writes the 32-bit `uid` and then the `token`
 * string after `base.writebyte()`, and `readbyte` reads `uid` and `token` back in that order.
 */
namespace NetSocket.Request
{
    /// <summary>
    /// 连上游戏服务器后的第一条请求：带上登录服务器(enter 请求)给的 uid 与 token。服务器以 s2c_ret_login 回应。
    /// </summary>
    public class c2s_login : Protocol_base
    {
        public const ushort t_msg_type = 10001;
        public uint uid;
        public string token;

        public c2s_login()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(uid, 32);
            // A null `token` is written as an empty string, so `writebyte` never passes null to
            // `write_str`.
            buff.write_str(token ?? string.Empty);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            uid = buff.read_uint(32);
            token = buff.read_str();
            return this;
        }
    }
}
