/*
 * Decodes an inventory listing whose layout depends on a 2-bit sold selector, read after a leading
 * prepo flag. Selector 0 fills three separately counted lists in info: ci entries with counts, nci
 * entries without counts, and eqp equipment with forge values, stones and several optional blocks.
 * Any other selector fills a single list, info.itm, along with maxi and optional paging bounds;
 * each of its entries may or may not carry a count or a forge block. Every list count is 10 bits,
 * so no list exceeds 1023 entries.
 */
using System;
using System.Collections.Generic;


namespace NetSocket.Request
{
	[MessagePortal(s2c_get_items_res.t_msg_type)]
	public class s2c_get_items_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50065;
		public bool	prepo;
		public UInt32 sold;
		public itemInfo info;

		public s2c_get_items_res()
		{
			 msg_type_ = s2c_get_items_res.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			UInt32 cntci = 0,cntnci = 0,cnteqp = 0,nbkc0 =0, mjym2 =0, arrdycount =0, iaarrdycount = 0, taynaarrdycount = 0;
			// prepo is read unconditionally, before any length check.
			prepo=buff.read_bool();
			// If fewer than 2 bits remain after prepo, sold is not read and info stays null.
			if(buff.read_bits_available()>=2)
			{sold=buff.read_uint(2);
				// Only the value 0 selects the three-list layout; the values 1, 2 and 3 all take
				// the else branch.
				if(sold==(UInt32)0)
				{info = new itemInfo();
					if(buff.read_bits_available()>1 && buff.read_bool()){info.maxi=buff.read_uint(10);}
					// Each list is read only if 10 bits remain for its count; if the first check
					// fails, nothing is consumed, so the later checks fail too and all three lists
					// stay null.
					if(buff.read_bits_available()>=10)
					{cntci = buff.read_uint(10);info.ci = new List<BaseItemInfo>();
						for(nbkc0=0;nbkc0<cntci;nbkc0++)
						{
						var strarrODmM2 =new BaseItemInfo();
						strarrODmM2.id=buff.read_uint(32);
						strarrODmM2.tpid=buff.read_uint(16);
						strarrODmM2.cnt=buff.read_uint(10);
						strarrODmM2.bnd=buff.read_bool();
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrODmM2.expire=buff.read_uint(32);}

						info.ci.Add(strarrODmM2);}}
					if(buff.read_bits_available()>=10)
					{cntnci = buff.read_uint(10);info.nci = new List<BaseItemInfo>();
						for(mjym2=0;mjym2<cntnci;mjym2++)
						{
						var strarrdy8FT =new BaseItemInfo();
						strarrdy8FT.id=buff.read_uint(32);
						strarrdy8FT.tpid=buff.read_uint(16);
						strarrdy8FT.bnd=buff.read_bool();
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrdy8FT.expire=buff.read_uint(32);}

						info.nci.Add(strarrdy8FT);}}
					if(buff.read_bits_available()>=10)
					{cnteqp = buff.read_uint(10);info.eqp = new List<EquipInfo>();
						for(arrdycount=0;arrdycount<cnteqp;arrdycount++)
						{
						var strarrmjmj1 =new EquipInfo();
						strarrmjmj1.id=buff.read_uint(32);
						strarrmjmj1.tpid=buff.read_uint(16);
						// In this branch the forge values always appear, with no flag in front of
						// them.
						strarrmjmj1.flvl=buff.read_uint(5);
						strarrmjmj1.fpt=buff.read_uint(30);
						strarrmjmj1.fp=buff.read_uint(22);
						strarrmjmj1.exatt=(Int32)buff.read_uint(22);
						strarrmjmj1.flag=buff.read_uint(24);
						strarrmjmj1.bnd=buff.read_bool();
						// The stone count is 3 bits, so at most 7 stones per piece.
						if(buff.read_bits_available()>=3)
						{
							strarrmjmj1.stn = new List<StoneInfo>();
				 iaarrdycount = buff.read_uint(3);
							for(taynaarrdycount=0;taynaarrdycount<iaarrdycount;taynaarrdycount++)
							{
							var strarrmjmj1Inner =new StoneInfo();
							strarrmjmj1Inner.id=buff.read_uint(32);
							strarrmjmj1Inner.tpid=buff.read_uint(16);
							strarrmjmj1Inner.bnd=buff.read_bool();
							strarrmjmj1Inner.idx=buff.read_uint(3);
							strarrmjmj1Inner.is_active = buff.read_bool();
							strarrmjmj1.stn.Add(strarrmjmj1Inner);}}
						// The optional blocks here come in the order dura, expire, veriex_cnt, wh,
						// addition_att, fh, t_lvl, avatar; each flag is read in sequence, so this
						// order has to match the sender.
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.dura=buff.read_uint(16);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.expire=buff.read_uint(32);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.veriex_cnt=buff.read_uint(3);}
						// As elsewhere, wh is created empty while bcnt, kcnt and brk are stored on
						// the entry itself.
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.wh = new Wh();
							strarrmjmj1.bcnt=buff.read_uint(24);
							strarrmjmj1.kcnt=buff.read_uint(24);
							strarrmjmj1.brk=buff.read_bool();}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.addition_att = new AdditionAttInfo();
							strarrmjmj1.addition_att.att_id=buff.read_uint(32);
							strarrmjmj1.addition_att.att_lvl=buff.read_uint(32);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.fh=buff.read_uint(5);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.t_lvl=buff.read_uint(5);}
						// The avatar block holds two 32-bit values that are read together under
						// one flag.
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrmjmj1.avatar_id=buff.read_uint(32);strarrmjmj1.avatar_expire=buff.read_uint(32);}

						info.eqp.Add(strarrmjmj1);}}

				}
				else
				{info = new itemInfo();
					// In this layout maxi is read with no flag, whereas the selector-0 layout puts
					// it behind a flag.
					info.maxi=buff.read_uint(10);
					// total_cnt and begin_idx come as a pair under one flag, each 10 bits wide (0
					// to 1023).
					if(buff.read_bits_available()>1 && buff.read_bool()){info.total_cnt=buff.read_uint(10);
					info.begin_idx=buff.read_uint(10);}
					if(buff.read_bits_available()>=10)
					{info.itm = new List<ItemInfo>();
						cnteqp = buff.read_uint(10);
						for(arrdycount=0;arrdycount<cnteqp;arrdycount++)
						{
						var strarrwWnG0 =new ItemInfo();
						strarrwWnG0.id=buff.read_uint(32);
						strarrwWnG0.tpid=buff.read_uint(16);
						strarrwWnG0.bnd=buff.read_bool();
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.cnt=buff.read_uint(10);}
						// When this flag is set, the entry carries forge values followed by stones
						// and veriex_cnt inside the same block; otherwise it holds only id, tpid,
						// bnd and the optional cnt.
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.flvl=buff.read_uint(5);strarrwWnG0.fpt=buff.read_uint(30);strarrwWnG0.fp=buff.read_uint(22);strarrwWnG0.exatt=(Int32)buff.read_uint(22);strarrwWnG0.flag=buff.read_uint(24);
						if(buff.read_bits_available()>=3)
						{strarrwWnG0.stn = new List<StoneInfo>();
							 iaarrdycount = buff.read_uint(3);
							for(taynaarrdycount=0;taynaarrdycount<iaarrdycount;taynaarrdycount++)
							{
							var strarrwWnG0Inner =new StoneInfo();
							strarrwWnG0Inner.id=buff.read_uint(32);
							strarrwWnG0Inner.tpid=buff.read_uint(16);
							strarrwWnG0Inner.bnd=buff.read_bool();
							strarrwWnG0Inner.idx=buff.read_uint(3);
							strarrwWnG0Inner.is_active = buff.read_bool();
							strarrwWnG0.stn.Add(strarrwWnG0Inner);}}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.veriex_cnt=buff.read_uint(3);}}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.addition_att = new AdditionAttInfo();
							strarrwWnG0.addition_att.att_id=buff.read_uint(32);
							strarrwWnG0.addition_att.att_lvl=buff.read_uint(32);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.fh=buff.read_uint(5);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.dura=buff.read_uint(16);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.expire=buff.read_uint(32);}
						if(buff.read_bits_available()>1 && buff.read_bool()){strarrwWnG0.wh = new Wh();
							strarrwWnG0.bcnt=buff.read_uint(24);
							strarrwWnG0.kcnt=buff.read_uint(24);
							strarrwWnG0.brk=buff.read_bool();}

						info.itm.Add(strarrwWnG0);}}

				}

			}
			return this;
		}
	}
}
