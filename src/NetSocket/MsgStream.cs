using System;
using System.IO;

namespace NetSocket
{
    /// <summary>
    /// 协议打包用的字节流：写入的数据由 OutByte 取出，读取时 position 指向下一个字节
    /// </summary>
    public class MsgStream
    {
        private MemoryStream _stream = new MemoryStream();

        public int position;

        public MsgStream() { }

        public void Write(byte[] buff)
        {
            _stream.Write(buff, 0, buff.Length);
        }

        /// <summary>写入文本的 UTF-8 字节（不带长度与结束符），如加密密钥</summary>
        public void WriteBytesText(string text)
        {
            Write(System.Text.Encoding.UTF8.GetBytes(text ?? string.Empty));
        }

        /// <summary>写入 BitsArray 已写的字节（协议打包：writebyte 把各字段写入 BitsArray 后交给 ms）</summary>
        public void Write(BitsArray bits)
        {
            _stream.Write(bits.byte_ary, 0, (int)bits.get_byte_size());
        }

        public byte[] OutByte()
        {
            return _stream.ToArray();
        }

        /// <summary>buff 中从 position 起还剩多少字节（buffLength 为 buff 的长度）</summary>
        public int bytesAvailable(int buffLength)
        {
            return buffLength - position;
        }

        public void Read(byte[] buff, ref byte c)
        {
            c = buff[position];
            position++;
        }
    }
}
