using global::System;

using global::System.Net;

using global::System.Collections;

using global::System.Collections.Generic;

using global::Carpa;

using global::Carpa.Net;

using global::Carpa.Data;

using global::Carpa.Collections;



namespace CarpaServer.Base.Proxy

{

	/// <summary>

	/// 自定义类

	///</summary>

	#region PriceBaseDataServiceProxy



	public class PriceBaseDataServiceProxy : PageServiceProxy

	{



		/// <summary>
		/// Every Invoke in this proxy goes to this one service path, so each operation name below
		/// must exist on that service.
		/// </summary>
		public PriceBaseDataServiceProxy() : base("CarpaServer/CarpaServer.Base.PriceBaseDataService.ajax") { }


		#region GetSysBaseAccountCurrency



		/// <summary>

		/// 获取币种对象

		/// </summary>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void GetSysBaseAccountCurrency(WebServiceSucceedEventHandler<IHashObject>  onSuccess)

		{

			// An empty HashObject is passed rather than null because the operation takes no
			// parameters. The result reaches the caller only through onSuccess, and the fourth
			// argument stays null.
			base.Invoke("GetSysBaseAccountCurrency", new  HashObject(), onSuccess, null);

		}



		/// <summary>

		/// 获取币种对象

		/// </summary>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public IHashObject GetSysBaseAccountCurrency()

		{

			// Blocking counterpart of the callback call above. It uses the same operation name, so
			// a rename must touch both overloads.
			return base.Invoke<IHashObject>("GetSysBaseAccountCurrency", new  HashObject());

		}





		#endregion



		#region SearchExpOrCom



		/// <summary>

		/// 快速查询单位和快递公司

		/// </summary>

		/// <param name="filterStr">filterStr</param>

		/// <param name="ntype">ntype</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void SearchExpOrCom(string  filterStr, string  ntype, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// The names array and the values array pair by position: "filterStr" carries filterStr
			// and "ntype" carries ntype. Reordering one array without the other swaps the values
			// sent.
			base.Invoke("SearchExpOrCom", new  HashObject(new string[] { "filterStr", "ntype" },new object[] { filterStr, ntype }), onSuccess, null);

		}



		/// <summary>

		/// 快速查询单位和快递公司

		/// </summary>

		/// <param name="filterStr">filterStr</param>

		/// <param name="ntype">ntype</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public System.Collections.IList SearchExpOrCom(string  filterStr, string  ntype)

		{

			// Sends the same keys in the same order as the callback overload, so both forms hit
			// the same operation with the same arguments.
			return base.Invoke<System.Collections.IList>("SearchExpOrCom", new  HashObject(new string[] { "filterStr", "ntype" },new object[] { filterStr, ntype }));

		}





		#endregion



		#region GetPriceBaseBillData



		/// <summary>

		/// 获取所有行数据

		/// </summary>

