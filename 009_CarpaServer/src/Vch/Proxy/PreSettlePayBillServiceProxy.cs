/*
 * Client proxy for the PreSettlePayBillService ajax path, built on MoneyBillServiceProxy rather
 * than directly on PageServiceProxy. Each query comes as a callback overload and a direct-return
 * overload that build identical HashObject arguments. Two argument styles appear:
 * GetBtypeArApTotal and GetBtypeArApTotalByCID take separate strings that become one key each,
 * while GetArApFromBType and GetBtypeArApByCID take a caller-built IHashObject and wrap it under
 * the single key param.
 */
using System;
using Carpa.Net;
using Carpa.Collections;

namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	///预收/预付款单
	/// </summary>
	public class PreSettlePayBillServiceProxy : MoneyBillServiceProxy
	{
		/// <summary>
		/// The path goes to the string constructor of MoneyBillServiceProxy, so this class depends
		/// on that base accepting a service path.
		/// </summary>
		public PreSettlePayBillServiceProxy():
			base("CarpaServer/CarpaServer.Vch.PreSettlePayBillService.ajax")
		{
		}
		
		/// <summary>
		///取得往来单位的余额
		/// </summary>
		/// <param name="btypeid">往来单位编号</param>
		/// <param name="stypeid">账套编号</param>		
		public void GetBtypeArApTotal (string btypeid, string stypeid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			this.Invoke<IHashObject>("GetBtypeArApTotal", new HashObject(new string[] { "btypeid", "stypeid" }, new object[] { btypeid, stypeid }), onSuccess, null);
		}
		
		/// <summary>
		///取得往来单位的余额
		/// </summary>
		/// <param name="btypeid">往来单位编号</param>
		/// <param name="stypeid">账套编号</param>		
		public IHashObject GetBtypeArApTotal (string btypeid, string stypeid)
		{
			return this.Invoke<IHashObject>("GetBtypeArApTotal", new HashObject(new string[] { "btypeid", "stypeid" }, new object[] { btypeid, stypeid }));
		}
		
		/// <summary>
		///通过往来单位、账户计算应收应付余额
		/// </summary>
		/// <param name="btypeid">往来单位编号</param>
		/// <param name="stypeid">账套编号</param>
		/// <param name="cid">账户编号</param>
		public void GetBtypeArApTotalByCID (string btypeid, string stypeid, string cid, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// Three keys, btypeid, stypeid and cid, are matched by position with the three
			// arguments; the result is an IHashObject, the same type GetBtypeArApTotal returns.
			this.Invoke<IHashObject>("GetBtypeArApTotalByCID", new HashObject(new string[] { "btypeid", "stypeid", "cid" }, new object[] { btypeid, stypeid, cid }), onSuccess, null);
		}
		
		/// <summary>
		///通过往来单位、账户计算应收应付余额
		/// </summary>
		/// <param name="btypeid">往来单位编号</param>
		/// <param name="stypeid">账套编号</param>
		/// <param name="cid">账户编号</param>
		public IHashObject GetBtypeArApTotalByCID (string btypeid, string stypeid, string cid)
		{
			return this.Invoke<IHashObject>("GetBtypeArApTotalByCID", new HashObject(new string[] { "btypeid", "stypeid", "cid" }, new object[] { btypeid, stypeid, cid }));
		}
		
		/// <summary>
		///取得往来单位的余额
		/// </summary>
		
		public void GetArApFromBType (IHashObject param, WebServiceSucceedEventHandler<IHashObject> onSuccess)
		{
			// The caller's param object is stored as one value, so its own keys stay nested under
			// param rather than being merged into the outer HashObject.
			this.Invoke<IHashObject>("GetArApFromBType", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
		}
		
		/// <summary>
		///取得往来单位的余额
		/// </summary>
		
		public IHashObject GetArApFromBType (IHashObject param)
		{
			return this.Invoke<IHashObject>("GetArApFromBType", new HashObject(new string[] { "param" }, new object[] { param }));
		}
		
		/// <summary>
		///取得往来单位余额
		/// </summary>
		
		public void GetBtypeArApByCID (IHashObject param, WebServiceSucceedEventHandler<decimal> onSuccess)
		{
			// Unlike the other balance calls, the result is typed decimal, so Invoke<decimal>
			// yields a plain number instead of a hash.
			this.Invoke<decimal>("GetBtypeArApByCID", new HashObject(new string[] { "param" }, new object[] { param }), onSuccess, null);
		}
		
		/// <summary>
		///取得往来单位余额
		/// </summary>
		
		public decimal GetBtypeArApByCID (IHashObject param)
		{
			return this.Invoke<decimal>("GetBtypeArApByCID", new HashObject(new string[] { "param" }, new object[] { param }));
		}
		
		/// <summary>
		///是否校验校验实时账户余额
		/// </summary>
		
		public void IfValidateAccount (WebServiceSucceedEventHandler<Boolean> onSuccess)
		{
			// Takes no arguments, so an empty HashObject is passed and the answer is a Boolean.
			this.Invoke<Boolean>("IfValidateAccount", new HashObject(), onSuccess, null);
		}
		
		/// <summary>
		///是否校验校验实时账户余额
		/// </summary>
		
		public Boolean IfValidateAccount ()
		{
			return this.Invoke<Boolean>("IfValidateAccount", new HashObject());
		}
	}
}
