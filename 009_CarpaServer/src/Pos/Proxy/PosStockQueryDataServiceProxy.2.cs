/*
 * Client proxy for four stock queries, each callback-only and each sending a database string
 * first. Three of them yield an IList and one yields an IHashObject; all results reach the caller
 * through onSuccess. Each method builds its HashObject from a key array and values in matching
 * order, so a new parameter must go at the same position in both.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
namespace CarpaServer.Pos.Proxy
{
	public class PosStockQueryDataServiceProxy : Carpa.Net.PageServiceProxy
	{
		public PosStockQueryDataServiceProxy() : base("CarpaServer/CarpaServer.Pos.PosStockQueryDataService.ajax")
		{
		}
		
		/// <summary>
		/// Sends four strings. checklimit travels as a string, not as a number or a boolean.
		/// </summary>
		public void GetStockInfoList(
		/* param */System.String database,
		/* param */System.String eid,
		/* param */System.String keyword,
		/* param */System.String checklimit,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetStockInfoList",
				new Carpa.Collections.HashObject(new string[] { "database", "eid", "keyword", "checklimit" }, database, eid, keyword, checklimit),
				onSuccess
			);
		}
		
		/// <summary>
		/// This call and GetGoodsStocksListByUserCodes send the same two keys, "database" and
		/// "parms". Only the method name passed to Invoke tells them apart.
		/// </summary>
		public void GetGoodsStocksList(
		/* param */System.String database,
		/* param */System.String parms,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetGoodsStocksList",
				new Carpa.Collections.HashObject(new string[] { "database", "parms" }, database, parms),
				onSuccess
			);
		}
		
		public void GetGoodsStocksListByUserCodes(
		/* param */System.String database,
		/* param */System.String parms,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess
		)
		{
			this.Invoke<System.Collections.IList>(
				"GetGoodsStocksListByUserCodes",
				new Carpa.Collections.HashObject(new string[] { "database", "parms" }, database, parms),
				onSuccess
			);
		}
		
		/// <summary>
		/// The widest call here, with ten values that mix strings with the Int32 fields itemid,
		/// iscombined and stockqueryrang. The key array must list all ten names in the same order
		/// as the values. The single result arrives as an IHashObject.
		/// </summary>
		public void GetGoodsStockQtyWithCustItem(
		/* param */System.String database,
		/* param */System.String ptypeid,
		/* param */System.String ktypeid,
		/* param */System.Int32 itemid,
		/* param */System.Int32 iscombined,
		/* param */System.String producedate,
		/* param */System.String validdate,
		/* param */System.String goodsnumber,
		/* param */System.String etypeid,
		/* param */System.Int32 stockqueryrang,
		/* on complete */Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess
		)
		{
			this.Invoke<Carpa.Collections.IHashObject>(
				"GetGoodsStockQtyWithCustItem",
				new Carpa.Collections.HashObject(new string[] { "database", "ptypeid", "ktypeid", "itemid", "iscombined", "producedate", "validdate", "goodsnumber", "etypeid", "stockqueryrang" }, database, ptypeid, ktypeid, itemid, iscombined, producedate, validdate, goodsnumber, etypeid, stockqueryrang),
				onSuccess
			);
		}
	}
}
