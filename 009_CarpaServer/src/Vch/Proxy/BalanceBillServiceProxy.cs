/*
 * Client proxy for the bill-balancing service whose path is passed to the PageServiceProxy base.
 * Every call builds a HashObject from a name array and a value array given in matching order and
 * hands it to Invoke with the service method name. Calls that return no value use the non-generic
 * Invoke and a plain WebServiceSucceedEventHandler. Calls with a result use Invoke<T>, and some of
 * them also have an overload without a handler that returns the result directly.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using System.Collections.Generic;
using System.Collections;
namespace CarpaServer.Vch.Proxy
{
	/// <summary>
	/// 正常平衡单据
	/// </summary>
	public class BalanceBillServiceProxy : PageServiceProxy
	{
		
		/// <summary>
		/// 正常平衡单据
		/// </summary>
		public BalanceBillServiceProxy()
		:base("CarpaServer/CarpaServer.Vch.BalanceBillService.ajax")
		{
		}
		
		/// <summary>
		/// All five settings, including begindate and nflag, are sent as strings, so any date or
		/// flag formatting is up to the caller.
		/// </summary>
		public void SaveUserConfigData(System.String url,System.String loadbilltype,System.String begindate,System.String loadbillstate,System.String nflag,WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("SaveUserConfigData",new HashObject(new String[]{"url","loadbilltype","begindate","loadbillstate","nflag"},new Object[]{url,loadbilltype,begindate,loadbillstate,nflag}),onSuccess,null);
        }
		
		
		/// <summary>
		/// Exists only in callback form, and the reply is an IList.
		/// </summary>
		public void RefreshQuery(IHashObject PageParams,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("RefreshQuery",new HashObject(new String[]{"PageParams"},new Object[]{PageParams}),onSuccess,null);
        }
		
		
		/// <summary>
		/// ReBalance and DeleteBalance return nothing, so onSuccess carries no value.
		/// </summary>
		public void ReBalance(IHashObject paramObject,WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("ReBalance",new HashObject(new String[]{"paramObject"},new Object[]{paramObject}),onSuccess,null);
        }
		
		
		public void DeleteBalance(System.Int32 billNumberId,WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("DeleteBalance",new HashObject(new String[]{"billNumberId"},new Object[]{billNumberId}),onSuccess,null);
        }
		
		
		/// <summary>
		/// The billtype value is sent next to both bill number IDs; the overload below builds the
		/// same request without a handler.
		/// </summary>
		public void DeleteCompleteGoodTotal(System.Int32 billNumberId,System.Int32 moneyBillNumberID,System.Int32 billtype,WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("DeleteCompleteGoodTotal",new HashObject(new String[]{"billNumberId","moneyBillNumberID","billtype"},new Object[]{billNumberId,moneyBillNumberID,billtype}),onSuccess,null);
        }
		
        public void DeleteCompleteGoodTotal(System.Int32 billNumberId,System.Int32 moneyBillNumberID,System.Int32 billtype)
        {
            Invoke("DeleteCompleteGoodTotal",new HashObject(new String[]{"billNumberId","moneyBillNumberID","billtype"},new Object[]{billNumberId,moneyBillNumberID,billtype}));
        }
		
		
		/// <summary>
		/// Takes no arguments, so an empty HashObject is sent; the same holds for
		/// IsHaveCompleteLanvatoTotal.
		/// </summary>
		public void IsHaveCompleteGoodTotal(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("IsHaveCompleteGoodTotal",new HashObject(),onSuccess,null);
        }
		
        public System.Boolean IsHaveCompleteGoodTotal()
        {
            return Invoke<System.Boolean>("IsHaveCompleteGoodTotal",new HashObject());
        }
		
		
		public void IsHaveCompleteLanvatoTotal(WebServiceSucceedEventHandler<System.Boolean> onSuccess)
        {
            Invoke<System.Boolean>("IsHaveCompleteLanvatoTotal",new HashObject(),onSuccess,null);
        }
		
        public System.Boolean IsHaveCompleteLanvatoTotal()
        {
            return Invoke<System.Boolean>("IsHaveCompleteLanvatoTotal",new HashObject());
        }
		
		
		/// <summary>
		/// Both IDs go as Int32 under the keys "GoodsBillID" and "MoneyBillID", and the result is
		/// an IList.
		/// </summary>
		public void DoQueryCompleteGoodTotal(System.Int32 GoodsBillID,System.Int32 MoneyBillID,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("DoQueryCompleteGoodTotal",new HashObject(new String[]{"GoodsBillID","MoneyBillID"},new Object[]{GoodsBillID,MoneyBillID}),onSuccess,null);
        }
		
        public System.Collections.IList DoQueryCompleteGoodTotal(System.Int32 GoodsBillID,System.Int32 MoneyBillID)
        {
            return Invoke<System.Collections.IList>("DoQueryCompleteGoodTotal",new HashObject(new String[]{"GoodsBillID","MoneyBillID"},new Object[]{GoodsBillID,MoneyBillID}));
        }
		
		
		/// <summary>
		/// Unlike DoQueryCompleteGoodTotal, the bill IDs here are strings, and the money-bill key
		/// is spelled "MoneyBillId" rather than "MoneyBillID", so the two queries do not share key
		/// names.
		/// </summary>
		public void DoQueryCompleteLanvatoTotal(System.String GoodsBillID,System.Int32 billtype,System.String MoneyBillId,System.Int32 DetailId,WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
            Invoke<System.Collections.IList>("DoQueryCompleteLanvatoTotal",new HashObject(new String[]{"GoodsBillID","billtype","MoneyBillId","DetailId"},new Object[]{GoodsBillID,billtype,MoneyBillId,DetailId}),onSuccess,null);
        }
		
        public System.Collections.IList DoQueryCompleteLanvatoTotal(System.String GoodsBillID,System.Int32 billtype,System.String MoneyBillId,System.Int32 DetailId)
        {
            return Invoke<System.Collections.IList>("DoQueryCompleteLanvatoTotal",new HashObject(new String[]{"GoodsBillID","billtype","MoneyBillId","DetailId"},new Object[]{GoodsBillID,billtype,MoneyBillId,DetailId}));
        }
	}
}
