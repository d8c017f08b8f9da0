/*
 * Proxy for one lookup, GetSingleOne, which sends a single string under the key "str" and yields
 * one IHashObject. The callback overload passes that object to onSuccess, and the other overload
 * returns it.
 */
using System;
using Carpa.Collections;
namespace CarpaServer.Base.Proxy
{
	public class BtypeSelectorByCustomServiceProxy : Carpa.Net.PageServiceProxy
	{
		public BtypeSelectorByCustomServiceProxy() : base("CarpaServer/CarpaServer.Base.BtypeSelectorByCustomService.ajax")
		{
		}
		
		public void GetSingleOne(
		/* param */System.String str,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess
		)
		{
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetSingleOne",
				new Carpa.Collections.HashObject(new string[] { "str" }, str),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct overload: returns the IHashObject from Invoke instead of calling back.
		/// </summary>
		public Carpa.Collections.IHashObject GetSingleOne(
		/* param */System.String str
		)
		{
			return this.Invoke<Carpa.Collections.IHashObject>(
				"GetSingleOne",
				new Carpa.Collections.HashObject(new string[] { "str" }, str)
			);
		}
	}
}
