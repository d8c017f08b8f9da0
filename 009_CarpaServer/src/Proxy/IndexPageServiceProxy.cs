/*
 * Client-side proxy for a remote page service: each method packs its arguments into a HashObject
 * and hands it, with the operation name as a string, to the inherited Invoke. Most operations come
 * in pairs: a void overload that passes an onSuccess handler and null to Invoke, and an overload
 * without a handler that returns Invoke's result directly. Delete, GetStrStockList,
 * ChangePage_Update and GetDisplayIndex have only the handler form. No state is kept here beyond
 * what the base class holds from the constructor.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Proxy
{
    public class IndexPageServiceProxy : PageServiceProxy
    {
        /// <summary>
        /// The service path passed to the base class is the only place naming the endpoint; every
        /// method below supplies just an operation name, so a change of endpoint belongs here
        /// alone.
        /// </summary>
        public IndexPageServiceProxy()
           : base("CarpaServer/CarpaServer.IndexPageService.ajax")
        {
        }

        /// <summary>
        /// The HashObject is built from two parallel arrays, key names and values, matched by
        /// position, so id is sent under the key "id"; the C# parameter name itself is not sent,
        /// only the string.
        /// </summary>
        public void Delete(int id, WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("Delete", new HashObject(new[] { "id" }, new object[] { id }), onSuccess, null);
        }

        /// <summary>
        /// With no arguments an empty HashObject is still passed, so Invoke always receives a
        /// parameter object rather than null.
        /// </summary>
        public void GetIntercourseSettingDataSource(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetIntercourseSettingDataSource", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// Blocking counterpart of the overload above: same operation name and empty arguments, but
        /// the IList comes back as the return value instead of through a handler.
        /// </summary>
        public IList GetIntercourseSettingDataSource()
        {
            return Invoke<IList>("GetIntercourseSettingDataSource", new HashObject());
        }

        /// <summary>
        /// Uses the non-generic Invoke and handler, so no result type is requested for this
        /// operation, unlike Layout_Select, which reads the layout back as a string.
        /// </summary>
        public void Layout_Update(string param, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("Layout_Update", new HashObject(new[] { "param" }, new object[] { param }), onSuccess, null);
        }

        public void Layout_Update(string param)
        {
            Invoke("Layout_Update", new HashObject(new[] { "param" }, new object[] { param }));
        }

         /// <summary>
         /// Returns the layout as a string through the handler; Layout_Update sends a string under
         /// the key "param".
         /// </summary>
         public void Layout_Select(WebServiceSucceedEventHandler<string> onSuccess)
        {
            Invoke<string>("Layout_Select", new HashObject(), onSuccess, null);
        }

        public string Layout_Select()
        {
            return Invoke<string>("Layout_Select", new HashObject());
        }

        /// <summary>
        /// Keys and values pair by index: "beginDateTime" takes beginDateTime and "endDateTime"
        /// takes endDateTime. Swapping the order in only one array would silently send each date
        /// under the other's name.
        /// </summary>
        public void GetScheduleList(DateTime beginDateTime, DateTime endDateTime, WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Invoke<IHashObject>("GetScheduleList", new HashObject(new[] { "beginDateTime", "endDateTime" }, new object[] { beginDateTime, endDateTime }), onSuccess, null);
        }

        public IHashObject GetScheduleList(DateTime beginDateTime, DateTime endDateTime)
        {
            return Invoke<IHashObject>("GetScheduleList", new HashObject(new[] { "beginDateTime", "endDateTime" }, new object[] { beginDateTime, endDateTime }));
        }

        /// <summary>
        /// Only a handler form exists, so a caller needing this list synchronously has no overload
        /// here.
        /// </summary>
        public void GetStrStockList(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetStrStockList", new HashObject(), onSuccess, null);
        }

        /// <summary>
        /// The operation string must match the service name exactly as spelled, so it cannot be
        /// corrected in the string without changing the remote side too.
        /// </summary>
        public void AudtingBillChanageDataSource(WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("AudtingBillChanageDataSource", new HashObject(), onSuccess, null);
        }

        public IList AudtingBillChanageDataSource()
        {
            return Invoke<IList>("AudtingBillChanageDataSource", new HashObject());
        }

        /// <summary>
        /// The caller's IHashObject is nested as a single value under the key "param", so the
        /// request carries a hash inside a hash rather than its entries flattened.
        /// </summary>
        public void overdueArDataSource(IHashObject param, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("overdueArDataSource", new HashObject(new[] { "param" }, new object[] { param }), onSuccess, null);
        }

        public IList overdueArDataSource(IHashObject param)
        {
            return Invoke<IList>("overdueArDataSource", new HashObject(new[] { "param" }, new object[] { param }));
        }

        public void overdueApDataSource(IHashObject param, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("overdueApDataSource", new HashObject(new[] { "param" }, new object[] { param }), onSuccess, null);
        }

        public IList overdueApDataSource(IHashObject param)
        {
            return Invoke<IList>("overdueApDataSource", new HashObject(new[] { "param" }, new object[] { param }));
        }

        /// <summary>
        /// The day count is boxed into the object array and sent as-is; no range is checked on this
        /// side, so zero or negative values reach the service unchanged.
        /// </summary>
        public void SaleOrderAlerm(int day, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("SaleOrderAlerm", new HashObject(new[] { "day" }, new object[] { day }), onSuccess, null);
        }

        public IList SaleOrderAlerm(int day)
        {
            return Invoke<IList>("SaleOrderAlerm", new HashObject(new[] { "day" }, new object[] { day }));
        }

        public void BuyOrderAlerm(int day, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("BuyOrderAlerm", new HashObject(new[] { "day" }, new object[] { day }), onSuccess, null);
        }

        public IList BuyOrderAlerm(int day)
        {
            return Invoke<IList>("BuyOrderAlerm", new HashObject(new[] { "day" }, new object[] { day }));
        }


        public void GetSalesContributionAnalysis(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetSalesContributionAnalysis", new HashObject(new[] { "queryParams" }, new object[] { queryParams }), onSuccess, null);
        }

        public IList GetSalesContributionAnalysis(IHashObject queryParams)
        {
            return Invoke<IList>("GetSalesContributionAnalysis", new HashObject(new[] { "queryParams" }, new object[] { queryParams }));
        }

        /// <summary>
        /// Identical in shape to GetSalesContributionAnalysis; only the operation string, ending in
        /// "sum", selects the other server call.
        /// </summary>
        public void GetSalesContributionAnalysissum(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetSalesContributionAnalysissum", new HashObject(new[] { "queryParams" }, new object[] { queryParams }), onSuccess, null);
        }

        public IList GetSalesContributionAnalysissum(IHashObject queryParams)
        {
            return Invoke<IList>("GetSalesContributionAnalysissum", new HashObject(new[] { "queryParams" }, new object[] { queryParams }));
        }


        public void GetSalesProportion(IHashObject queryParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetSalesProportion", new HashObject(new[] { "queryParams" }, new object[] { queryParams }), onSuccess, null);
        }

        public IList GetSalesProportion(IHashObject queryParams)
        {
            return Invoke<IList>("GetSalesProportion", new HashObject(new[] { "queryParams" }, new object[] { queryParams }));
        }

        /// <summary>
        /// This method and the two below share one shape, a single ktypeid string under the key
        /// "ktypeid", and differ only in operation name; a null ktypeid is placed in the HashObject
        /// unchecked.
        /// </summary>
        public void StockAlermUpAndDownDataSource(string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("StockAlermUpAndDownDataSource", new HashObject(new[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
        }

        public IList StockAlermUpAndDownDataSource(string ktypeid)
        {
            return Invoke<IList>("StockAlermUpAndDownDataSource", new HashObject(new[] { "ktypeid" }, new object[] { ktypeid }));
        }

        public void AlarmUpDataSource(string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("AlarmUpDataSource", new HashObject(new[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
        }

        public IList AlarmUpDataSource(string ktypeid)
        {
            return Invoke<IList>("AlarmUpDataSource", new HashObject(new[] { "ktypeid" }, new object[] { ktypeid }));
        }

        public void AlarmDownDataSource(string ktypeid, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("AlarmDownDataSource", new HashObject(new[] { "ktypeid" }, new object[] { ktypeid }), onSuccess, null);
        }

        public IList AlarmDownDataSource(string ktypeid)
        {
            return Invoke<IList>("AlarmDownDataSource", new HashObject(new[] { "ktypeid" }, new object[] { ktypeid }));
        }

        public void GetVipBrithdayDataSource(IHashObject pageParams, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            Invoke<IList>("GetVipBrithdayDataSource", new HashObject(new[] { "pageParams" }, new object[] { pageParams }), onSuccess, null);
        }

        public IList GetVipBrithdayDataSource(IHashObject pageParams)
        {
            return Invoke<IList>("GetVipBrithdayDataSource", new HashObject(new[] { "pageParams" }, new object[] { pageParams }));
        }

        /// <summary>
        /// Non-generic like Layout_Update, and with no blocking overload, so completion can only be
        /// observed through onSuccess.
        /// </summary>
        public void ChangePage_Update(int val, WebServiceSucceedEventHandler onSuccess)
        {
            Invoke("ChangePage_Update", new HashObject(new[] { "val" }, new object[] { val }), onSuccess, null);
        }

        /// <summary>
        /// The result is typed as bool and is available only through the handler.
        /// </summary>
        public void GetDisplayIndex(WebServiceSucceedEventHandler<bool> onSuccess)
        {
            Invoke<bool>("GetDisplayIndex", new HashObject(), onSuccess, null);
        }
    }
}
