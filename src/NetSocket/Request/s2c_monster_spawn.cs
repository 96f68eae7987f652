/*
 * Encodes a monster respawn as nine fixed fields totalling 272 bits: eight 32-bit values plus a
 * 16-bit speed, with no optional parts. readbyte restores them in write order.
 */
using System;
using System.Collections.Generic;
using Cross;

namespace NetSocket.Request
{
    /// <summary>
    /// 怪物复活
    /// 线格式（字段依次写入 BitsArray；[ ] 内为可选：先写 1 位存在标志）：
    /// iid uint(32) mid uint(32) respawntm uint(32) hp int(32) max_hp int(32) ltpid uint(32) speed uint(16) x uint(32) y uint(32)
    /// </summary>
    [MessagePortal(s2c_monster_spawn.t_msg_type)]
    public class s2c_monster_spawn : Protocol_base
    {
        public const ushort t_msg_type = 50085;
        public uint iid;
        public uint mid;
        public uint respawntm;
        public int hp;
        public int max_hp;
        public uint ltpid;
        public uint speed;
        public uint x;
        public uint y;

        public s2c_monster_spawn()
        {
            msg_type_ = t_msg_type;
        }

        public override byte[] writebyte()
        {
            base.writebyte();
            BitsArray buff = new BitsArray();
            buff.write_uint(this.iid, 32);
            buff.write_uint(this.mid, 32);
            buff.write_uint(this.respawntm, 32);
            // hp and max_hp are the only signed fields. They use the write_int and read_int pair,
            // so they keep negative values, unlike the uint fields around them.
            buff.write_int(this.hp, 32);
            buff.write_int(this.max_hp, 32);
            buff.write_uint(this.ltpid, 32);
            // speed alone is 16 bits, so it must stay within 0..65535. It sits between ltpid and
            // x, so changing its width shifts x and y.
            buff.write_uint(this.speed, 16);
            buff.write_uint(this.x, 32);
            buff.write_uint(this.y, 32);
            ms.Write(buff);
            return ms.OutByte();
        }

        public override Iclient_requst readbyte(BitsArray buff)
        {
            base.readbyte(buff);
            this.iid = buff.read_uint(32);
            this.mid = buff.read_uint(32);
            this.respawntm = buff.read_uint(32);
            this.hp = buff.read_int(32);
            this.max_hp = buff.read_int(32);
            this.ltpid = buff.read_uint(32);
            this.speed = buff.read_uint(16);
            this.x = buff.read_uint(32);
            this.y = buff.read_uint(32);
            return this;
        }
    }
}
