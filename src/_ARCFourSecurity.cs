/*
 * Implements the RC4 stream cipher. SetParameter builds the permutation from key bytes and skips
 * five keystream bytes, then each Update call XORs a buffer in place with the continuing
 * keystream, so the output depends on all earlier calls.
 */
using System;
using NetSocket;

public class _ARCFourSecurity
{
	/// <summary>
	/// Keystream positions i and j, carried between Update calls.
	/// </summary>
	uint _index1 = 0;
    uint _index2 = 0;

    protected uint[] perm = new uint[256];
    
    public _ARCFourSecurity()
    {

    }
    
    public void SetParameter(MsgStream par, byte[] b)
    {
        if (par.bytesAvailable(b.Length) < 1)
        {
            DebugTrace.add(2, "ARCFourSecurity SetParameter err! ");

            return;
        }

        int index = 0;
        int index2 = 0;

        // Key scheduling: start from the identity permutation, then swap each entry with one
        // chosen by a running sum of entries and repeating key bytes.
        for (index = 0; index < 256; index++)
        {
            perm[index] = (uint)index;
        }

        System.Collections.Generic.List<uint> arr = new System.Collections.Generic.List<uint>();

        byte c;
        while (par.position < b.Length)
        {
            c = 0;
            par.Read(b, ref c);
            arr.Add((uint)c);
        }

        for (index = 0; index < 256; index++)
        {
            index2 += (int)(perm[index] + arr[index % b.Length]);

            index2 %= 256;

            uint tmp = perm[index];
            perm[index] = perm[index2];
            perm[index2] = tmp;
        }

        _index1 = _index2 = 0;

        // Running Update over five bytes and discarding them moves the keystream ahead by five;
        // only the length matters, because the state never depends on the data.
        byte[] loginRandData = new byte[5];
        byte[] pch = { (byte)0x10, (byte)0x00, (byte)0x00, (byte)0x00, (byte)0x00 };
        Buffer.BlockCopy(pch, 0, loginRandData, 0, pch.Length);

        Update(ref loginRandData, 0);
    }

    public void Update(ref byte[] data, uint seed)
    {
        string str = string.Empty;
        for (uint i = 0; i < data.Length; i++)
        {
            uint rand = data[i];

            _index1 = (_index1 + 1) % 256;

            uint left_perm = perm[_index1];
            _index2 = (_index2 = (_index2 + left_perm)) % 256;

            uint right_perm = perm[_index2];
            perm[_index2] = left_perm;
            perm[_index1] = right_perm;

            rand ^= perm[(left_perm + right_perm) % 256];
            data[i] = Convert.ToByte(rand);
        }
    }
}
