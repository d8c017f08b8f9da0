// Written after AccountPeriodCGInsertAction (its stock page: the account's total saved after asking whether the period
// has an opening), AccountPeriodInsertBaseAction, the form AccountPeriodAssetsInsertForm and AccountPeriodAssetsInsertServiceProxy.
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// 固定资产期初引入：表格列出科目的固定资产，合计存为科目期初（IsIniAccountHasData、SaveAssets）。
    /// </summary>
    public class AccountPeriodAssetsInsertAction : AccountPeriodInsertBaseAction<AccountPeriodAssetsInsertForm, AccountPeriodAssetsInsertServiceProxy>
    {
        public AccountPeriodAssetsInsertAction(AccountPeriodAssetsInsertForm form)
            : base(form)
        {
        }

        public AccountPeriodAssetsInsertAction()
        {
        }

        protected override string FormUrl
        {
            get { return "Service/AccountPeriodAssetsInsert.gaml"; }
        }

        protected override void SaveNull(IHashObject par, WebServiceSucceedEventHandler<bool> onSaved)
        {
            Service.SaveNull(par, onSaved);
        }

        protected override void Save(IList list, WebServiceSucceedEventHandler<bool> onSaved)
        {
            SaveTotal(Service.IsIniAccountHasData, Service.SaveAssets, onSaved);
        }
    }
}
