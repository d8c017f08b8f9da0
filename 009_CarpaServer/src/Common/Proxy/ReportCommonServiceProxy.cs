using System.Collections;
using Carpa.Collections;
using Carpa.Net;

namespace CarpaServer.Common.Proxy
{
    /// <summary>
    /// The page service behind the client's report helpers (CarpaClient.Common.ReportCommon) and
    /// the month-end page: periods, bill types of a bill, serial and stock-check data.
    /// </summary>
    public class ReportCommonServiceProxy : PageServiceProxy
    {
        public ReportCommonServiceProxy()
            : base("CarpaServer/CarpaServer.Common.ReportCommonService.ajax")
        {
        }

        public IHashObject UserLimitBill(IHashObject body)
        {
            return base.Invoke<IHashObject>("UserLimitBill", new HashObject(new string[] { "body" }, new object[] { body }));
        }

        public void GetUserCode(IHashObject pageParams, IList rows, bool gatheringBtype, WebServiceSucceedEventHandler<IList> onSuccess)
        {
            base.Invoke<IList>("GetUserCode", new HashObject(new string[] { "pageParams", "rows", "gatheringBtype" }, new object[] { pageParams, rows, gatheringBtype }), onSuccess);
        }

        public int GetBillTypeByVchCode(int vchcode)
        {
            return base.Invoke<int>("GetBillTypeByVchCode", new HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public int GetBillBalanceModeByVchCode(int vchcode)
        {
            return base.Invoke<int>("GetBillBalanceModeByVchCode", new HashObject(new string[] { "vchcode" }, new object[] { vchcode }));
        }

        public IHashObject LoadPeriod(bool noncePeriod, bool isAll, int itemIndex)
        {
            return base.Invoke<IHashObject>("LoadPeriod", new HashObject(new string[] { "noncePeriod", "isAll", "itemIndex" }, new object[] { noncePeriod, isAll, itemIndex }));
        }

        public IHashObject SetPeriodDate()
        {
            return base.Invoke<IHashObject>("SetPeriodDate", new HashObject());
        }

        public IHashObject SetFtypePeriodDate(string periodyear, string period)
        {
            return base.Invoke<IHashObject>("SetFtypePeriodDate", new HashObject(new string[] { "periodyear", "period" }, new object[] { periodyear, period }));
        }

        public IList LoadDocumentType()
        {
            return base.Invoke<IList>("LoadDocumentType", new HashObject());
        }

        public IHashObject GetCurrPeriodDate()
        {
            return base.Invoke<IHashObject>("GetCurrPeriodDate", new HashObject());
        }

        public IList GetSnStock(IHashObject obj)
        {
            return base.Invoke<IList>("GetSnStock", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public IList GetPYSnStock(IHashObject obj)
        {
            return base.Invoke<IList>("GetPYSnStock", new HashObject(new string[] { "obj" }, new object[] { obj }));
        }

        public IList LoadSnDetailData(IHashObject body)
        {
            return base.Invoke<IList>("LoadSnDetailData", new HashObject(new string[] { "body" }, new object[] { body }));
        }

        public IList LoadStockAllPGQty(IHashObject body)
        {
            return base.Invoke<IList>("LoadStockAllPGQty", new HashObject(new string[] { "body" }, new object[] { body }));
        }

        public IList GetpgAllCheckedCount(IHashObject body)
        {
            return base.Invoke<IList>("GetpgAllCheckedCount", new HashObject(new string[] { "body" }, new object[] { body }));
        }

        public IHashObject GetpgGoodsStock(IHashObject body)
        {
            return base.Invoke<IHashObject>("GetpgGoodsStock", new HashObject(new string[] { "body" }, new object[] { body }));
        }

        public bool CheckPtypeMode(int mode, string manCode, string rec)
        {
            return base.Invoke<bool>("CheckPtypeMode", new HashObject(new string[] { "mode", "manCode", "rec" }, new object[] { mode, manCode, rec }));
        }
    }
}
