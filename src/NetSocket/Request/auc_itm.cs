namespace NetSocket.Request
{
	using NetSocket;
		
	/// <summary>
	/// Shared auction entry, used both as the base of several auction replies and as a list
	/// element. Money fields start at -9999999 so that an optional field that was not sent can be
	/// told apart from a sent zero.
	/// </summary>
	public class auc_itm : Protocol_base
	{
		/// <summary>
		/// auction type
		/// </summary>
		public uint auctp;
		/// <summary>
		/// item id
		/// </summary>
		public uint itmid;
		/// <summary>
		/// timestamp
		/// </summary>
		public uint tm;
		/// <summary>
		/// readd
		/// </summary>
		public bool readd;
		/// <summary>
		/// cid
		/// </summary>
		public uint cid;
		/// <summary>
		/// itm
		/// </summary>
		public ItemInfo itm;
		/// <summary>
		/// gld
		/// </summary>
		public int gld = -9999999;
		/// <summary>
		/// yb
		/// </summary>
		public int yb = -9999999;
		/// <summary>
		/// yb_bid
		/// </summary>
		public int yb_bid = -9999999;
		/// <summary>
		/// gld_bid
		/// </summary>
		public int gld_bid = -9999999;
		/// <summary>
		/// yb_cost
		/// </summary>
		public int yb_cost = -9999999;
		/// <summary>
		/// gld_cost
		/// </summary>
		public int gld_cost = -9999999;
	}
}
