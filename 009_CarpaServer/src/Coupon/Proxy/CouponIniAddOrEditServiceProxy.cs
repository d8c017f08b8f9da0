/*
 * Client proxy for coupon-code editing calls. Every operation comes in two overloads that share
 * one method name and key list. One overload passes onSuccess to Invoke and returns nothing; the
 * other returns the typed result of Invoke directly. Update and Insert send the same IHashObject
 * under the same key "couponCodeInfo", so the method name string is the only thing that separates
 * them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Coupon.Proxy
{
	public class CouponIniAddOrEditServiceProxy : Carpa.Net.PageServiceProxy
	{
		/// <summary>
		/// The path given here is the only endpoint information this class supplies. Each operation
		/// below passes just a method name and its arguments.
		/// </summary>
		public CouponIniAddOrEditServiceProxy() : base("CarpaServer/CarpaServer.Coupon.CouponIniAddOrEditService.ajax")
		{
		}
		
		/// <summary>
		/// Sends the code string and the record id together. The keys "couponCodes" and "id" are
		/// listed in the same order as the two values.
		/// </summary>
		public void IsExistsCouponCodes(
		/* param */System.String couponCodes,
		/* param */System.Int32 id,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"IsExistsCouponCodes",
				new Carpa.Collections.HashObject(new string[] { "couponCodes", "id" }, couponCodes, id),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct form of the existence check: returns the IList instead of calling back.
		/// </summary>
		public System.Collections.IList IsExistsCouponCodes(
		/* param */System.String couponCodes,
		/* param */System.Int32 id
		)
		{
			return this.Invoke<System.Collections.IList>(
				"IsExistsCouponCodes",
				new Carpa.Collections.HashObject(new string[] { "couponCodes", "id" }, couponCodes, id)
			);
		}
		
		/// <summary>
		/// Update and Insert send identical arguments. Only the name string differs, so changing it
		/// changes which operation is requested.
		/// </summary>
		public void Update(
		/* param */Carpa.Collections.IHashObject couponCodeInfo,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess
		)
		{
			this.Invoke<System.Boolean>(
				"Update",
				new Carpa.Collections.HashObject(new string[] { "couponCodeInfo" }, couponCodeInfo),
				onSuccess
			);
		}
		
		/// <summary>
		/// Returns the boolean from Invoke directly.
		/// </summary>
		public System.Boolean Update(
		/* param */Carpa.Collections.IHashObject couponCodeInfo
		)
		{
			return this.Invoke<System.Boolean>(
				"Update",
				new Carpa.Collections.HashObject(new string[] { "couponCodeInfo" }, couponCodeInfo)
			);
		}
		
		/// <summary>
		/// Insert form of the same call. Its argument shape matches Update exactly.
		/// </summary>
		public void Insert(
		/* param */Carpa.Collections.IHashObject couponCodeInfo,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess
		)
		{
			this.Invoke<System.Boolean>(
				"Insert",
				new Carpa.Collections.HashObject(new string[] { "couponCodeInfo" }, couponCodeInfo),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct form of Insert, returning the boolean from Invoke.
		/// </summary>
		public System.Boolean Insert(
		/* param */Carpa.Collections.IHashObject couponCodeInfo
		)
		{
			return this.Invoke<System.Boolean>(
				"Insert",
				new Carpa.Collections.HashObject(new string[] { "couponCodeInfo" }, couponCodeInfo)
			);
		}
		
		/// <summary>
		/// Sends the stypeid string and reports a boolean flag through onSuccess.
		/// </summary>
		public void GetIniSflag(
		/* param */System.String stypeid,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Boolean> onSuccess
		)
		{
			this.Invoke<System.Boolean>(
				"GetIniSflag",
				new Carpa.Collections.HashObject(new string[] { "stypeid" }, stypeid),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct form of GetIniSflag, returning the boolean from Invoke.
		/// </summary>
		public System.Boolean GetIniSflag(
		/* param */System.String stypeid
		)
		{
			return this.Invoke<System.Boolean>(
				"GetIniSflag",
				new Carpa.Collections.HashObject(new string[] { "stypeid" }, stypeid)
			);
		}
		
		/// <summary>
		/// Sends an Int32 id and passes the resulting IHashObject to the callback.
		/// </summary>
		public void GetCodeState(
		/* param */System.Int32 id,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess
		)
		{
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetCodeState",
				new Carpa.Collections.HashObject(new string[] { "id" }, id),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct form of GetCodeState, returning the IHashObject from Invoke.
		/// </summary>
		public Carpa.Collections.IHashObject GetCodeState(
		/* param */System.Int32 id
		)
		{
			return this.Invoke<Carpa.Collections.IHashObject>(
				"GetCodeState",
				new Carpa.Collections.HashObject(new string[] { "id" }, id)
			);
		}
		
		/// <summary>
		/// The branch (stypeid) of the warehouse, as the opening pages ask for it.
		/// </summary>
		public void GetStypeid(
		/* param */System.String ktypeid,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.String> onSuccess
		)
		{
			this.Invoke<System.String>(
				"GetStypeid",
				new Carpa.Collections.HashObject(new string[] { "ktypeid" }, ktypeid),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct form of GetStypeid: returns the string from Invoke rather than passing it to
		/// onSuccess.
		/// </summary>
		public System.String GetStypeid(
		/* param */System.String ktypeid
		)
		{
			return this.Invoke<System.String>(
				"GetStypeid",
				new Carpa.Collections.HashObject(new string[] { "ktypeid" }, ktypeid)
			);
		}
	}
}
