/*
 * Client proxy for the PosCouponCodeService ajax path; every call passes the server's typed reply
 * to the supplied callback instead of returning it. Each call takes a database string that is
 * forwarded as an ordinary argument along with the rest.
 */
namespace CarpaServer.Pos.Proxy
{
	/// <summary>
	/// PosCouponCodeService 客户端代理。
	/// </summary>
	public class PosCouponCodeServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:PosCouponCodeServiceProxy" /> 类的新实例。
		/// </summary>
		public PosCouponCodeServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosCouponCodeService.ajax")
		{
		}

		public void GetCodeInfo(string code, int posid, string database, int isOutBackBill, global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			const string MTD__NAME = "GetCodeInfo";
			// The POS id goes under the key "posid"; GetCodeInfoes sends its id under "posId", as
			// written there.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"code","posid","database","isOutBackBill"}, new object[]{code,posid,database,isOutBackBill}), onSuccess, null);
		}

		public void GetCodeInfoes(string code, int posId, string database, int isOutBackBill, global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			const string MTD__NAME = "GetCodeInfoes";
			// Same arguments as GetCodeInfo, but the reply is typed as an IList rather than a
			// single IHashObject.
			Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"code","posId","database","isOutBackBill"}, new object[]{code,posId,database,isOutBackBill}), onSuccess, null);
		}

		public void GetExchangePTypeData(int ctypeid, string database, global::Carpa.Net.WebServiceSucceedEventHandler<global::System.Collections.IList> onSuccess)
		{
			const string MTD__NAME = "GetExchangePTypeData";
			// ctypeid is boxed as int and sent with the database name; the reply is an IList.
			Invoke<global::System.Collections.IList>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"ctypeid","database"}, new object[]{ctypeid,database}), onSuccess, null);
		}

		public void GetCouponAtypeID(string database, global::Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			const string MTD__NAME = "GetCouponAtypeID";
			// Only the database name is sent; the reply is read as an int.
			Invoke<int>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"database"}, new object[]{database}), onSuccess, null);
		}

		public void DoGenerateCouponBill(string database, string eid, string paramjson, global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			const string MTD__NAME = "DoGenerateCouponBill";
			// paramjson is sent as a plain string; this proxy does not parse or check it.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"database","eid","paramjson"}, new object[]{database,eid,paramjson}), onSuccess, null);
		}
	}
}
