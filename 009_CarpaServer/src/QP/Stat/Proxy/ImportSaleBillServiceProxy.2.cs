/*
 * Proxy with two calls: a five-string configuration save, and DoSaveInput, which takes one
 * IHashObject under the key "par". Both use the non-generic Invoke, so neither hands a result back
 * to the caller.
 */
using System;
using Carpa.Collections;
namespace CarpaServer.QP.Stat.Proxy
{
	public class ImportSaleBillServiceProxy : Carpa.Net.PageServiceProxy
	{
		public ImportSaleBillServiceProxy() : base("CarpaServer/CarpaServer.QP.Stat.ImportSaleBillService.ajax")
		{
		}
		
		/// <summary>
		/// The five keys are listed in the same order as the five string values that follow them.
		/// </summary>
		public void SaveUserConfigData(
		/* param */System.String url,
		/* param */System.String loadbilltype,
		/* param */System.String begindate,
		/* param */System.String loadbillstate,
		/* param */System.String nflag,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler onSuccess
		)
		{
			this.Invoke(
				"SaveUserConfigData",
				new Carpa.Collections.HashObject(new string[] { "url", "loadbilltype", "begindate", "loadbillstate", "nflag" }, url, loadbilltype, begindate, loadbillstate, nflag),
				onSuccess
			);
		}
		
		/// <summary>
		/// Callback overload using the non-generic handler, so onSuccess carries no typed value.
		/// </summary>
		public void DoSaveInput(
		/* param */Carpa.Collections.IHashObject par,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler onSuccess
		)
		{
			this.Invoke(
				"DoSaveInput",
				new Carpa.Collections.HashObject(new string[] { "par" }, par),
				onSuccess
			);
		}
		
		/// <summary>
		/// Overload without a callback: it calls Invoke and returns nothing, so the caller gets no
		/// result in either form.
		/// </summary>
		public void DoSaveInput(
		/* param */Carpa.Collections.IHashObject par
		)
		{
			this.Invoke(
				"DoSaveInput",
				new Carpa.Collections.HashObject(new string[] { "par" }, par)
			);
		}
	}
}
