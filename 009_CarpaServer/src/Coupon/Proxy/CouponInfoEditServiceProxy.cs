/*
 * Client proxy for the CouponInfoEditService ajax path, with one save call and four queries that
 * each come in two forms: one that passes the typed reply to a callback and one that returns it
 * directly. Both forms of a query use the same remote method name and argument keys, so the server
 * gets the same request either way.
 */
namespace CarpaServer.Coupon.Proxy
{
	/// <summary>
	/// CouponInfoEditService 客户端代理。
	/// </summary>
	public class CouponInfoEditServiceProxy : global::Carpa.Net.PageServiceProxy
	{
	
		/// <summary>
		/// 初始化 <see cref="T:CouponInfoEditServiceProxy" /> 类的新实例。
		/// </summary>
		public CouponInfoEditServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponInfoEditService.ajax")
		{
		}
		
		/// <summary>
		/// 保存数据。
		/// </summary>
		public void saveData(global::Carpa.Collections.IHashObject data, global::Carpa.Net.WebServiceSucceedEventHandler onSuccess)
		{
			const string MTD__NAME = "saveData";
			// The data object is sent under the literal key "data"; renaming the parameter does
			// not change the key.
			Invoke(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"data"}, new object[]{data}), onSuccess, null);
		}
		
		/// <summary>
		/// 检查表填写的数据是否存在。返回的IHashObject中的Key值代表返回的参数name。返回值name为：PercentRemind、CashRemind、CashRedeemTotalAmountRemind、CouponCode、CashRedeemIsPTyperemind。
		/// </summary>
		public void GetCheckData(global::System.Collections.IList data, string tablename, string typeid, string excludeTypeId, global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			const string MTD__NAME = "GetCheckData";
			// Each key string sits at the same index as its value, so reordering one array without
			// the other would pair the wrong names and values.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"data","tablename","typeid","excludeTypeId"}, new object[]{data,tablename,typeid,excludeTypeId}), onSuccess, null);
		}
		
		/// <summary>
		/// 检查表填写的数据是否存在。返回的IHashObject中的Key值代表返回的参数name。返回值name为：PercentRemind、CashRemind、CashRedeemTotalAmountRemind、CouponCode、CashRedeemIsPTyperemind。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public global::Carpa.Collections.IHashObject GetCheckData(global::System.Collections.IList data, string tablename, string typeid, string excludeTypeId)
		{
			const string MTD__NAME = "GetCheckData";
			// Blocking form of the call above; the typed Invoke returns the IHashObject reply
			// rather than passing it to a callback.
			return Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"data","tablename","typeid","excludeTypeId"}, new object[]{data,tablename,typeid,excludeTypeId}));
		}
		
		/// <summary>
		/// 取得行数据。
		/// </summary>
		public void GetRowData(string filter, string tablename, global::Carpa.Net.WebServiceSucceedEventHandler<global::Carpa.Collections.IHashObject> onSuccess)
		{
			const string MTD__NAME = "GetRowData";
			// filter and tablename are sent as given; nothing on this side checks them.
			Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"filter","tablename"}, new object[]{filter,tablename}), onSuccess, null);
		}
		
		/// <summary>
		/// 取得行数据。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public global::Carpa.Collections.IHashObject GetRowData(string filter, string tablename)
		{
			const string MTD__NAME = "GetRowData";
			// Same filter and tablename keys as the callback form, with the IHashObject reply
			// returned.
			return Invoke<global::Carpa.Collections.IHashObject>(MTD__NAME, new global::Carpa.Collections.HashObject(new string[]{"filter","tablename"}, new object[]{filter,tablename}));
		}
		
		/// <summary>
		/// 取得客户最大销售金额。
		/// </summary>
		public void GetSaleMinValue(global::Carpa.Net.WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			const string MTD__NAME = "GetSaleMinValue";
			// No arguments are needed, so an empty HashObject is sent; the reply is typed decimal.
			Invoke<decimal>(MTD__NAME, new global::Carpa.Collections.HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// 取得客户最大销售金额。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public decimal GetSaleMinValue()
		{
			const string MTD__NAME = "GetSaleMinValue";
			return Invoke<decimal>(MTD__NAME, new global::Carpa.Collections.HashObject());
		}
		
		/// <summary>
		/// 优惠券折扣多出控制标志。
		/// </summary>
		public void GetDiscountConfiguration(global::Carpa.Net.WebServiceSucceedEventHandler<int> onSuccess)
		{
			const string MTD__NAME = "GetDiscountConfiguration";
			// Empty argument set again; the callback receives the reply as int.
			Invoke<int>(MTD__NAME, new global::Carpa.Collections.HashObject(), onSuccess, null);
		}
		
		/// <summary>
		/// 优惠券折扣多出控制标志。
		/// </summary>
		/// <exception cref="T:ServiceException">发生服务异常。</exception>
		public int GetDiscountConfiguration()
		{
			const string MTD__NAME = "GetDiscountConfiguration";
			// Returns the int reply directly.
			return Invoke<int>(MTD__NAME, new global::Carpa.Collections.HashObject());
		}
	}
}
