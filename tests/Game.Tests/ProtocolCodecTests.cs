/*
 * Round-trip tests for the bit-packed message codec and the RC4-style stream cipher. The codec
 * test writes fields of several kinds and widths, copies the written bytes into a fresh reader,
 * and reads them back in the same order. The cipher test compares its output on zeros with known
 * keystream bytes, then checks that two instances set with the same key undo each other.
 */
using System;
using System.Text;
using NetSocket;
using Xunit;

namespace Game.Tests
{
    public class ProtocolCodecTests
    {
        [Fact]
        public void BitsArray_RoundTripsEachFieldKind()
        {
            // The widths are mixed on purpose. If fields are packed back to back, 1+7+11+17 bits
            // put the 32-bit value at bit 36, in the middle of a byte.
            var w = new BitsArray();
            w.write_bool(true);
            w.write_int(-5, 7);
            w.write_int(300, 11);
            w.write_uint(0x1FFFF, 17);
            w.write_uint(uint.MaxValue, 32);
            w.write_bool(false);
            w.write_decimal(-0.5, 16);
            w.write_udecimal(0.25, 12);
            w.write_str("名字 abc");
            w.write_uint(3, 2);

            // Only get_byte_size() bytes are copied, so the reader sees just the written part of
            // byte_ary and none of its spare capacity.
            var bytes = new byte[w.get_byte_size()];
            Buffer.BlockCopy(w.byte_ary, 0, bytes, 0, bytes.Length);
            var r = new BitsArray();
            r.set_byte_ary(bytes);

            // The reads repeat the writes' order and widths one for one, because nothing in the
            // byte stream marks where a field begins.
            Assert.True(r.read_bool());
            Assert.Equal(-5, r.read_int(7));
            Assert.Equal(300, r.read_int(11));
            Assert.Equal(0x1FFFFu, r.read_uint(17));
            Assert.Equal(uint.MaxValue, r.read_uint(32));
            Assert.False(r.read_bool());
            // Decimals are compared to 3 places, since a fixed-width fraction need not give back
            // the exact double.
            Assert.Equal(-0.5, r.read_decimal(16), 3);
            Assert.Equal(0.25, r.read_udecimal(12), 3);
            Assert.Equal("名字 abc", r.read_str());
            Assert.Equal(3u, r.read_uint(2));
        }

        [Fact]
        public void ARCFour_SameKeyDecryptsAndMatchesPublishedRc4AfterDroppedBytes()
        {
            // RFC 6229, key 0x0102030405: keystream b2 39 63 05 f0 | 3d c0 27 cc c3 52 4a 0a 11 18 a8;
            // SetParameter drops the first 5 keystream bytes.
            byte[] key = { 1, 2, 3, 4, 5 };
            var enc = new _ARCFourSecurity();
            enc.SetParameter(new MsgStream(), key);
            byte[] zeros = new byte[11];
            // Update works in place through ref. Encrypting zeros leaves the raw keystream, which
            // is compared as lowercase hex with the dashes removed.
            enc.Update(ref zeros, 0);
            Assert.Equal("3dc027ccc3524a0a1118a8", BitConverter.ToString(zeros).Replace("-", "").ToLower());

            var a = new _ARCFourSecurity();
            var b = new _ARCFourSecurity();
            a.SetParameter(new MsgStream(), Encoding.ASCII.GetBytes("session-key"));
            b.SetParameter(new MsgStream(), Encoding.ASCII.GetBytes("session-key"));
            byte[] text = Encoding.UTF8.GetBytes("c2s_select_char 1001");
            byte[] data = (byte[])text.Clone();
            // Each instance keeps its own cipher state. b starts fresh with the same key, so it
            // produces the same keystream, and applying it to a's output restores the text.
            a.Update(ref data, 0);
            Assert.NotEqual(text, data);
            b.Update(ref data, 0);
            Assert.Equal(text, data);
        }
    }
}
