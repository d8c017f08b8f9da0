// Written after GoodsBill_24 (a bill of VchConfig on its generation's base) and MoneyBillBase.SavedResult/PrintAfterSave, for XWBusinessReportInterceptor's print of the money bills "253" and "4" (MoneyBill_4 derives from it).
using Carpa.Collections;
using CarpaServer.vch.Proxy;

namespace CarpaClient.vch
{
    /// <summary>
    /// 收付款单（VchConfig: "253"）。
    /// When the bill prints right after its save, MoneyBillBase.SavedResult leaves out the saved-result
    /// handling; the save's result is kept in _ObjResult marked "AfterSave", and the print's interceptor
    /// (XWBusinessReportInterceptor) runs AfterSavedResult once the report has run.
    /// </summary>
    public class MoneyBill_253 : MoneyBillBase
    {
        /// <summary>保存(过账)的结果，打印之后由打印拦截处理；处理后(重载单据)清空</summary>
        public IHashObject _ObjResult;

        public MoneyBill_253(MoneyBillForm InBillForm, MoneyBillServiceProxy InBillService)
            : base(InBillForm, InBillService)
        {
        }

        protected override void PrintAfterSave(IHashObject Params)
        {
            _ObjResult = Params;
            _ObjResult["AfterSave"] = true;
            base.PrintAfterSave(Params);
        }

        protected override void AfterSavedResultEx()
        {
            _ObjResult = null;
            base.AfterSavedResultEx();
        }
    }
}