		/// <param name="pricebillindexid">pricebillindexid</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void GetPriceBaseBillData(string  pricebillindexid, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			base.Invoke("GetPriceBaseBillData", new  HashObject(new string[] { "pricebillindexid" },new object[] { pricebillindexid }), onSuccess, null);

		}





		#endregion



		#region GetPriceBaseBillDataByCount



		/// <summary>

		/// 获取指定行数据

		/// </summary>

		/// <param name="pricebillindexid">pricebillindexid</param>

		/// <param name="top">top</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void GetPriceBaseBillDataByCount(string  pricebillindexid, int  top, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// top is sent as a boxed int, not as a string, under the key "top" next to the id.
			base.Invoke("GetPriceBaseBillDataByCount", new  HashObject(new string[] { "pricebillindexid", "top" },new object[] { pricebillindexid, top }), onSuccess, null);

		}





		#endregion



		#region AddPriceBaseData



		/// <summary>

		/// 增加新价格行

		/// </summary>

		/// <param name="obj">obj</param>

		/// <param name="list">list</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void AddPriceBaseData(IHashObject  obj, string  list, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// This call has the same obj/list shape and IList result as ValidAllPriceBaseData;
			// only the operation name differs.
			base.Invoke("AddPriceBaseData", new  HashObject(new string[] { "obj", "list" },new object[] { obj, list }), onSuccess, null);

		}





		#endregion



		#region UpdatePriceBaseData



		/// <summary>

		/// 修改价格行

		/// </summary>

		/// <param name="obj">obj</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void UpdatePriceBaseData(IHashObject  obj, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// Only a callback form exists for this operation, so there is no blocking overload to
			// keep in step.
			base.Invoke("UpdatePriceBaseData", new  HashObject(new string[] { "obj" },new object[] { obj }), onSuccess, null);

		}





		#endregion



		#region DeleteAllPriceBaseData



		/// <summary>

		/// 删除所有选中行

		/// </summary>

		/// <param name="pricebillindexid">pricebillindexid</param>

		/// <param name="dets">dets</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void DeleteAllPriceBaseData(string  pricebillindexid, string  dets, WebServiceSucceedEventHandler<System.Int32>  onSuccess)

		{

			// The handler is typed Int32, unlike the IList handlers of the add and update calls,
			// so the result of this operation must convert to an int.
			base.Invoke("DeleteAllPriceBaseData", new  HashObject(new string[] { "pricebillindexid", "dets" },new object[] { pricebillindexid, dets }), onSuccess, null);

		}





		#endregion



		#region ValidAllPriceBaseData



		/// <summary>

		/// 批量生效

		/// </summary>

		/// <param name="obj">obj</param>

		/// <param name="list">list</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void ValidAllPriceBaseData(IHashObject  obj, string  list, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// obj and list pair by position with their keys, as in AddPriceBaseData.
			base.Invoke("ValidAllPriceBaseData", new  HashObject(new string[] { "obj", "list" },new object[] { obj, list }), onSuccess, null);

		}





		#endregion



		#region ReturnValidAllPriceBaseData



		/// <summary>

		/// 批量返回待生效

		/// </summary>

		/// <param name="obj">obj</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void ReturnValidAllPriceBaseData(IHashObject  obj, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// Sends only obj, with no list, unlike ValidAllPriceBaseData; only a callback form
			// exists.
			base.Invoke("ReturnValidAllPriceBaseData", new  HashObject(new string[] { "obj" },new object[] { obj }), onSuccess, null);

		}





		#endregion



		#region InvalidAllPriceBaseData



		/// <summary>

		/// 批量失效

		/// </summary>

		/// <param name="PriceBillIndexID">PriceBillIndexID</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void InvalidAllPriceBaseData(string  PriceBillIndexID, WebServiceSucceedEventHandler<System.Int32>  onSuccess)

		{

			// The key here is "PriceBillIndexID", cased unlike the "pricebillindexid" key the
			// other calls send. The string goes out as written, so keep it as is rather than
			// aligning it with the others.
			base.Invoke("InvalidAllPriceBaseData", new  HashObject(new string[] { "PriceBillIndexID" },new object[] { PriceBillIndexID }), onSuccess, null);

		}





		#endregion



		#region DeleteImportInfo



		/// <summary>

		/// DeleteImportInfo

		/// </summary>

		/// <param name="userid">userid</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void DeleteImportInfo(string  userid, WebServiceSucceedEventHandler<System.Int32>  onSuccess)

		{

			// Both DeleteImportInfo overloads send the single key "userid". Changing one without
			// the other makes the two forms call the service differently.
			base.Invoke("DeleteImportInfo", new  HashObject(new string[] { "userid" },new object[] { userid }), onSuccess, null);

		}



		/// <summary>

		/// DeleteImportInfo

		/// </summary>

		/// <param name="userid">userid</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public int DeleteImportInfo(string  userid)

		{

			// Returns the Int32 that Invoke yields, matching the callback overload's handler type.
			return base.Invoke<System.Int32>("DeleteImportInfo", new  HashObject(new string[] { "userid" },new object[] { userid }));

		}





		#endregion



		#region QueryBaseInfo



		/// <summary>

		/// QueryBaseInfo

		/// </summary>

		/// <param name="filter">filter</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void QueryBaseInfo(string  filter, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// The filter string goes as is under the key "filter"; nothing here checks it for null
			// or empty.
			base.Invoke("QueryBaseInfo", new  HashObject(new string[] { "filter" },new object[] { filter }), onSuccess, null);

		}



		/// <summary>

		/// QueryBaseInfo

		/// </summary>

		/// <param name="filter">filter</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public System.Collections.IList QueryBaseInfo(string  filter)

		{

			// Must keep the "filter" key and the IList result type of the callback form above.
			return base.Invoke<System.Collections.IList>("QueryBaseInfo", new  HashObject(new string[] { "filter" },new object[] { filter }));

		}





		#endregion



		#region ShowImportInfo



		/// <summary>

		/// ShowImportInfo

		/// </summary>

		/// <param name="userid">userid</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public void ShowImportInfo(string  userid, WebServiceSucceedEventHandler<System.Collections.IList>  onSuccess)

		{

			// Both ShowImportInfo overloads send the single key "userid", like DeleteImportInfo.
			base.Invoke("ShowImportInfo", new  HashObject(new string[] { "userid" },new object[] { userid }), onSuccess, null);

		}



		/// <summary>

		/// ShowImportInfo

		/// </summary>

		/// <param name="userid">userid</param>

		///<exception cref="ShowException">Carpa.Net.ShowException 用户异常</exception>

		///<exception cref="System.Net.WebException">Carpa.Net.PostException 系统异常</exception>

		public System.Collections.IList ShowImportInfo(string  userid)

		{

			// Must keep the "userid" key and the IList result type of the callback form above.
			return base.Invoke<System.Collections.IList>("ShowImportInfo", new  HashObject(new string[] { "userid" },new object[] { userid }));

		}





		#endregion



	}

	#endregion

}
