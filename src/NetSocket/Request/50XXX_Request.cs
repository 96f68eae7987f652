/*
 * Decodes server-to-client messages for trading, quickbar configuration, mail, chat broadcasts and
 * lottery logs from a bit-packed buffer into public fields. Each class pairs a message number with
 * a readbyte override. The number appears in its attribute, in its constant and in its
 * constructor. readbyte first lets the base class consume its part, then pulls this message's
 * fields in a fixed order and bit width. Optional parts sit behind a presence bit, which is read
 * only while more than one bit remains. Lists carry a small fixed-width count before their
 * entries. writebyte adds no fields of its own after the base call.
 */
using System.Collections.Generic;
using NetSocket;
using UnityEngine;

namespace NetSocket.Request
{
	///  s2c_trade_add_itm   //添加物品
	[MessagePortalAttribute((ushort)50144)]
	public class s2c_trade_add_itm : Protocol_base
	{
		/// <summary>
		/// The value in MessagePortalAttribute, this constant and the value set in the constructor
		/// are the same number, so a change to one needs the other two.
		/// </summary>
		public const ushort t_msg_type = 50144;
		public uint cid;
		/// <summary>
		/// Stays null unless the item-list presence bit is set, so consumers must check for null
		/// rather than expect an empty list.
		/// </summary>
		public List<EquipInfo> add ;
		/// <summary>
		/// i, length, j and l hold readbyte's loop state on the instance, so after decoding they
		/// keep the last counter values; for example, i equals length.
		/// </summary>
		public uint i;
		public uint length;
		public uint j;
		public uint l;
		/// <summary>
		/// This default is kept when the gold presence bit is absent, so any other value means gold
		/// was sent.
		/// </summary>
		public int gold = -9999999;
		public s2c_trade_add_itm()
		{
			msg_type_ = 50144;
		}
		/// <summary>
		/// Only the base output is returned; none of this class's fields are written.
		/// </summary>
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		/// <summary>
		/// Fields must be read in exactly the sender's order and widths, because a wrong width on
		/// one field shifts every later field in the stream.
		/// </summary>
		public override Iclient_requst readbyte(BitsArray buff)
		{
			// The base call comes first, so whatever it reads is consumed before this message's
			// own fields.
			base.readbyte(buff);	
				// A 24-bit field, so cid ranges from 0 to 16777215.
				cid = buff.read_uint(24);
				// This presence pattern is used throughout. Thanks to the short-circuit &&, the
				// flag bit is consumed only when more than one bit remains. With one or zero bits
				// left, the field counts as absent and nothing is read.
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					// The 32-bit unsigned value is cast to int, and in the default unchecked
					// context a value such as 4294967295 becomes -1.
					gold = (int)buff.read_uint(32);
				}
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					add = new List<EquipInfo>();
					// A 7-bit count, so one message holds at most 127 items.
					length = buff.read_uint(7);
					for (i =  0; i <  length; i++)
					{
						EquipInfo add_add = new EquipInfo();
						add_add.id = buff.read_uint(32);
						add_add.tpid = buff.read_uint(16);
						add_add.bnd = buff.read_bool();
						// Each EquipInfo part below has its own presence bit, and absent parts
						// keep the EquipInfo defaults.
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.cnt = buff.read_uint(10);
						}
						// One presence bit covers the whole group: flvl, fpt, fp, exatt and flag,
						// plus the stone list and veriex_cnt. They are read together or not at
						// all.
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.flvl = buff.read_uint(5);
							add_add.fpt = buff.read_uint(30);
							add_add.fp = buff.read_uint(22);
							// A 22-bit value is at most 4194303, so the cast to int leaves it
							// non-negative.
							add_add.exatt = (int)buff.read_uint(22);
							add_add.flag = buff.read_uint(24);
							// The stone list has no presence bit and is read whenever at least
							// three bits remain; a zero count still yields an empty, non-null
							// list.
							if( buff.read_bits_available() >= 3 )
							{
								add_add.stn = new List<StoneInfo>();
								// The 3-bit count allows up to 7 stones per item.
								l = buff.read_uint(3);
								for (j =  0; j <  l; j++)
								{
									StoneInfo add_add_stn_stn = new StoneInfo();
									add_add_stn_stn.id = buff.read_uint(32);
									add_add_stn_stn.tpid = buff.read_uint(16);
									add_add_stn_stn.bnd = buff.read_bool();
									// idx is 3 bits wide, so it ranges from 0 to 7.
									add_add_stn_stn.idx = buff.read_uint(3);
									add_add_stn_stn.is_active = ((Cross.Variant)buff.read_bool());
									add_add.stn.Add(add_add_stn_stn);
								}
							}
							if( buff.read_bits_available() > 1 && buff.read_bool() == true)
							{
								add_add.veriex_cnt = buff.read_uint(3);
							}
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.addition_att = new AdditionAttInfo();
							add_add.addition_att.att_id = buff.read_uint(32);
							add_add.addition_att.att_lvl = buff.read_uint(32);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.fh = buff.read_uint(5);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.dura = buff.read_uint(16);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.expire = buff.read_uint(32);
						}
						// This presence bit covers three values read together: two 24-bit numbers
						// and one bool.
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.wh = new Wh();
							add_add.bcnt = buff.read_uint(24);
							add_add.kcnt = buff.read_uint(24);
							add_add.brk = buff.read_bool();
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.t_lvl = buff.read_uint(5);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							add_add.avatar_id = buff.read_uint(32);
							add_add.avatar_expire = buff.read_uint(32);
						}
						// Each item is appended even when every optional part was absent, so the
						// list length always equals the count read.
						add.Add(add_add);
					}
				}
			return this;
		}
	}
	///  s2c_trade_lock_state   //玩家锁定
	[MessagePortalAttribute((ushort)50145)]
	public class s2c_trade_lock_state : Protocol_base
	{
		public const ushort t_msg_type = 50145;
		public uint cid;
		public bool locked;
		public s2c_trade_lock_state()
		{
			msg_type_ = 50145;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				// Both cid and the single locked bit are read with no presence flag.
				cid = buff.read_uint(24);
				locked = buff.read_bool();
			return this;
		}
	}
	///  s2c_trade_err_msg   //交易错误信息
	[MessagePortalAttribute((ushort)50146)]
	public class s2c_trade_err_msg : Protocol_base
	{
		public const ushort t_msg_type = 50146;
		public int res = -9999999;
		public s2c_trade_err_msg()
		{
			msg_type_ = 50146;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				// Read with read_int rather than the read_uint used for most other fields.
				res = buff.read_int(16);
			return this;
		}
	}
	///  s2c_trade_done   //交易成功
	[MessagePortalAttribute((ushort)50147)]
	public class s2c_trade_done : Protocol_base
	{
		public const ushort t_msg_type = 50147;
		public uint cid;
		public s2c_trade_done()
		{
			msg_type_ = 50147;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				// Only the 24-bit cid follows the base part.
				cid = buff.read_uint(24);
			return this;
		}
	}
	///  s2c_trade_rmv_itm   //删除物品
	[MessagePortalAttribute((ushort)50148)]
	public class s2c_trade_rmv_itm : Protocol_base
	{
		public const ushort t_msg_type = 50148;
		public uint cid;
		public List<BaseItemInfo> rmv ;
		public uint i;
		public uint length;
		public s2c_trade_rmv_itm()
		{
			msg_type_ = 50148;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				cid = buff.read_uint(24);
				// Here length is read before the list is created; rmv stays null when the presence
				// bit is absent.
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					length = buff.read_uint(7);
					rmv = new List<BaseItemInfo>();
					for (i =  0; i <  length; i++)
					{
						BaseItemInfo rmv_rmv = new BaseItemInfo();
						// Each entry carries only a 32-bit id and a 16-bit tpid, 48 bits per
						// entry.
						rmv_rmv.id = buff.read_uint(32);
						rmv_rmv.tpid = buff.read_uint(16);
						rmv.Add(rmv_rmv);
					}
				}
			return this;
		}
	}

	///  S2C_GET_CONF_RES
	[MessagePortalAttribute((ushort)50151)]
	public class s2c_get_conf_res : Protocol_base
	{
		public const ushort t_msg_type = 50151;
		public List<msg_quickbar> quickbar ;
		public s2c_get_conf_res()
		{
			msg_type_ = 50151;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				uint quickbar_len = 0;
				uint quickbar_i = 0;
				// There is no presence bit: the 8-bit count is read when at least eight bits
				// remain, giving up to 255 entries. With fewer bits left, quickbar stays null.
				if( buff.read_bits_available() >= 8 )
				{
					quickbar_len = buff.read_uint(8);
					quickbar = new List<msg_quickbar>();
					for (quickbar_i =  0; quickbar_i <  quickbar_len; quickbar_i++)
					{
						msg_quickbar quickbar_quickbar = new msg_quickbar();
						// Each entry is a fixed 64 bits: 8 + 8 + 32 + 16.
						quickbar_quickbar.pos = buff.read_uint(8);
						quickbar_quickbar.linktp = buff.read_uint(8);
						quickbar_quickbar.id = buff.read_uint(32);
						quickbar_quickbar.tpid = buff.read_uint(16);
						quickbar.Add(quickbar_quickbar);
					}
				}
			return this;
		}
	}



	/// s2c_get_mail_list //获取邮件列表
	[MessagePortalAttribute((ushort)50152)]
	public class s2c_get_mail_list : Protocol_base
	{
		public const ushort t_msg_type = 50152;
		public uint glbmail;
		public uint glbmailrd;
		public List<mails> mails ;
		public uint begin;
		public uint total_cnt;
		public s2c_get_mail_list()
		{
			msg_type_ = 50152;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				uint mails_len = 0;
				uint mails_i = 0;
				// glbmail is a 2-bit selector from 0 to 3. Only the value 1 takes the first
				// layout, so 0, 2 and 3 all take the else branch.
				if( buff.read_bits_available() >= 2 )
				{
					glbmail = buff.read_uint(2);
					if( glbmail ==  1)
					{
						// glbmailrd exists only in the glbmail == 1 layout, while begin and
						// total_cnt exist only in the other.
						glbmailrd = buff.read_uint(16);
						if( buff.read_bits_available() >= 8 )
						{
							mails_len = buff.read_uint(8);
							this.mails = new List<mails>();
							// Entries in this layout carry only id, tm and title; frmcid, flag and
							// itms_cnt keep their defaults.
							for (mails_i =  0; mails_i <  mails_len; mails_i++)
							{
								mails mails_mails = new mails();
								mails_mails.id = buff.read_uint(32);
								mails_mails.tm = buff.read_uint(32);
								mails_mails.title = buff.read_str();
								this.mails.Add(mails_mails);
							}
						}
					}
					else
					{
						// begin and total_cnt are each 8 bits wide, so each ranges from 0 to 255.
						begin = buff.read_uint(8);
						total_cnt = buff.read_uint(8);
						if( buff.read_bits_available() >= 8 )
						{
							mails_len = buff.read_uint(8);
							this.mails = new List<mails>();
							for (mails_i =  0; mails_i <  mails_len; mails_i++)
							{
								mails mails_mails = new mails();
								mails_mails.id = buff.read_uint(32);
								mails_mails.frmcid = buff.read_uint(24);
								mails_mails.tm = buff.read_uint(32);
								mails_mails.flag = buff.read_uint(3);
								mails_mails.title = buff.read_str();
								// itms_cnt is optional per entry and 4 bits wide, 0 to 15.
								if( buff.read_bits_available() > 1 && buff.read_bool() == true)
								{
									mails_mails.itms_cnt = buff.read_uint(4);
								}
								this.mails.Add(mails_mails);
							}
						}
					}
				}
			return this;
		}
	}

	/// s2c_get_mail //获取邮件
	[MessagePortalAttribute((ushort)50153)]
	public class s2c_get_mail : Protocol_base
	{
		public const ushort t_msg_type = 50153;
		public uint glbmail;
		public uint id;
		public uint tm;
		public string title;
		public string msg;
		public class itmC
		{
			public uint bndyb;
			public uint gld;
			public List<itmCC> itm ;
			public List<eqpC> eqp ;
			public itmC()
			{
			}
		}
		public class eqpC
		{
			public uint id;
			public uint flvl;
			public eqpC()
			{
			}
		}
		public class itmCC
		{
			public uint id;
			public uint cnt;
			public itmCC()
			{
			}
		}
		public uint frmcid;
		public uint flag;
		public itmC itm;
		public string frmnm;
		public s2c_get_mail()
		{
			msg_type_ = 50153;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				uint itm_itm_len = 0;
				uint itm_itm_i = 0;
				uint itm_eqp_len = 0;
				uint itm_eqp_i = 0;
				// glbmail selects between two layouts, as in s2c_get_mail_list. With fewer than
				// two bits left, nothing is read and every field keeps its default.
				if( buff.read_bits_available() >= 2 )
				{
					glbmail = buff.read_uint(2);
					if( glbmail ==  1)
					{
						id = buff.read_uint(32);
						tm = buff.read_uint(32);
						title = buff.read_str();
						// In this layout, title and msg follow tm directly, and frmcid, flag, itm
						// and frmnm stay unset.
						msg = buff.read_str();
					}
					else
					{
						id = buff.read_uint(32);
						tm = buff.read_uint(32);
						frmcid = buff.read_uint(24);
						flag = buff.read_uint(3);
						// itm is always created in the second layout, even when none of its parts
						// are present, so it is non-null there.
						itm = new itmC();
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							itm.bndyb = buff.read_uint(24);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							itm.gld = buff.read_uint(24);
						}
						// Both attachment lists use a 3-bit count with no presence bit, so each
						// holds at most 7 entries, and each is read only if three bits remain.
						if( buff.read_bits_available() >= 3 )
						{
							itm_itm_len = buff.read_uint(3);
							itm.itm = new List<itmCC>();
							for (itm_itm_i =  0; itm_itm_i <  itm_itm_len; itm_itm_i++)
							{
								itmCC itm_itm_itm = new itmCC();
								itm_itm_itm.id = buff.read_uint(16);
								// A 12-bit count, 0 to 4095.
								itm_itm_itm.cnt = buff.read_uint(12);
								itm.itm.Add(itm_itm_itm);
							}
						}
						if( buff.read_bits_available() >= 3 )
						{
							itm_eqp_len = buff.read_uint(3);
							itm.eqp = new List<eqpC>();
							for (itm_eqp_i =  0; itm_eqp_i <  itm_eqp_len; itm_eqp_i++)
							{
								eqpC itm_eqp_eqp = new eqpC();
								itm_eqp_eqp.id = buff.read_uint(16);
								if( buff.read_bits_available() > 1 && buff.read_bool() == true)
								{
									itm_eqp_eqp.flvl = buff.read_uint(5);
								}
								itm.eqp.Add(itm_eqp_eqp);
							}
						}
						// In this layout the three strings come after the attachments, in the
						// order frmnm, title, msg, which differs from the first layout.
						frmnm = buff.read_str();
						title = buff.read_str();
						msg = buff.read_str();
					}
				}
			return this;
		}
	}

	/// s2c_got_new_mail  //收到新邮件推送
	[MessagePortalAttribute((ushort)50154)]
	public class s2c_got_new_mail : Protocol_base
	{
		public const ushort t_msg_type = 50154;
		public mails mail;
		public mails glbmail;
		public s2c_got_new_mail()
		{
			msg_type_ = 50154;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				// There are two independent optional blocks. A personal mail and a global mail may
				// both be present, only one may be, or neither, and an absent one leaves its field
				// null.
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					mail = new mails();
					mail.id = buff.read_uint(32);
					mail.frmcid = buff.read_uint(24);
					mail.tm = buff.read_uint(32);
					mail.flag = buff.read_uint(3);
					mail.title = buff.read_str();
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						mail.itms_cnt = buff.read_uint(4);
					}
				}
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					// The global mail carries only id, tm and title, the same subset as the
					// glbmail == 1 entries in s2c_get_mail_list.
					glbmail = new mails();
					glbmail.id = buff.read_uint(32);
					glbmail.tm = buff.read_uint(32);
					glbmail.title = buff.read_str();
				}
			return this;
		}
	}

	/// s2c_send_mail_res  //发送邮件返回
	[MessagePortalAttribute((ushort)50155)]
	public class s2c_send_mail_res : Protocol_base
	{
		public const ushort t_msg_type = 50155;
		public int res;
		public s2c_send_mail_res()
		{
			msg_type_ = 50155;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				// A single result value with no presence bit and no following fields.
				res = buff.read_int(16);
			return this;
		}
	}

	/// s2c_lock_mail_res  //锁定邮件返回
	[MessagePortalAttribute((ushort)50156)]
	public class s2c_lock_mail_res : Protocol_base
	{
		public const ushort t_msg_type = 50156;
		public uint id;
		public uint flag;
		public s2c_lock_mail_res()
		{
			msg_type_ = 50156;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				id = buff.read_uint(32);
				// flag has the same 3-bit width used for mail flags in the list and push messages.
				flag = buff.read_uint(3);
			return this;
		}
	}

	/// S2C_GET_MAIL_ITEM_RES  //领取邮件物品返回
	[MessagePortalAttribute((ushort)50157)]
	public class s2c_get_mail_item_res : Protocol_base
	{
		public const ushort t_msg_type = 50157;
		public uint id;
		public int res = -9999999;
		public s2c_get_mail_item_res()
		{
			msg_type_ = 50157;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				// res is read only when at least 16 bits remain; otherwise it keeps -9999999 and
				// id stays zero.
				if( buff.read_bits_available() >= 16 )
				{
					res = buff.read_int(16);
					// id follows only when res equals 1; any other result carries no id.
					if( res ==  1)
					{
						id = buff.read_uint(32);
					}
				}
			return this;
		}
	}

	/// S2C_DEL_MAIL_RES	//删除邮件返回
	[MessagePortalAttribute((ushort)50158)]
	public class s2c_del_mail_res : Protocol_base
	{
		public const ushort t_msg_type = 50158;
		public uint glbmail;
		public uint id;
		public int res = -9999999;
		public s2c_del_mail_res()
		{
			msg_type_ = 50158;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				if( buff.read_bits_available() >= 16 )
				{
					res = buff.read_int(16);
					if( res ==  1)
					{
						// Inside the res == 1 case, glbmail is optional but id is always read; an
						// absent glbmail stays zero.
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							glbmail = buff.read_uint(2);
						}
						id = buff.read_uint(32);
					}
				}
			return this;
		}
	}

	///  S2C_CHAT_MSG   //聊天界面显示内容格式下行
	[MessagePortalAttribute((ushort)50160)]
	public class s2c_chat_msg : Protocol_base
	{
		public const ushort t_msg_type = 50160;
		/// <summary>
		/// Overwritten by the 4-bit read at the start of readbyte, so after decoding tp lies
		/// between 0 and 15.
		/// </summary>
		public uint tp = 99;
		public uint cid;
		public uint line;
		public uint sex;
		public uint camp;
		public uint carr;
		public uint vip;
		public uint pvip;
		public uint selfflag;
		public uint errStr;
		public string wispername;
		public class pvipinfoC
		{
			public string pf;
			public uint pvip;
			public uint ypvip;
			public uint platvip;
			public uint platyvip;
			public pvipinfoC()
			{
			}
		}
		/// <summary>
		/// Entries are created only when the pvipinfo presence bit is set and at least three bits
		/// remain for the count.
		/// </summary>
		public List<pvipinfoC> pvipinfo ;
		public bool hasBordcast;
		public uint guid_gm;
		/// <summary>
		/// Holds up to 255 values of 10 bits each; the spec block carries its own separate list in
		/// specC.achives.
		/// </summary>
		public List<uint> achives ;
		public string nm;//玩家名字
		public uint tid;
		public uint ltpid;
		public uint ldiff;
		public class monsC
		{
			public uint did;
			public uint bcast;
			public uint iid;
			public uint mpid;
			public monsC()
			{
			}
		}
		public class specC
		{
			public uint tp;
			public uint cid;
			public string name;
			public uint camp;
			public uint carr;
			public uint sex;
			public uint carrlvl;
			public uint clanid;
			public string clname;
			public uint par;
			public uint par1;
			public uint par2;
			public uint par3;
			public uint ltpid;
			public uint ckp;
			public uint kmtp;
			public uint mpid;
			public uint line;
			public OtherItemInfo itm;
			public uint skilid;
			public uint meriid;
			public string tarnm;
			public string tarclname;
			public uint tarcamp;
			public List<uint> achives ;
			public uint red_paper_total_yb;
			public uint red_paper_key;
			public uint red_paper_cnt;
			public uint red_paper_fetch_yb;
			public uint snd_ply_cid;
			public uint index;
			public specC()
			{
			}
		}
		public monsC mons;
		public specC spec;
		public uint sub_tp;
		public class auc_broadC
		{
			public uint itm_id;
			public uint itm_tpid;
			public bool itm_bnd;
			public uint itm_cnt;
			public uint itm_price;
			public uint flvl;
			public uint cid;
			public auc_broadC()
			{
			}
		}
		public auc_broadC auc_broad;
		public class itm_broadC
		{
			public uint itm_id;
			public uint itm_tpid;
			public uint flvl;
			public itm_broadC()
			{
			}
		}
		public List<itm_broadC> itm_broad ;
		public string msg;
		public s2c_chat_msg()
		{
			msg_type_ = 50160;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				uint pvipinfo_len = 0;
				uint pvipinfo_i = 0;
				uint achives_len = 0;
				uint achives_j = 0;
				uint spec_achives_len = 0;
				uint spec_achives_m = 0;
				uint itm_broad_len = 0;
				uint itm_broad_k = 0;
				// The message is a sequence of top-level blocks in this order: sender details, the
				// tid group, mons, spec, the sub_tp group, and finally msg. Only tp and msg are
				// read unconditionally.
				tp = buff.read_uint(4);
				// Sender block. nm is read only inside it, so nm stays null when the block is
				// absent.
				if( buff.read_bits_available() > 1 && buff.read_bool()==true)
				{
					cid = buff.read_uint(24);
					line = buff.read_uint(4);
					sex = buff.read_uint(2);
					camp = buff.read_uint(2);
					carr = buff.read_uint(4);
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						vip = buff.read_uint(4);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						pvip = buff.read_uint(5);
					}
					// The pvipinfo list needs both its presence bit and at least three bits for
					// its count, and holds at most 7 entries.
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						if( buff.read_bits_available() >= 3 )
						{
							pvipinfo_len = buff.read_uint(3);
							pvipinfo = new List<pvipinfoC>();
							for (pvipinfo_i =  0; pvipinfo_i <  pvipinfo_len; pvipinfo_i++)
							{
								pvipinfoC pvipinfo_pvipinfo = new pvipinfoC();
								// pf is read for every entry. Each of the four values after it is
								// an optional 5-bit field, 0 to 31.
								pvipinfo_pvipinfo.pf = buff.read_str();
								if( buff.read_bits_available() > 1 && buff.read_bool() == true)
								{
									pvipinfo_pvipinfo.pvip = buff.read_uint(5);
								}
								if( buff.read_bits_available() > 1 && buff.read_bool() == true)
								{
									pvipinfo_pvipinfo.ypvip = buff.read_uint(5);
								}
								if( buff.read_bits_available() > 1 && buff.read_bool() == true)
								{
									pvipinfo_pvipinfo.platvip = buff.read_uint(5);
								}
								if( buff.read_bits_available() > 1 && buff.read_bool() == true)
								{
									pvipinfo_pvipinfo.platyvip = buff.read_uint(5);
								}
								pvipinfo.Add(pvipinfo_pvipinfo);
							}
						}
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						guid_gm = buff.read_uint(2);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						if( buff.read_bits_available() >= 8 )
						{
							// An 8-bit count of 10-bit values, so this list alone can take up to 8
							// + 255 × 10 = 2558 bits.
							achives_len = buff.read_uint(8);
							achives = new List<uint>();
							for (achives_j =  0; achives_j <  achives_len; achives_j++)
							{
								uint achives_achives = new uint();
								achives_achives = buff.read_uint(10);
								achives.Add(achives_achives);
							}
						}
					}
					nm = buff.read_str();
				}
				// tid and ltpid are 12 bits each (0 to 4095) and ldiff is 8 bits; all three are
				// sent together under one presence bit.
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					tid = buff.read_uint(12);
					ltpid = buff.read_uint(12);
					ldiff = buff.read_uint(8);
				}
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					mons = new monsC();
					mons.did = buff.read_uint(16);
					mons.bcast = buff.read_uint(2);
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						mons.iid = buff.read_uint(12);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						mons.mpid = buff.read_uint(16);
					}
				}
				// Every specC field below has its own presence bit. The indentation changes after
				// the itm group, but skilid through index are still inside this block and are read
				// only when spec is present.
				if( buff.read_bits_available() > 1 && buff.read_bool() == true)
				{
					spec = new specC();
					spec.tp = buff.read_uint(8);
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.cid = buff.read_uint(24);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.name = buff.read_str();
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.sex = buff.read_uint(2);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.camp = buff.read_uint(2);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.carr = buff.read_uint(4);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.carrlvl = buff.read_uint(5);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.clanid = buff.read_uint(24);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.clname = buff.read_str();
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.par = buff.read_uint(32);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.par1 = buff.read_uint(24);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.par2 = buff.read_uint(24);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.par3 = buff.read_uint(24);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.ltpid = buff.read_uint(12);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.ckp = buff.read_uint(11);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.kmtp = buff.read_uint(16);
					}
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.mpid = buff.read_uint(12);
						spec.line = buff.read_uint(4);
					}
					// spec.itm is created when this bit is set, and each of its thirteen parts
					// then has a further presence bit of its own.
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						spec.itm = new OtherItemInfo();
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.id = buff.read_uint(16);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.tpid = buff.read_uint(16);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.flvl = buff.read_uint(5);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.fpt = buff.read_uint(30);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.fp = buff.read_uint(22);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.flag = buff.read_uint(24);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.cnt = buff.read_uint(10);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.exatt = (int)buff.read_uint(22);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.make_att = buff.read_uint(10);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.exatt_ex = buff.read_uint(22);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							// exatt_show is itself a bool read after its presence bit, so two bits
							// are consumed when it is sent.
							spec.itm.exatt_show = buff.read_bool();
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.addition_att = new AdditionAttInfo();
							spec.itm.addition_att.att_id = buff.read_uint(32);
							spec.itm.addition_att.att_lvl = buff.read_uint(32);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.itm.fh = buff.read_uint(5);
						}
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.skilid = buff.read_uint(16);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.meriid = buff.read_uint(16);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.tarnm = buff.read_str();
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.tarclname = buff.read_str();
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.tarcamp = buff.read_uint(2);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							if( buff.read_bits_available() >= 8 )
							{
								spec_achives_len = buff.read_uint(8);
								spec.achives = new List<uint>();
								for (spec_achives_m =  0; spec_achives_m <  spec_achives_len; spec_achives_m++)
								{
									uint spec_achives_achives = new uint();
									spec_achives_achives = buff.read_uint(10);
									spec.achives.Add(spec_achives_achives);
								}
							}
						}
						// Two red-paper groups follow, each under its own presence bit, with every
						// value 20 bits wide, 0 to 1048575.
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.red_paper_total_yb = buff.read_uint(20);
							spec.red_paper_key = buff.read_uint(20);
							spec.red_paper_cnt = buff.read_uint(20);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							spec.red_paper_fetch_yb = buff.read_uint(20);
							spec.red_paper_key = buff.read_uint(20);
							spec.snd_ply_cid = buff.read_uint(20);
							spec.index = buff.read_uint(20);
						}
					}
					// sub_tp and its two optional parts sit at top level, independent of whether
					// spec was present.
					if( buff.read_bits_available() > 1 && buff.read_bool() == true)
					{
						sub_tp = buff.read_uint(4);
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							auc_broad = new auc_broadC();
							auc_broad.itm_id = buff.read_uint(32);
							auc_broad.itm_tpid = buff.read_uint(16);
							auc_broad.itm_bnd = buff.read_bool();
							auc_broad.itm_cnt = buff.read_uint(16);
							// itm_cnt and itm_price are each 16 bits wide, so each is capped at
							// 65535.
							auc_broad.itm_price = buff.read_uint(16);
							auc_broad.flvl = buff.read_uint(5);
							auc_broad.cid = buff.read_uint(24);
						}
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							if( buff.read_bits_available() >= 8 )
							{
								// Here the list is created before its 8-bit count is read, and it
								// is created only when at least eight bits remain. Otherwise
								// itm_broad stays null even though its presence bit was set.
								itm_broad = new List<itm_broadC>();
								itm_broad_len = buff.read_uint(8);
								for (itm_broad_k =  0; itm_broad_k <  itm_broad_len; itm_broad_k++)
								{
									itm_broadC itm_broad_itm_broad = new itm_broadC();
									// Each entry is 32 + 16 + 5 = 53 bits.
									itm_broad_itm_broad.itm_id = buff.read_uint(32);
									itm_broad_itm_broad.itm_tpid = buff.read_uint(16);
									itm_broad_itm_broad.flvl = buff.read_uint(5);
									itm_broad.Add(itm_broad_itm_broad);
								}
							}
						}
					}
					// msg is read last with no presence bit, so it comes out right only if every
					// earlier block was consumed with the sender's exact widths.
					msg = buff.read_str();
			return this;
		}
	}

	/// S2C_CHAT_MSG_RES	//聊天界面显示内容格式下行返回
	[MessagePortalAttribute((ushort)50161)]
	public class s2c_chat_msg_res : Protocol_base
	{
		public const ushort t_msg_type = 50161;
		public int res;
		public s2c_chat_msg_res()
		{
			msg_type_ = 50161;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				res = buff.read_int(16);
			return this;
		}
	}





	/// S2C_ADD_SELF_LOTTERY_LOG add自己的抽奖历史记录
	[MessagePortalAttribute((ushort)50162)]
	public class s2c_add_self_lottery_log : Protocol_base
	{
		public const ushort t_msg_type = 50162;
		public List<lotterylogsC> logs ;
		public s2c_add_self_lottery_log()
		{
			msg_type_ = 50162;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				uint logs_len = 0;
				uint logs_i = 0;
				// A 5-bit count allows at most 31 entries; logs stays null if fewer than five bits
				// remain.
				if( buff.read_bits_available() >= 5 )
				{
					logs_len = buff.read_uint(5);
					logs = new List<lotterylogsC>();
					for (logs_i =  0; logs_i <  logs_len; logs_i++)
					{
						lotterylogsC logs_logs = new lotterylogsC();
						logs_logs.tpid = buff.read_uint(16);
						// lolvl is 8 bits wide in this message, while s2c_other_lottery_log reads
						// it with 6 bits and adds make_att and name. The two wire layouts of
						// lotterylogsC are therefore not interchangeable.
						logs_logs.lolvl = buff.read_uint(8);
						logs_logs.cnt = buff.read_uint(10);
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							logs_logs.exatt = buff.read_uint(22);
						}
						logs.Add(logs_logs);
					}
				}
			return this;
		}
	}

	/// S2C_OTHER_LOTTERY_LOG	//revice别人的抽奖历史记录
	[MessagePortalAttribute((ushort)50163)]
	public class s2c_other_lottery_log : Protocol_base
	{
		public const ushort t_msg_type = 50163;
		public uint curid;
		public List<lotterylogsC> logs ;
		public s2c_other_lottery_log()
		{
			msg_type_ = 50163;
		}
		public override byte[] writebyte()
		{
			base.writebyte();
			return ms.OutByte();
		}
		public override Iclient_requst readbyte(BitsArray buff)
		{
			base.readbyte(buff);	
				uint logs_len = 0;
				uint logs_i = 0;
				// curid is always read as 32 bits, before any check on the remaining bits.
				curid = buff.read_uint(32);
				// The count is read only when more than five bits remain, so with exactly five
				// bits left logs stays null.
				if( buff.read_bits_available() > 5 )
				{
					logs_len = buff.read_uint(5);
					logs = new List<lotterylogsC>();
					for (logs_i =  0; logs_i <  logs_len; logs_i++)
					{
						lotterylogsC logs_logs = new lotterylogsC();
						logs_logs.tpid = buff.read_uint(16);
						logs_logs.lolvl = buff.read_uint(6);
						logs_logs.make_att = buff.read_uint(10);
						logs_logs.cnt = buff.read_uint(10);
						if( buff.read_bits_available() > 1 && buff.read_bool() == true)
						{
							logs_logs.exatt = buff.read_uint(22);
						}
						// name is read for every entry, after the optional exatt.
						logs_logs.name = buff.read_str();
						logs.Add(logs_logs);
					}
				}
			return this;
		}
	}

}
