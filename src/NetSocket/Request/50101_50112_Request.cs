/*
 * Decodes server-to-client messages from a bit-packed buffer into public fields, one class per
 * message type. Each class is tagged with MessagePortalAttribute and sets msg_type_ to the same
 * number in its constructor. writebyte emits only the base header. readbyte calls base.readbyte
 * first and then reads fixed-width fields in a strict order, so every field's position depends on
 * all the reads before it. Optional parts are gated by a one-bit presence flag, lists by a leading
 * count of fixed width, and several messages branch on a leading res or tp value to choose which
 * fields follow.
 */
using System.Collections.Generic;

namespace NetSocket.Request
{
   /// <summary>
   /// Reads a result code and then up to three optional sections (batch, succ, failed), each built
   /// into its own nested class instance; a section whose flag is absent stays null.
   /// </summary>
   [MessagePortalAttribute(50101)]
    public class s2c_stn_merge_res:Protocol_base{
      
       /// <summary>
       /// The same number appears in the attribute, this constant and the constructor; all three
       /// must change together or the message will be matched under one type and labelled with
       /// another.
       /// </summary>
       public const ushort t_msg_type = 50101;
       public s2c_stn_merge_res()
       { 
           this.msg_type_ = 50101;
		}
		
		 /// <summary>
		 /// Wire layout per entry is id 32 bits, tpid 16, bnd 1 and cnt 10, so 59 bits each and cnt
		 /// is at most 1023; the same layout is reused for succ.new_stn_obj.
		 /// </summary>
		 public class new_stnC
         {
      public uint id ;
      public uint tpid ;
      public bool bnd ;
      public uint cnt ;
     }
     /// <summary>
     /// Each entry takes 48 bits: id 32 and cnt 16, so cnt ranges 0 to 65535.
     /// </summary>
     public class modcntsC
     {
      public uint id ;
      public uint cnt ;
     }
     public class costC
     {
     public List<modcntsC> modcnts;
     //* 销毁宝石列表
     public List<uint> rmvids;
     }
     public class batchC
     {
      public List<new_stnC> new_stn;
       public costC cost;
     }
     public batchC batch ;
     public class stnsC
     {
      public uint id ;
      public uint cnt_cost ;
     }
     /// <summary>
     /// Shared by succ and failed; cnt_cost is read as 3 bits, so it holds 0 to 7.
     /// </summary>
     public class succC
     {
     public List<stnsC> stns;
     //* 合成的宝石
       public new_stnC new_stn_obj;
     }
     public succC succ ;
     public class failedC
     {
     public List<stnsC> stns;
     }
     public failedC failed ;
	 /// <summary>
	 /// Stays at -9999999 when fewer than 16 bits remain after the header, since res is then never
	 /// read.
	 /// </summary>
	 public int res=-9999999;
  /// <summary>
  /// Serializes only what base.writebyte puts into ms; none of this class's own fields are written.
  /// </summary>
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   // Runs before any field read; the fields below are read from wherever the buffer stands
	   // after it.
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   if(buff.read_bits_available() >= 16){
   
     res = buff.read_int(16);
        // The batch and succ sections are read only for res equal to 1; the failed section further
        // down sits outside this test and is read for any res.
        if(res == 1){
       
     // The && short-circuits: the flag bit is consumed only when more than one bit remains, so
     // with exactly one bit left the flag is not read and the section counts as absent.
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      //* 批量合成
    batch = new batchC();
      if(buff.read_bits_available() >= 7)
      {
      // A 7-bit count allows 0 to 127 entries; for example, a count of 3 consumes 3 × 59 = 177
      // bits of entries after the 7 count bits.
      t_cnt_ = buff.read_uint(7);
      batch.new_stn = new List<new_stnC>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       new_stnC new_stn_;
      new_stn_ = new new_stnC();
      new_stn_.id= buff.read_uint(32);
      new_stn_.tpid= buff.read_uint(16);
      new_stn_.bnd= buff.read_bool();
      new_stn_.cnt= buff.read_uint(10);
      batch.new_stn.Add(new_stn_);
      }
      }
       // cost is allocated whenever batch exists, even when neither of its lists is present, so
       // modcnts and rmvids may still be null.
       batch.cost = new costC();
      // The flag is consumed first; if it is true but fewer than 7 bits remain for the count, the
      // list is left null and the flag bit is already gone.
      if(buff.read_bits_available() > 1 && buff.read_bool() && buff.read_bits_available() >= 7)
      {
      t_cnt_ = buff.read_uint(7);
       batch.cost.modcnts= new List<modcntsC>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       modcntsC modcnts_;
      modcnts_ = new modcntsC();
      modcnts_.id= buff.read_uint(32);
      modcnts_.cnt= buff.read_uint(16);
      batch.cost.modcnts.Add(modcnts_);
      }
      }
      if(buff.read_bits_available() > 1 && buff.read_bool() && buff.read_bits_available() >= 7)
      {
      t_cnt_ = buff.read_uint(7);
       batch.cost.rmvids= new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      // Each removed id is a full 32-bit value; a count of 127 consumes 4064 bits here.
      batch.cost.rmvids.Add(buff.read_uint(32));

      }
      }
      }
      // Read after the batch section whether or not batch was present, so its flag bit sits right
      // after the last batch bit or right after the batch flag.
      if(buff.read_bits_available() > 1 && buff.read_bool()){
      //* 成功返回
     succ = new succC();
      if(buff.read_bits_available() >= 3)
      {
      // A 3-bit count allows at most 7 entries of 35 bits each (id 32, cnt_cost 3).
      t_cnt_ = buff.read_uint(3);
      succ.stns = new List<stnsC>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       stnsC stns_;
      stns_ = new stnsC();
      stns_.id= buff.read_uint(32);
      stns_.cnt_cost= buff.read_uint(3);
      succ.stns.Add(stns_);
      }
      }
     //* 合成的宝石
   succ.new_stn_obj = new new_stnC();
    // These four reads have no availability check; they always follow the stns list once succ is
    // flagged.
    succ.new_stn_obj.id= buff.read_uint(32);
    succ.new_stn_obj.tpid= buff.read_uint(16);
    succ.new_stn_obj.bnd= buff.read_bool();
    succ.new_stn_obj.cnt= buff.read_uint(10);
      }
      }
     // Inside the 16-bit check but outside the res == 1 branch, so for a res other than 1 this
     // flag is the first bit read after res.
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      //* 失败返回
     failed = new failedC();
      if(buff.read_bits_available() >= 3)
      {
      t_cnt_ = buff.read_uint(3);
      failed.stns = new List<stnsC>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       stnsC stns_;
      stns_ = new stnsC();
      stns_.id= buff.read_uint(32);
      stns_.cnt_cost= buff.read_uint(3);
      failed.stns.Add(stns_);
      }
      }
      }
     }
	 return this;
     }
   }
	/// <summary>
	/// Reads a result code and, for res equal to 1, a block of ids, a cost and a full ItemInfo
	/// whose trailing parts are each flag-gated.
	/// </summary>
	[MessagePortalAttribute(50102)]
    public class s2c_eqp_merge_res:Protocol_base{
      
       public const ushort t_msg_type = 50102;
       public s2c_eqp_merge_res()
       { 
           this.msg_type_ = 50102;
		}
		 public uint stnid;
     public uint taritmid;
     public uint eqpid1;
     public uint eqpid2;
     public uint eqpid3;
     public uint gld_cost;
     public ItemInfo new_eqp;
	 /// <summary>
	 /// Stays at -9999999 when fewer than 16 bits follow the header.
	 /// </summary>
	 public int res=-9999999;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   if(buff.read_bits_available() >= 16){
   
     res = buff.read_int(16);
        if(res == 1){
       
     // stnid and taritmid are each preceded by their own flag; when a flag is absent the field
     // keeps its default of 0.
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      //* 宝石合成
    stnid = buff.read_uint(32);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
      //* 道具合成
    taritmid = buff.read_uint(32);
      }
    // The three ids and gld_cost are read unconditionally once res is 1, 120 bits in all.
    eqpid1 = buff.read_uint(32);
    eqpid2 = buff.read_uint(32);
    eqpid3 = buff.read_uint(32);
    // 24 bits, so the largest value is 16777215.
    gld_cost = buff.read_uint(24);
    new_eqp = new ItemInfo();
     new_eqp.id= buff.read_uint(32);
     new_eqp.tpid= buff.read_uint(16);
     new_eqp.bnd= buff.read_bool();
     new_eqp.flvl= buff.read_uint(5);
     new_eqp.fpt= buff.read_uint(30);
     new_eqp.fp= buff.read_uint(22);
     // The 22-bit value is at most 4194303, which fits in int, so the cast never turns negative.
     new_eqp.exatt= (int)buff.read_uint(22);
     new_eqp.flag= buff.read_uint(24);
      // A 3-bit count allows 0 to 7 stones, each 53 bits: id 32, tpid 16, bnd 1, idx 3, is_active
      // 1.
      if(buff.read_bits_available() >= 3)
      {
      t_cnt_ = buff.read_uint(3);
      new_eqp.stn = new List<StoneInfo>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       StoneInfo stn_;
      stn_ = new StoneInfo();
      stn_.id= buff.read_uint(32);
      stn_.tpid= buff.read_uint(16);
      stn_.bnd= buff.read_bool();
      stn_.idx= buff.read_uint(3);
      // The raw bit is cast to Cross.Variant rather than stored as bool; the result depends on
      // that type's conversion.
      stn_.is_active= (Cross.Variant)buff.read_bool();
      new_eqp.stn.Add(stn_);
      }
      }
      // Each of the following optional fields has its own flag, read in this fixed order:
      // veriex_cnt, addition_att, fh, dura, expire, then the last group.
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       new_eqp.veriex_cnt= buff.read_uint(3);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
      //* 附加属性
     new_eqp.addition_att = new AdditionAttInfo();
      // Both attribute values take a full 32 bits, unlike most other fields in this item.
      new_eqp.addition_att.att_id= buff.read_uint(32);
      new_eqp.addition_att.att_lvl= buff.read_uint(32);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       new_eqp.fh= buff.read_uint(5);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       new_eqp.dura= buff.read_uint(16);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       new_eqp.expire= buff.read_uint(32);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       //* 仓库信息
      new_eqp.wh = new Wh();
       new_eqp.bcnt= buff.read_uint(24);
       new_eqp.kcnt= buff.read_uint(24);
       new_eqp.brk= buff.read_bool();
      }
      }
     }
	 return this;
     }
   }
	/// <summary>
	/// Reads res without any availability check, then three independent optional parts: succ,
	/// record and ratept.
	/// </summary>
	[MessagePortalAttribute(50103)]
    public class s2c_itm_merge_res:Protocol_base{
      
       public const ushort t_msg_type = 50103;
       public s2c_itm_merge_res()
       { 
           this.msg_type_ = 50103;
		}
		 public int res;
     /// <summary>
     /// Set only when the succ flag was present, so a false succ with succ_flag true means the
     /// value was actually sent as false, not missing.
     /// </summary>
     public bool succ_flag;
     public bool succ;
   public msg_merge_rate ratept ;
	 /// <summary>
	 /// Keeps -9999999 when its flag is absent; otherwise it holds an 8-bit value from 0 to 255.
	 /// </summary>
	 public int record=-9999999;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
  res = buff.read_int(16);
     if(buff.read_bits_available() > 1 && buff.read_bool()){
       succ = buff.read_bool();
      this.succ_flag = true;
      }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
     //* 成功时为0, 失败和墨水不足时为对应的消耗墨水书的数量
    record = (int)buff.read_uint(8);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
      //* 合成概率
    ratept = new msg_merge_rate();
     ratept.id= buff.read_uint(16);
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       ratept.succ_subrate= buff.read_uint(10);
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       ratept.fail_addrate= buff.read_uint(10);
      }
      }
     return this;
     }
   }
	/// <summary>
	/// For res equal to 1 reads a full item, otherwise only a 32-bit id; with fewer than 16 bits
	/// after the header nothing is read.
	/// </summary>
	[MessagePortalAttribute(50104)]
    public class s2c_itm_query_res:Protocol_base{
      
       public const ushort t_msg_type = 50104;
       public s2c_itm_query_res()
       { 
           this.msg_type_ = 50104;
		}
		 public int res;
     public ItemInfo itm;
     public uint id;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   if(buff.read_bits_available() >= 16){
   
     res = buff.read_int(16);
        if(res == 1){
       
      // itm is allocated only on this path, so it stays null whenever res is not 1.
      this.itm = new ItemInfo();
      itm.id= buff.read_uint(32);
      itm.tpid= buff.read_uint(16);
      this.itm.bnd= buff.read_bool();
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.itm.cnt= buff.read_uint(10);
     }
     // One flag gates the whole group from flvl through veriex_cnt; without it none of these
     // fields, nor the stone list, is read.
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.itm.flvl= buff.read_uint(5);
      this.itm.fpt= buff.read_uint(30);
      this.itm.fp= buff.read_uint(22);
      this.itm.exatt= (int)buff.read_uint(22);
      this.itm.flag= buff.read_uint(24);
       if(buff.read_bits_available() >= 3)
       {
      // Here the list is created before the count is read, the reverse of the other readers; the
      // result is the same because both happen only after the 3-bit check passes.
      this.itm.stn = new List<StoneInfo>();
       t_cnt_ = buff.read_uint(3);
       for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
       {
       StoneInfo stn_;
      stn_ = new StoneInfo();
      stn_.id= buff.read_uint(32);
      stn_.tpid= buff.read_uint(16);
      stn_.bnd= buff.read_bool();
      stn_.idx= buff.read_uint(3);
      stn_.is_active= (Cross.Variant)buff.read_bool();
      this.itm.stn.Add(stn_);
       }
       }
       if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.itm.veriex_cnt= buff.read_uint(3);
       }
     }
     // These flags are read for every res == 1 item, whether or not the group above was present.
     if(buff.read_bits_available() > 1 && buff.read_bool()){
     this.itm.addition_att = new AdditionAttInfo();
       itm.addition_att.att_id= buff.read_uint(32);
       itm.addition_att.att_lvl= buff.read_uint(32);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.itm.fh= buff.read_uint(5);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.itm.dura= buff.read_uint(16);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.itm.expire= buff.read_uint(32);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.itm.wh = new Wh();
       itm.bcnt= buff.read_uint(24);
       itm.kcnt= buff.read_uint(24);
       itm.brk= buff.read_bool();
     }
	 }
       else
       {
      // On any res other than 1 only this id follows.
      id = buff.read_uint(32);
        }
      }
     return this;
     }
   }
	/// <summary>
	/// Branches on a 4-bit tp; values 1 to 4 each read a different layout, and any other value
	/// reads nothing more.
	/// </summary>
	[MessagePortalAttribute(50106)]
    public class s2c_achieve_res:Protocol_base{
      
       public const ushort t_msg_type = 50106;
       public s2c_achieve_res()
       { 
           this.msg_type_ = 50106;
		}
		 public uint tp;
     public List<msg_ach> ach;
     public List<msg_curr> curr;
     public uint id;
     public uint tm;
     public msg_tar tar;

  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
     uint t_cnt2_ = 0;
    // A second counter pair is used for the nested target list so that the inner loop does not
    // overwrite the outer loop's position.
    uint write_cnt2_ = 0;
   if(buff.read_bits_available() >= 4){
   this.tp = buff.read_uint(4);
    if(tp == 1){
     if(buff.read_bits_available() >= 8)
     {
      // 8-bit count, so up to 255 entries of 43 bits each (id 10, tm 32, awd 1).
      t_cnt_ = buff.read_uint(8);
      ach = new List<msg_ach>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       msg_ach ach_;
      ach_ = new msg_ach();
      ach_.id= buff.read_uint(10);
      ach_.tm= buff.read_uint(32);
      ach_.awd= buff.read_bool();
      ach.Add(ach_);
      }
      }
      if(buff.read_bits_available() >= 8)
      {
      t_cnt_ = buff.read_uint(8);
      curr = new List<msg_curr>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       msg_curr curr_;
      curr_ = new msg_curr();
      curr_.id= buff.read_uint(10);
       if(buff.read_bits_available() >= 5)
       {
      // Each curr entry carries its own 5-bit target count, 0 to 31, so the size of an entry is
      // only known by reading it.
      t_cnt2_ = buff.read_uint(5);
       curr_.tar = new List<msg_tar>();
      for(write_cnt2_ = 0; write_cnt2_ < t_cnt2_; ++write_cnt2_)
      {
       msg_tar tar_;
      tar_ = new msg_tar();
      tar_.tid= buff.read_uint(16);
      // fin is a single bit, so it is always 0 or 1.
      tar_.fin= buff.read_uint(1);
       if(buff.read_bits_available() > 1 && buff.read_bool()){
        tar_.cnt= buff.read_uint(10);
       }
       curr_.tar.Add(tar_);
      }
       }
       curr.Add(curr_);
      }
      }
      }
      else if(tp == 2){
     // For tp 2, 3 and 4 the shared id field is read as 10 bits; tar is filled only for tp 3.
     this.id = buff.read_uint(10);
     this.tm = buff.read_uint(32);
      }
      else if(tp == 3){
     this.id = buff.read_uint(10);
       this.tar = new msg_tar();
       tar.tid= buff.read_uint(16);
       tar.fin= buff.read_uint(1);
        if(buff.read_bits_available() > 1 && buff.read_bool()){
         tar.cnt= buff.read_uint(10);
        }
      }
      else if(tp == 4){
     this.id = buff.read_uint(10);
      }
     }
     return this;
     }
   }
	/// <summary>
	/// Branches on a 4-bit tp, handling 1 through 14; each tp fills a different subset of the
	/// fields, and the rest keep their defaults.
	/// </summary>
	[MessagePortalAttribute(50108)]
    public class s2c_rmis_res:Protocol_base{
      
       public const ushort t_msg_type = 50108;
       public s2c_rmis_res()
       { 
           this.msg_type_ = 50108;
		}
		 public uint tp;
     public uint id;
     public uint cnt;
     public uint fincnt;
     public bool dalyawd;
     public List<rqual> rqual;
     public rqual rqual_obj;
     public List<uint> misids;
     public uint cd;
     public uint cid;
     public string name;
     public uint line;
     public uint mpid;
     public uint x;
     public uint y;
     public uint misid;
     public uint free_misinsure;
     public List<uint> insure_misids;
     public List<misskil_cds> misskil_cds;
     public List<mis_append> mis_append;
     public List<rmis_share> rmis_share;
     public uint rmisarryid;
     public uint next_reflush_tm;
     public List<msg_rmisarry> rmisarry;
     public uint rmis_id;
   /// <summary>
   /// These three keep -9999999 unless their tp path reads them: acpmis and finmis only in tp 13,
   /// each behind its own flag, and res only in tp 14.
   /// </summary>
   public int acpmis = -9999999;
     public int finmis = -9999999;
     public int res=-9999999;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   if(buff.read_bits_available() >= 4){
   this.tp = buff.read_uint(4);
    if(tp == 1){
     this.id = buff.read_uint(16);
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.cnt = buff.read_uint(6);
      this.fincnt = buff.read_uint(6);
      this.dalyawd = buff.read_bool();
     }
     if(buff.read_bits_available() >= 2)
     {
      // A 2-bit count allows at most 3 rqual entries, each 19 bits in this tp.
      t_cnt_ = buff.read_uint(2);
      this.rqual = new List<rqual>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       rqual rqual_;
      rqual_ = new rqual();
      rqual_.id= buff.read_uint(2);
      rqual_.qual= buff.read_uint(4);
      rqual_.failcnt= buff.read_uint(10);
      rqual_.freecnt= buff.read_uint(3);
      this.rqual.Add(rqual_);
      }
      }
      // This 4-bit count is read without an availability check and allows up to 15 ids of 15 bits
      // each.
      t_cnt_ = buff.read_uint(4);
      misids = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      misids.Add( buff.read_uint(15));
      }
     }
    else if(tp == 2){
     this.id = buff.read_uint(16);
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.cnt = buff.read_uint(4);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
     this.rqual_obj = new rqual();
       rqual_obj.id= buff.read_uint(2);
       // qual is 3 bits here but 4 bits in tp 1, so the entry layouts differ between the two tp
       // values.
       rqual_obj.qual= buff.read_uint(3);
       rqual_obj.failcnt= buff.read_uint(10);
       rqual_obj.freecnt= buff.read_uint(3);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      t_cnt_ = buff.read_uint(4);
      misids = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      misids.Add( buff.read_uint(15));
      }
     }
    }
    else if(tp == 3){
     this.id = buff.read_uint(8);
     this.cd = buff.read_uint(32);
    }
    else if(tp == 4){
     // For tp 4 the fields are read in a fixed order with no flags; x and y are 15 bits each, 0 to
     // 32767.
     this.cid = buff.read_uint(24);
     this.name = buff.read_str();
     this.line = buff.read_uint(8);
     this.mpid = buff.read_uint(16);
     this.x = buff.read_uint(15);
     this.y = buff.read_uint(15);
    }
    else if(tp == 5){
     this.misid = buff.read_uint(16);
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.free_misinsure = buff.read_uint(2);
     }
    }
    else if(tp == 6){
      // In tp 6 the id list comes first and is read without an availability check; the skill cd
      // list and free_misinsure follow behind their own flags.
      t_cnt_ = buff.read_uint(4);
      this.insure_misids = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      insure_misids.Add( buff.read_uint(15));
      }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
     if(buff.read_bits_available() >= 3)
     {
      t_cnt_ = buff.read_uint(3);
      this.misskil_cds = new List<misskil_cds>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       misskil_cds misskil_cds_;
      misskil_cds_ = new misskil_cds();
      misskil_cds_.id= buff.read_uint(8);
      misskil_cds_.cd= buff.read_uint(32);
      this.misskil_cds.Add(misskil_cds_);
      }
      }
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.free_misinsure = buff.read_uint(2);
     }
    }
    else if(tp == 7){
     this.id = buff.read_uint(8);
     this.cd = buff.read_uint(32);
    }
    else if(tp == 8){
     if(buff.read_bits_available() >= 4)
     {
     t_cnt_ = buff.read_uint(4);
     this.mis_append = new List<mis_append>();
     for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
     {
      mis_append mis_append_;
     mis_append_ = new mis_append();
     mis_append_.misid= buff.read_uint(16);
      // awd and goal are always allocated for each entry, so they are never null, but their fields
      // stay 0 when their flag is absent.
      mis_append_.awd = new awd();
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       mis_append_.awd.id= buff.read_uint(2);
       mis_append_.awd.qual= buff.read_uint(4);
      }
       mis_append_.goal = new goal();
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       mis_append_.goal.id= buff.read_uint(2);
       mis_append_.goal.qual= buff.read_uint(3);
      }
     this.mis_append.Add(mis_append_);
     }
     }
    }
    else if(tp == 9){
     this.id = buff.read_uint(16);
     this.cnt = buff.read_uint(6);
     this.fincnt = buff.read_uint(6);
    }
    else if(tp == 10){
     this.id = buff.read_uint(16);
     this.dalyawd = buff.read_bool();
    }
    else if(tp == 11){
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.id = buff.read_uint(16);
     }
     if(buff.read_bits_available() >= 3)
     {
      t_cnt_ = buff.read_uint(3);
      this.rmis_share = new List<rmis_share>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       rmis_share rmis_share_;
      rmis_share_ = new rmis_share();
      rmis_share_.id= buff.read_uint(16);
      rmis_share_.cnt= buff.read_uint(6);
      rmis_share_.fincnt= buff.read_uint(6);
      rmis_share_.dalyawd= buff.read_bool();
      this.rmis_share.Add(rmis_share_);
      }
      }
     }
    else if(tp == 12){
     this.rmisarryid = buff.read_uint(16);
     this.next_reflush_tm = buff.read_uint(32);
     // rmisarry stays null unless this flag is set; the 8-bit count allows up to 255 entries of 48
     // bits each.
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.rmisarry = new List<msg_rmisarry>();
       t_cnt_ = buff.read_uint(8);
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      msg_rmisarry rmisarry_;
      rmisarry_ = new msg_rmisarry();
      rmisarry_.rmis_id= buff.read_uint(16);
      rmisarry_.acpmis= buff.read_uint(16);
      rmisarry_.finmis= buff.read_uint(16);
      this.rmisarry.Add(rmisarry_);
      }
     }
    }
    else if(tp == 13){
     this.rmisarryid = buff.read_uint(16);
     this.rmis_id = buff.read_uint(16);
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      // The 16-bit value is cast to int, which cannot go negative, so a read value is always
      // distinguishable from the -9999999 default.
      this.acpmis = (int)buff.read_uint(16);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      this.finmis = (int)buff.read_uint(16);
     }
    }
    else if(tp == 14){
     this.rmisarryid = buff.read_uint(16);
     // Unlike acpmis and finmis, res here is read as a signed 16-bit value without a flag.
     this.res = buff.read_int(16);
     this.next_reflush_tm = buff.read_uint(32);
    }
     }
     return this;
     }
   }
	/// <summary>
	/// Branches on a 4-bit tp, handling 1 through 5; tp 3 carries the largest layout, several id
	/// lists followed by lvl and pt.
	/// </summary>
	[MessagePortalAttribute(50109)]
    public class s2c_dmis_res:Protocol_base{
      
       public const ushort t_msg_type = 50109;
       public s2c_dmis_res()
       { 
           this.msg_type_ = 50109;
		}
		 public uint tp;
     public uint id;
     public uint cnt;
     public uint pt;
     public List<uint> fin_ids;
     public List<prog> prog;
     public List<uint> acp_ids;
     public List<uint> awd_ids;
     public List<uint> gotawd;
     public uint lvl;
     public uint awdid;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   if(buff.read_bits_available() >= 4){
   this.tp = buff.read_uint(4);
    if(tp == 1){
     this.id = buff.read_uint(8);
     this.cnt = buff.read_uint(16);
     this.pt = buff.read_uint(16);
    }
    else if(tp == 2){
     this.id = buff.read_uint(8);
     this.pt = buff.read_uint(16);
    }
    else if(tp == 3){
     // Each list uses a 6-bit count, 0 to 63; fin_ids, prog, acp_ids and gotawd are read in that
     // order, with awd_ids between them behind an extra flag.
     if(buff.read_bits_available() >= 6)
     {
      t_cnt_ = buff.read_uint(6);
      fin_ids = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      fin_ids.Add( buff.read_uint(8));
      }
      }
      if(buff.read_bits_available() >= 6)
      {
      t_cnt_ = buff.read_uint(6);
      this.prog = new List<prog>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       prog prog_;
      prog_ = new prog();
      prog_.id= buff.read_uint(8);
      prog_.cnt= buff.read_uint(16);
      this.prog.Add(prog_);
      }
      }
      if(buff.read_bits_available() >= 6)
      {
      t_cnt_ = buff.read_uint(6);
      acp_ids = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      acp_ids.Add( buff.read_uint(8));
      }
      }
      if(buff.read_bits_available() > 1 && buff.read_bool()){
      if(buff.read_bits_available() >= 6)
      {
      t_cnt_ = buff.read_uint(6);
      awd_ids = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      awd_ids.Add( buff.read_uint(8));
      }
      }
      }
      if(buff.read_bits_available() >= 6)
      {
      t_cnt_ = buff.read_uint(6);
      this.gotawd = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      // gotawd entries are 4 bits each, so each value is 0 to 15.
      gotawd.Add( buff.read_uint(4));
      }
      }
      // lvl and pt are read unconditionally after the lists, so they are only correct if every
      // list above consumed exactly its bits.
      this.lvl = buff.read_uint(10);
      this.pt = buff.read_uint(16);
    }
    else if(tp == 4){
     this.awdid = buff.read_uint(4);
    }
    else if(tp == 5){
     this.id = buff.read_uint(8);
    }
     }
     return this;
     }
   }
	/// <summary>
	/// For res equal to 1 reads a misacept built from a 15-bit misid followed by optional parts,
	/// each behind its own flag in a fixed order.
	/// </summary>
	[MessagePortalAttribute(50110)]
    public class s2c_accept_mis_res:Protocol_base{
      
       public const ushort t_msg_type = 50110;
       public s2c_accept_mis_res()
       { 
           this.msg_type_ = 50110;
		}
		 public misacept mis;
	 /// <summary>
	 /// Stays at -9999999 when fewer than 16 bits follow the header; mis stays null unless res is
	 /// 1.
	 /// </summary>
	 public int res=-9999999;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   if(buff.read_bits_available() >= 16){
   
     res = buff.read_int(16);
        if(res == 1){
       
       mis = new misacept();
     mis.misid= buff.read_uint(15);
     if(buff.read_bits_available() > 1 && buff.read_bool()){
       mis.cntleft= buff.read_uint(7);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
     if(buff.read_bits_available() >= 4)
     {
      // 4-bit count, at most 15 entries of 25 bits each (monid 16, cnt 9, so cnt is at most 511);
      // colm uses the same layout.
      t_cnt_ = buff.read_uint(4);
       mis.km = new List<km>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       km km_;
      km_ = new km();
      km_.monid= buff.read_uint(16);
      km_.cnt= buff.read_uint(9);
      mis.km.Add(km_);
      }
      }
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
     if(buff.read_bits_available() >= 4)
     {
      t_cnt_ = buff.read_uint(4);
       mis.colm = new List<colm>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       colm colm_;
      colm_ = new colm();
      colm_.monid= buff.read_uint(16);
      colm_.cnt= buff.read_uint(9);
      mis.colm.Add(colm_);
      }
      }
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      mis.kp= buff.read_uint(7);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      mis.pzkp= buff.read_uint(7);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      // pzckp is a single bit, so only 0 or 1.
      mis.pzckp= buff.read_uint(1);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
      mis.fintm= buff.read_uint(32);
     }
     if(buff.read_bits_available() > 1 && buff.read_bool()){
       mis.mis_skil= buff.read_uint(8);
     }
      }
     }
     return this;
     }
   }
	/// <summary>
	/// For res equal to 1 reads a 15-bit misid and an optional list of 10-bit values behind a flag.
	/// </summary>
	[MessagePortalAttribute(50111)]
    public class s2c_comit_mis_res:Protocol_base{
      
       public const ushort t_msg_type = 50111;
       public s2c_comit_mis_res()
       { 
           this.msg_type_ = 50111;
		}
		 public uint misid;
     public List<uint> achives;
	 public int res=-9999999;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   if(buff.read_bits_available() >= 16){
   
     res = buff.read_int(16);
        if(res == 1){
       
     misid = buff.read_uint(15);
     if(buff.read_bits_available() > 1 && buff.read_bool()){
     if(buff.read_bits_available() >= 8)
     {
      // 8-bit count, so up to 255 values of 10 bits each, 0 to 1023.
      t_cnt_ = buff.read_uint(8);
      achives = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      achives.Add( buff.read_uint(10));
      }
      }
     }
      }
     }
     return this;
     }
   }
	/// <summary>
	/// Reads two lists in turn, each guarded by its own availability check rather than by a flag.
	/// </summary>
	[MessagePortalAttribute(50112)]
    public class s2c_get_fined_mis_state_res:Protocol_base{
      
       public const ushort t_msg_type = 50112;
       public s2c_get_fined_mis_state_res()
       { 
           this.msg_type_ = 50112;
		}
		
public class misfinedC
{
public uint misid;
public uint cntleft;
}
		 public List<misfinedC> misfined;
     public List<uint> unfined;
  public override byte[] writebyte()
  {
		 
		base.writebyte();
		
        return ms.OutByte();
    }
   public override Iclient_requst readbyte(BitsArray buff)
   {
	   base.readbyte(buff);
    uint t_cnt_ = 0;
    uint write_cnt_ = 0;
   // The test is strictly greater than 8, so with exactly 8 bits left the count is not read and
   // misfined stays null; with 9 bits it is read.
   if(buff.read_bits_available() > 8){
   
      t_cnt_ = buff.read_uint(8);
      misfined = new List<misfinedC>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
       misfinedC misfined_;
      misfined_ = new misfinedC();
      // An entry takes 16 or 23 bits depending on its cntleft flag, so the count alone does not
      // fix how many bits the list spans.
      misfined_.misid= buff.read_uint(15);
      if(buff.read_bits_available() > 1 && buff.read_bool()){
       misfined_.cntleft= buff.read_uint(7);
      }
      misfined.Add(misfined_);
      }
    }
     // Uses the same strict test; unfined entries are 12 bits each, 0 to 4095, so a count of 10
     // consumes 120 bits.
     if(buff.read_bits_available() > 8){
     
      t_cnt_ = buff.read_uint(8);
      unfined = new List<uint>();
      for(write_cnt_ = 0; write_cnt_ < t_cnt_; ++write_cnt_)
      {
      unfined.Add( buff.read_uint(12));
      }
      }
     return this;
     }
   }
}
