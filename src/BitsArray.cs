/*
 * Packs booleans, integers, fractions and zero-terminated UTF-8 strings into a byte array, lowest
 * bit of each byte first, and reads them back in the same order. Writers append at
 * byte_size/bit_pos and call enlarge before writing. Readers consume from read_byte_pos/bit_pos.
 * Both directions share the one bit_pos, so an instance is either filled by writes or loaded with
 * set_byte_ary and read, and set_byte_ary resets both cursors. Values must be read back with the
 * same widths and in the same order as they were written.
 */
using UnityEngine;
using System.Text;
using System;

public class BitsArray
{
    public byte[] byte_ary = new byte[0];
    private uint byte_size = 0;
    private uint read_byte_pos = 0;
    private uint bit_pos = 0;

    public BitsArray() { }
    /// <summary>
    /// Treats the whole array as already written, so byte_size equals its length and reading starts
    /// at bit 0 of byte 0.
    /// </summary>
    public void set_byte_ary(byte[] ary)
    {
        byte_ary = ary;
        byte_size = (uint)byte_ary.Length;
        read_byte_pos = 0;
        bit_pos = 0;
    }

    /// <summary>
    /// Grows only when fewer than add_size+1 bytes remain from byte_size on, which makes indices
    /// byte_size..byte_size+add_size valid. For example, an empty array with enlarge(1) becomes 2
    /// bytes.
    /// </summary>
    public void enlarge(uint add_size)
    {
        if (byte_ary.Length <= add_size + byte_size)
        {
            byte[] byte_ary_new = new byte[add_size + byte_size + 1];
            Buffer.BlockCopy(byte_ary, 0, byte_ary_new, 0, byte_ary.Length);
            byte_ary = byte_ary_new;
        }
    }

    /// <summary>
    /// A partly filled byte counts as a whole one: after 10 bits, byte_size is 1 and bit_pos is 2,
    /// so this returns 2.
    /// </summary>
    public uint get_byte_size()
    {
        if (bit_pos > 0)
        {
            return byte_size + 1;
        }
        return byte_size;
    }

    private bool _write_flag(bool b)
    {
        if (b)
        {
            byte_ary[byte_size] |= (byte)((byte)0x01 << (int)bit_pos);
        }
        else
        {
            byte_ary[byte_size] &= (byte)~((byte)0x01 << (int)bit_pos);
        }

        bit_pos++;
        if (bit_pos >= 8)
        {
            byte_size++;
            bit_pos &= 7;
        }
        return b;
    }

    /// <summary>
    /// Writes the low bits of i, least significant first, in chunks that fit the rest of the
    /// current byte, keeping the bits below bit_pos and zeroing those above the chunk. At bit_pos
    /// 5, six bits of 0b101101 go as 101 into bits 5-7, then as 101 into bits 0-2 of the next byte.
    /// Widths over 32 are capped.
    /// </summary>
    private void _write_u32(uint i, uint bits)
    {
        if (bits > 32)
        {
            bits = 32;
        }

        uint bit_size = bits;

        while (bit_size > 0)
        {
            int write_size = 8 - (int)bit_pos;
            write_size = (int)(write_size <= bit_size ? write_size : (int)bit_size);
            byte_ary[byte_size] = (byte)((byte_ary[byte_size] & ((0x01 << (int)bit_pos) - 1)) | (((i >> (int)(bits - bit_size)) & ((0x01 << write_size) - 1)) << (int)bit_pos));

            bit_pos += (uint)write_size;
            if (bit_pos >= 8)
            {
                byte_size++;
                bit_pos &= 7;
            }

            bit_size -= (uint)write_size;
        }
    }

    public void write_bool(bool b)
    {
        enlarge(1);
        _write_flag(b);
    }

    /// <summary>
    /// Sign-magnitude: one sign bit, then the absolute value in bits-1 bits, so -5 with 4 bits
    /// writes 1 and then 101. enlarge(4) leaves five bytes from byte_size, which holds the 33 bits
    /// of a sign plus a 32-bit write from any bit_pos.
    /// </summary>
    public void write_int(int i, uint bits)
    {
        if (bits == 0) return;
        enlarge(4);
        if (i < 0)
        {
            _write_flag(true);
            _write_u32(((uint)-(i)), (uint)(bits - 1));
        }
        else
        {
            _write_flag(false);
            _write_u32((uint)(i), (uint)(bits - 1));
        }
    }

    public void write_uint(uint i, uint bits)
    {
        enlarge(4);
        _write_u32(i, bits);
    }

