/*
 * Proxy for GetGridSourceLike, which sends one IHashObject under the key "paramobj" and yields an
 * IList. It is offered in both callback and direct forms.
 */
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Common.Proxy
{
	public class SelectPriceRuleBillServiceProxy : Carpa.Net.PageServiceProxy
	{
		public SelectPriceRuleBillServiceProxy() : base("CarpaServer/CarpaServer.Common.SelectPriceRuleBillService.ajax")
		{
		}
		
		/// <summary>
		/// Callback overload: the list is handed to onSuccess, and the method returns nothing.
		/// </summary>
		public void GetGridSourceLike(
		/* param */Carpa.Collections.IHashObject paramobj,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetGridSourceLike",
				new Carpa.Collections.HashObject(new string[] { "paramobj" }, paramobj),
				onSuccess
			);
		}
		
		/// <summary>
		/// Direct overload: returns the IList from Invoke for the same name and argument.
		/// </summary>
		public System.Collections.IList GetGridSourceLike(
		/* param */Carpa.Collections.IHashObject paramobj
		)
		{
			return this.Invoke<System.Collections.IList>(
				"GetGridSourceLike",
				new Carpa.Collections.HashObject(new string[] { "paramobj" }, paramobj)
			);
		}
	}
}
