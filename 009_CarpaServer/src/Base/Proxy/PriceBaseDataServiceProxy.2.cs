/*
 * Client proxy for remote price data operations: reading currency and minimum discount settings,
 * searching, loading, adding, updating, validating, invalidating and deleting price bill data, and
 * showing, querying or deleting import info. Each method builds a HashObject from a key array and
 * a value array that are paired by position. It then passes that object, with the operation name,
 * to the inherited Invoke on the endpoint fixed in the constructor. The setting, search and
 * import-info operations also have a blocking overload that returns the result, while the bill
 * data calls exist only in callback form.
 */
using System;
using System.Net.Sockets;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Base.Proxy
{
    ///<summary>
    ///服务代理类
    ///<remarks>
    ///此类是由通由代码生成工具自动生成
    ///作为客户端和服务端的媒介，把客户端Invoke的方法传送到服务端，
    ///然后由底层把方法转化为webservice，传送到CarpaServer中去，
    ///进而取得Server中的成果，发送回客户端
    ///</remarks>
    ///</summary>
    public class PriceBaseDataServiceProxy : Carpa.Net.PageServiceProxy
    {
        public PriceBaseDataServiceProxy() : base("CarpaServer/CarpaServer.Base.PriceBaseDataService.ajax") { }
        /// <summary>
        /// The result type is IHashObject, so the reply comes back as a keyed collection. The
        /// request itself carries no arguments.
        /// </summary>
        public void GetSysBaseAccountCurrency(WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {base.Invoke<Carpa.Collections.IHashObject>("GetSysBaseAccountCurrency", new Carpa.Collections.HashObject(), onSuccess, null);}
		public Carpa.Collections.IHashObject GetSysBaseAccountCurrency()
		{return base.Invoke<Carpa.Collections.IHashObject>("GetSysBaseAccountCurrency", new Carpa.Collections.HashObject());}
        public void GetMinDisCount(WebServiceSucceedEventHandler<System.Decimal> onSuccess)
        {base.Invoke<System.Decimal>("GetMinDisCount", new Carpa.Collections.HashObject(), onSuccess, null);}
		public System.Decimal GetMinDisCount()
		{return base.Invoke<System.Decimal>("GetMinDisCount", new Carpa.Collections.HashObject());}
        /// <summary>
        /// The two strings go under the keys filterStr and ntype in that order. Reordering only one
        /// of the two arrays would send filterStr's value under the key ntype.
        /// </summary>
        public void SearchExpOrCom(System.String filterStr
            , System.String ntype
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("SearchExpOrCom", new Carpa.Collections.HashObject(new string[]{"filterStr","ntype"}, new object[]{filterStr
            , ntype}), onSuccess, null);}
		public System.Collections.IList SearchExpOrCom(System.String filterStr
            , System.String ntype)
		{return base.Invoke<System.Collections.IList>("SearchExpOrCom", new Carpa.Collections.HashObject(new string[]{"filterStr","ntype"}, new object[]{filterStr
            , ntype}));}
        public void GetPriceBaseBillData(System.String pricebillindexid
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("GetPriceBaseBillData", new Carpa.Collections.HashObject(new string[]{"pricebillindexid"}, new object[]{pricebillindexid}), onSuccess, null);}
        /// <summary>
        /// top is boxed into the value array as an Int32. For example, top = 50 sends the bill id
        /// and 50 under the keys pricebillindexid and top.
        /// </summary>
        public void GetPriceBaseBillDataByCount(System.String pricebillindexid
            , System.Int32 top
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("GetPriceBaseBillDataByCount", new Carpa.Collections.HashObject(new string[]{"pricebillindexid","top"}, new object[]{pricebillindexid
            , top}), onSuccess, null);}
        /// <summary>
        /// list is passed as a plain string, not a collection, alongside the obj map, and both go
        /// out as separate named arguments.
        /// </summary>
        public void AddPriceBaseData(Carpa.Collections.IHashObject obj
            , System.String list
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("AddPriceBaseData", new Carpa.Collections.HashObject(new string[]{"obj","list"}, new object[]{obj
            , list}), onSuccess, null);}
        public void UpdatePriceBaseData(Carpa.Collections.IHashObject obj
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("UpdatePriceBaseData", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);}
        /// <summary>
        /// dets is sent as a string next to the bill id. The Int32 given to onSuccess is passed
        /// through without any interpretation here.
        /// </summary>
        public void DeleteAllPriceBaseData(System.String pricebillindexid
            , System.String dets
            , WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {base.Invoke<System.Int32>("DeleteAllPriceBaseData", new Carpa.Collections.HashObject(new string[]{"pricebillindexid","dets"}, new object[]{pricebillindexid
            , dets}), onSuccess, null);}
        public void ValidAllPriceBaseData(Carpa.Collections.IHashObject obj
            , System.String list
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("ValidAllPriceBaseData", new Carpa.Collections.HashObject(new string[]{"obj","list"}, new object[]{obj
            , list}), onSuccess, null);}
        public void ReturnValidAllPriceBaseData(Carpa.Collections.IHashObject obj
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("ReturnValidAllPriceBaseData", new Carpa.Collections.HashObject(new string[]{"obj"}, new object[]{obj}), onSuccess, null);}
        /// <summary>
        /// The key here is PriceBillIndexID, capitalised, unlike the lowercase pricebillindexid
        /// used by the neighbouring bill calls, because each key copies its parameter name exactly.
        /// Renaming one without the other would send a different key.
        /// </summary>
        public void InvalidAllPriceBaseData(System.String PriceBillIndexID
            , WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {base.Invoke<System.Int32>("InvalidAllPriceBaseData", new Carpa.Collections.HashObject(new string[]{"PriceBillIndexID"}, new object[]{PriceBillIndexID}), onSuccess, null);}
        /// <summary>
        /// Each import-info operation builds the same key array in both of its overloads, so a
        /// change to a key has to be made in both places.
        /// </summary>
        public void DeleteImportInfo(System.String userid
            , WebServiceSucceedEventHandler<System.Int32> onSuccess)
        {base.Invoke<System.Int32>("DeleteImportInfo", new Carpa.Collections.HashObject(new string[]{"userid"}, new object[]{userid}), onSuccess, null);}
		/// <summary>
		/// The blocking overload returns Invoke's result directly, with no null or type check here.
		/// </summary>
		public System.Int32 DeleteImportInfo(System.String userid)
		{return base.Invoke<System.Int32>("DeleteImportInfo", new Carpa.Collections.HashObject(new string[]{"userid"}, new object[]{userid}));}
        public void QueryBaseInfo(System.String filter
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("QueryBaseInfo", new Carpa.Collections.HashObject(new string[]{"filter"}, new object[]{filter}), onSuccess, null);}
		public System.Collections.IList QueryBaseInfo(System.String filter)
		{return base.Invoke<System.Collections.IList>("QueryBaseInfo", new Carpa.Collections.HashObject(new string[]{"filter"}, new object[]{filter}));}
        public void ShowImportInfo(System.String userid
            , WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {base.Invoke<System.Collections.IList>("ShowImportInfo", new Carpa.Collections.HashObject(new string[]{"userid"}, new object[]{userid}), onSuccess, null);}
		public System.Collections.IList ShowImportInfo(System.String userid)
		{return base.Invoke<System.Collections.IList>("ShowImportInfo", new Carpa.Collections.HashObject(new string[]{"userid"}, new object[]{userid}));}
    }
}