    /// <summary>
    /// Maps -1..1 onto 0..2^bits-1 and truncates: with 8 bits, 0.0 becomes 127 and 1.0 becomes 255.
    /// </summary>
    public void write_decimal(double f, uint bits)
    {
        write_uint((uint)((f + 1.0) * 0.5 * ((1 << (int)bits) - 1)), bits);
    }

    public void write_udecimal(double f, uint bits)
    {
        write_uint((uint)(f * ((1 << (int)bits) - 1)), bits);
    }

    /// <summary>
    /// Strings start on a byte boundary: the rest of a partly written byte is skipped, then the
    /// UTF-8 bytes and a terminating zero are appended.
    /// </summary>
    public void write_str(string str)
    {
        var value = Encoding.UTF8.GetBytes(str);

        int len = value.Length + 1;
        if (bit_pos > 0)
        {
            byte_size++;
            bit_pos = 0;
        }
        enlarge((uint)len);

        for (int i = 0; i < len - 1; ++i)
        {
            byte_ary[i + byte_size] = value[i];
        }

        byte_size += (uint)len;
        byte_ary[byte_size - 1] = (byte)(0);
    }

    private bool _read_flag()
    {
        bool tmp = (0x00 == (byte_ary[read_byte_pos] & (0x01 << (int)bit_pos))) ? false : true;
        bit_pos++;
        if (bit_pos >= 8)
        {
            read_byte_pos++;
            bit_pos &= 7;
        }
        return tmp;
    }

    /// <summary>
    /// With a 3-byte buffer after reading 10 bits, read_byte_pos is 1 and bit_pos is 2, giving
    /// (3-1)*8-2 = 14.
    /// </summary>
    public uint read_bits_available()
    {
        return (byte_size - read_byte_pos) * 8 - bit_pos;
    }

    public bool read_bool()
    {
        return _read_flag();
    }

    public int read_int(uint bits)
    {
        if (bits == 0)
        {
            return 0;
        }
        if (_read_flag())
        {
            return -((int)_read_u32((uint)(bits - 1)));
        }
        else
        {
            return ((int)_read_u32((uint)(bits - 1)));
        }
    }

    public uint read_uint(uint bits)
    {
        return _read_u32(bits);
    }  

    /// <summary>
    /// Inverse of write_decimal: an 8-bit 127 reads as 127*2/255-1, about -0.004, so 0.0 does not
    /// come back exactly.
    /// </summary>
    public double read_decimal(uint bits)
    {
        return _read_u32(bits) * 2.0 / ((1 << (int)bits) - 1) - 1.0;
    }

    public double read_udecimal(uint bits)
    {
        return (double)(_read_u32(bits)) / ((1 << (int)bits) - 1);
    }


    /// <summary>
    /// Skips to the next byte boundary as write_str does, returns the bytes up to the first zero
    /// and moves past that zero. If no zero comes before the end of the array, it returns an empty
    /// string.
    /// </summary>
    public string read_str()
    {
        string result = string.Empty;
        if (bit_pos > 0)
        {
            read_byte_pos++;
            bit_pos = 0;
        }
        for (uint i = read_byte_pos; i < byte_ary.Length; ++i)
        {
            if (Convert.ToInt32(byte_ary.GetValue(i)) == 0)
            {
                byte[] tmp = new byte[i - read_byte_pos];
                Buffer.BlockCopy(byte_ary, (int)read_byte_pos, tmp, 0, (int)(i - read_byte_pos));
                read_byte_pos = (uint)(i + 1);
                result = Encoding.UTF8.GetString(tmp);
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Mirror of _write_u32: each chunk is shifted up by the count of bits already read, so the
    /// value is rebuilt lowest bits first.
    /// </summary>
    private uint _read_u32(uint bits)
    {
        if (bits > 32)
        {
            bits = 32;
        }

        uint ret = 0;

        int bit_size = (int)bits;

        while (bit_size > 0)
        {
            int compValue = 8 - (int)bit_pos;
            int read_size = compValue > bit_size ? bit_size : compValue;
            ret |= ((uint)((byte_ary[read_byte_pos] >> (int)bit_pos) & ((0x01 << read_size) - 1))) << (int)(bits - bit_size);

            bit_pos += (uint)read_size;
            if (bit_pos >= 8)
            {
                read_byte_pos++;
                bit_pos &= 7;
            }

            bit_size -= read_size;
        }
        return ret;
    }

    public int position { get { return (int)read_byte_pos; } }
    public int length { get { return (int)byte_size; } }
}
