// Written after AccountPeriodInsertBaseAction (its common part), the form AccountPeriodCGInsertForm,
// AccountPeriodCGInsertServiceProxy and its service (cg: GetBillData then Save; stock: IsHasStockData then SaveStock),
// and AccountingPeriodAssistAction's original/local currency conversion.
using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;
using CarpaClient.Utils;

namespace CarpaClient.Service
{
    /// <summary>
    /// 往来款、存货期初引入（pagetype 为 cg 或 stock）：往来按单据的辅助核算项汇总后存为科目的辅助期初，存货存合计。
    /// </summary>
    public class AccountPeriodCGInsertAction : AccountPeriodInsertBaseAction<AccountPeriodCGInsertForm, AccountPeriodCGInsertServiceProxy>
    {
        private IHashObject exchange;

        public AccountPeriodCGInsertAction(AccountPeriodCGInsertForm form)
            : base(form)
        {
        }

        public AccountPeriodCGInsertAction()
        {
        }

        protected override string FormUrl
        {
            get { return "Service/AccountPeriodCGInsert.gaml"; }
        }

        private bool IsStock
        {
            get { return PageParams.GetValue<string>("pagetype") == "stock"; }
        }

        public override void Initialize()
        {
            base.Initialize();
            // 外币科目：原币按币别的汇率折成本币
            if (!IsSelf)
                Service.GetExchange(PageParams.GetValue<int>("cid"), delegate(IHashObject result)
                {
                    exchange = result;
                });
        }

        /// <summary>
        /// 表格自己的删除（删除键）不用：删除只走删除列，合计随之重算。
        /// </summary>
        public void doNoDelete(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
        }

        /// <summary>
        /// 原币改变：本币科目本币等于原币，外币科目按汇率折算（basistype 0 乘汇率，否则除），再重算合计。
        /// </summary>
        public void doOriNumChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData;
            if (row == null)
                return;
            decimal ori = row.GetValue<decimal>("totalfor", 0);
            if (IsSelf)
                row["total"] = ori;
            else if (exchange != null)
            {
                decimal rate = exchange.GetValue<decimal>("rate");
                if (exchange.GetValue<int>("basistype") == 0)
                    row["total"] = (ori * rate).ToTotal();
                else if (rate != 0)
                    row["total"] = (ori / rate).ToTotal();
            }
            ChangeTotal(null);
        }

        /// <summary>
        /// 本币改变：本币科目原币同本币，再重算合计。
        /// </summary>
        public void doNumChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData;
            if (row == null)
                return;
            if (IsSelf)
                row["totalfor"] = row.GetValue<decimal>("total", 0);
            ChangeTotal(null);
        }

        protected override void SaveNull(IHashObject par, WebServiceSucceedEventHandler<bool> onSaved)
        {
            Service.SaveNull(par, onSaved);
        }

        /// <summary>
        /// 存货存合计；往来先由服务器按辅助核算项汇总单据（GetBillData），再把汇总行存为辅助期初（Save）。
        /// </summary>
        protected override void Save(IList list, WebServiceSucceedEventHandler<bool> onSaved)
        {
            if (IsStock)
            {
                SaveTotal(Service.IsHasStockData, Service.SaveStock, onSaved);
                return;
            }
            foreach (IHashObject row in list)
                SetAccount(row);
            Service.GetBillData(list, delegate(IHashObject result)
            {
                IList data = result["datasource"] as IList;
                if (data == null || data.Count == 0)
                {
                    Service.SaveNull(PageParams, onSaved);
                    return;
                }
                foreach (IHashObject row in data)
                    SetAccount(row);
                Service.Save(data, onSaved);
            });
        }

        /// <summary>
        /// 行所属的分支机构、科目、币别（服务器取第一行的）及是否本币
        /// </summary>
        private void SetAccount(IHashObject row)
        {
            row["stypeid"] = PageParams.GetValue<string>("stypeid");
            row["typeid"] = PageParams.GetValue<string>("typeid");
            row["atypeid"] = PageParams.GetValue<string>("atypeid");
            row["cid"] = PageParams.GetValue<int>("cid");
            row["isSelf"] = IsSelf;
        }
    }
}
