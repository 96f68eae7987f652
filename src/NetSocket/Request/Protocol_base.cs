using System;
using System.Net.Sockets;
using LitJson;
using System.Security.Cryptography;
using Ionic.Zlib;
using Cross;
namespace NetSocket.Request{
	/*!
	 * \brief 服务器协议的数据结构类型
	 *
	 */
    public class Protocol_base : Iclient_requst
    {	/*!
		 * 协议的消息类型，用于匹配不同的协议类型
		 */
        public uint msg_type_;
        /*!
		 * 客户端的链接号
		 */
        public ushort session_id_;
        /*!
		 * 消息流
		 */
        public MsgStream ms;

        public object data;
        public Protocol_base()
        {            

        }
		/*!
		 * \brief 协议打包接口
		 *
		 */
        public virtual byte[] writebyte()
        {
            // The base version resets ms and returns null; subclasses produce the bytes.
            ms = new MsgStream();
            return null;
        }
		/*!
		 * \brief 协议解包接口
		 *
		 */
        public virtual Iclient_requst readbyte(object buff)
        {
            ms = new MsgStream();
            return this;
        }
		/*!
		 * \brief 协议解包的Variant接口
		 *
		 */
        public virtual Iclient_requst readbyte(Variant buff)
        {
            ms = new MsgStream();
            return this;
        }
		/*!
		 * \brief 协议解包的BitsArray接口
		 *
		 */
        public virtual Iclient_requst readbyte(BitsArray buff)
        {
            ms = new MsgStream();
            return this;
        }

        /*!
		 * \brief 获取协议类型的接口
		 *
		 * \返回 消息类型。
		 */
        public uint getType()
        {
            return msg_type_;
        }
		/*!
		 * \brief 制作协议类型包头
		 *
		 * 包括迁入长度和是否需要压缩的标志位，协议包结构为： 1(1) + comp(1) + 高5位(5) + 低8(8)
		 *\param leng 迁入包的长度
		 *\param comp 迁入是否需要压缩的标识
		 * \返回不同参数压缩的协议类型包头
		 */
        public static uint make_type_pkg_header(uint leng, uint comp)
        {
            // Bit 7 marks this header. For example, leng 0x12 and comp 1 give 0x20|0x1200|0x80 =
            // 0x12A0; length bits above 28 are dropped.
            return ((comp & 0x01) << 5) | ((leng >> 24) & 0x001F) | ((leng & 0x00FFFFFF) << 8) | (0x80);
        }
		/*!
		 * \brief 制作rpc协议包头
		 *
		 * 包括迁入长度和是否需要压缩的标志位，协议包结构为： 01(2) + comp(1) + 高5位(5) + 低8(8)
		 *\param leng 迁入包的长度
		 *\param comp 迁入是否需要压缩的标识
		 * \返回不同参数压缩的协议RPC类型包头
		 */
        public static uint make_rpc_pkg_header(uint leng, uint comp)
        {
            // Bit 6 marks it and only 13 length bits fit. For example, leng 0x1234 and comp 0 give
            // 0x12|0x3400|0x40 = 0x3452.
            return ((comp & 0x01) << 5) | ((leng >> 8) & 0x001F) | ((leng & 0x000000FF) << 8) | (0x40);
        }
		/*!
		 * \brief 判断协议包是否压缩
		 *
		 * 包括迁入长度和是否需要压缩的标志位，协议包结构为： 00(2) + comp(1) + 高5位(5) + 低8(8)
		 *\param header 协议的头结构对象
		 * \返回判断协议包是否压缩的标识
		 */
        private bool _is_pkg_compressed(uint header)
        {
            // Reads bit 5, where both header builders store comp.
            return Convert.ToBoolean((header & 0x00000020) >> 5);
        }
		/*!
		 * \brief 生成私有包的头结构
		 *
		 * 私有包结构为：cmd(6)
		 *\param cmd
		 * \返回私有包的头结构
		 */
        public static uint _make_sgn_pkg_header(uint cmd)
        {
            // Keeps only the low 6 bits, so 0x45 becomes 0x05.
            return (cmd & 0x3F);
        }
    }
}
