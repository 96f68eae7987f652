/*
 * Wraps an RC4 keystream for one connection: Init keeps a copy of the key, Reset restarts the
 * keystream from it, and Update transforms bytes in place, so both ends must feed the same bytes
 * in the same order.
 */
using System;
using NetSocket;

/// <summary>
/// 连接的收/发加密：type 为 SystemManager.Securitytype（0 不加密，Init 返回 false），
/// 密钥为 SystemManager.Securitykey 的字节；算法为 _ARCFourSecurity（RC4，丢弃前 5 个密钥流字节）。
/// 流式加密：每次连接重新从密钥开始（Reset），之后按收发顺序连续处理。
/// </summary>
public class Crypt
{
    private int _type;
    private byte[] _key;
    private _ARCFourSecurity _arc4;

    public int type { get { return _type; } }

    public bool Init(int type, MsgStream data, byte[] b)
    {
        // A zero type or an empty key leaves the object untouched, so Update stays a no-op.
        if (type == 0 || b == null || b.Length == 0)
        {
            return false;
        }
        _type = type;
        _key = (byte[])b.Clone();
        _arc4 = new _ARCFourSecurity();
        _arc4.SetParameter(data, b);
        return true;
    }

    /// <summary>回到密钥初始状态（新连接）</summary>
    public void Reset()
    {
        if (_key == null)
        {
            return;
        }
        _arc4 = new _ARCFourSecurity();
        _arc4.SetParameter(new MsgStream(), _key);
    }

    /// <summary>就地加/解密 data[offset, offset+count)</summary>
    public void Update(byte[] data, int offset, int count)
    {
        if (_arc4 == null || count <= 0)
        {
            return;
        }
        // The range is handled in its own array from index 0 and copied back, so bytes outside it
        // are not changed.
        byte[] part = new byte[count];
        Buffer.BlockCopy(data, offset, part, 0, count);
        _arc4.Update(ref part, 0);
        Buffer.BlockCopy(part, 0, data, offset, count);
    }
}
