/*
 * Decodes the server's answer to a purchase: a 16-bit result and, only when it equals 1, a run of
 * optional balances followed by a counted list of bought items, each an EquipInfo. Every optional
 * value sits behind a one-bit presence flag. readbyte tests that flag only while more than one bit
 * remains, so a value that was not sent keeps the field's current value. writebyte adds nothing to
 * the base class's output, so none of these fields go out.
 */
using System;
using System.Collections.Generic;


namespace NetSocket.Request
{
	[MessagePortal(s2c_buy_item_res.t_msg_type)]
	public class s2c_buy_item_res : Protocol_base
	{
		
		public const ushort t_msg_type = 50062;
		public Int32 res;
		public Int32 yb;
		public Int32 ybpt;
		public Int32 petpt;
		public Int32 shoppt;
		public Int32 lotexpt;
		public Int32 gld;
		public Int32 bndyb;
		public Int32 hexp;
		public Int32 clang;
		public Int32 gift_cid;
		public UInt32 mktp;
		public List<EquipInfo>	itms;

		public s2c_buy_item_res()
		{
			 msg_type_ = s2c_buy_item_res.t_msg_type;
			

		}

		public override byte[] writebyte()
		{
			
			base.writebyte();
			return ms.OutByte();
					
		}

		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);
			UInt32 cntitms = 0,nrgu0 =0, mnnrgu0 =0, arrnrgu0count =0;
			// If fewer than 16 bits follow the header, nothing is parsed, res keeps its default
			// and itms stays null.
			if(buff.read_bits_available()>=16)
			{res=buff.read_int(16);
				if(res==(Int32)1)
				{if(buff.read_bits_available()>1 && buff.read_bool()){yb=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){ybpt=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){petpt=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){shoppt=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){lotexpt=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){gld=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){bndyb=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){hexp=buff.read_int(32);}
				if(buff.read_bits_available()>1 && buff.read_bool()){clang=buff.read_int(32);}
				// gift_cid is 24 bits wide and mktp only 4, so mktp ranges from 0 to 15.
				if(buff.read_bits_available()>1 && buff.read_bool()){gift_cid=buff.read_int(24);}
				if(buff.read_bits_available()>1 && buff.read_bool()){mktp=buff.read_uint(4);}
				// The item count is 10 bits, so at most 1023 entries; with fewer than 10 bits
				// left, itms stays null rather than empty.
				if(buff.read_bits_available()>=10)
				{cntitms = buff.read_uint(10);itms = new List<EquipInfo>();
					for(nrgu0=0;nrgu0<cntitms;nrgu0++)
					{
					var strarrnrgu0 =new EquipInfo();
					strarrnrgu0.id=buff.read_uint(32);
					strarrnrgu0.tpid=buff.read_uint(16);
					strarrnrgu0.bnd=buff.read_bool();
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.cnt=buff.read_uint(10);}
					// The forge values are read together under one flag, and the stone list and
					// veriex_cnt are nested in this same block, so they are read only when this
					// flag is set.
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.flvl=buff.read_uint(5);strarrnrgu0.fpt=buff.read_uint(30);strarrnrgu0.fp=buff.read_uint(22);strarrnrgu0.exatt=(Int32)buff.read_uint(22);strarrnrgu0.flag=buff.read_uint(24);
					if(buff.read_bits_available()>=3)
					{strarrnrgu0.stn = new List<StoneInfo>();
						 // The stone count is 3 bits, so one item carries at most 7 stones.
						 arrnrgu0count = buff.read_uint(3);
						for(mnnrgu0=0;mnnrgu0<arrnrgu0count;mnnrgu0++)
							{
							var strarrnrgu0Inner =new StoneInfo();
							strarrnrgu0Inner.id=buff.read_uint(32);
							strarrnrgu0Inner.tpid=buff.read_uint(16);
							strarrnrgu0Inner.bnd=buff.read_bool();
							strarrnrgu0Inner.idx=buff.read_uint(3);
							strarrnrgu0Inner.is_active = buff.read_bool();
							strarrnrgu0.stn.Add(strarrnrgu0Inner);}}
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.veriex_cnt=buff.read_uint(3);}}
					// The optional blocks after the forge block are read in a fixed order:
					// addition_att, fh, dura, expire, then wh; each flag is consumed in sequence,
					// so this order must match the sender.
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.addition_att = new AdditionAttInfo();
						strarrnrgu0.addition_att.att_id=buff.read_uint(32);
						strarrnrgu0.addition_att.att_lvl=buff.read_uint(32);}
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.fh=buff.read_uint(5);}
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.dura=buff.read_uint(16);}
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.expire=buff.read_uint(32);}
					// A set flag creates an empty Wh, but bcnt, kcnt and brk are stored on the
					// item itself, not on wh.
					if(buff.read_bits_available()>1 && buff.read_bool()){strarrnrgu0.wh = new Wh();
						strarrnrgu0.bcnt=buff.read_uint(24);
						strarrnrgu0.kcnt=buff.read_uint(24);
						strarrnrgu0.brk=buff.read_bool();}

					itms.Add(strarrnrgu0);}}

				}

			}
			return this;
		}
	}
}
