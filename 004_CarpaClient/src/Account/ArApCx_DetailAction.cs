/*
 * Drives a receivable or payable detail ledger report, picking the side from the "flag" page
 * parameter, where "a" means receivable. Init fills the date range, balance labels, title and
 * column visibility from the page parameters, and PrintLimit and ExportLimit use the same "flag"
 * and "form" values to choose a permission. doQuery opens a condition page. When that page
 * confirms, the chosen conditions are merged into PageParams, the service is asked for the
 * prior-period balances, and the grid is refreshed with both. The zero-balance handlers re-query
 * with a cloned copy of the pager's conditions, and the other handlers open bill, counterparty or
 * reconciliation pages.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    /// <summary>
    /// 明细账
    /// </summary>
    public class ArApCx_DetailAction : ReportBasePager<ArApCx_DetailForm, CarpaServer.Account.Proxy.ArApCx_DetailServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // Init reads only PageParams and SysData into the form, so it runs after the base
            // initialization and before the print button is adjusted.
            this.Init();
            AppUtils.PrintButtonVisible(this.Form.btnPrint);
        }

        /// <summary>
        /// 打印权限值
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            string form;
            // Form values "ardis" and "apdis" choose the STYPE permission on both sides. "account"
            // is tested only on the receivable side, so a payable page with form "account" falls
            // through to LIMIT_PAY_SEARCH_PRINT.
            if (this.PageParams.GetValue<string>("flag") == "a")
            {
                form = this.PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_GATHERING_SEARCH_STYPE_PRINT;
                else if (form == "account")
                    return Limit.LIMIT_ACCOUNT_TIME_QUERY_PRINT;
                else
                    return Limit.LIMIT_GATHERING_SEARCH_PRINT;
            }
            else
            {
                form = this.PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_PAY_SEARCH_STYPE_PRINT;
                else
                    return Limit.LIMIT_PAY_SEARCH_PRINT;
            }
        }

        /// <summary>
        /// 导出权限值
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            string form;
            // Uses the same branching as PrintLimit but returns the export permissions.
            if (this.PageParams.GetValue<string>("flag") == "a")
            {
                form = this.PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_GATHERING_SEARCH_STYPE_EXPORT;
                else if (form == "account")
                    return Limit.LIMIT_ACCOUNT_TIME_QUERY_EXPORT;
                else
                    return Limit.LIMIT_GATHERING_SEARCH_EXPORT;
            }
            else
            {
                form = this.PageParams.GetValue<string>("form", "");
                if (form == "ardis" || form == "apdis")
                    return Limit.LIMIT_PAY_SEARCH_STYPE_EXPORT;
                else
                    return Limit.LIMIT_PAY_SEARCH_EXPORT;
            }
        }

        /// <summary>
        /// 初始化窗口
        /// </summary>
        private void Init()
        {
            // The dates are shown exactly as passed in; no parsing or defaulting happens here.
            this.Form.startdate.Text = this.PageParams.GetValue<string>("startdate");
            this.Form.enddate.Text = this.PageParams.GetValue<string>("enddate");
            this.Form.pretext.Text = "上期本币结存：";
            // The total fields get the same caption text as their labels through ReportField.
            this.Form.pretotal.ReportField = "上期本币结存：";
            this.Form.npretext.Text = "上期原币结存：";
            this.Form.npretotal.ReportField = "上期原币结存：";
            this.Form.cfullname.Text = PageParams.GetValue<string>("cfullname", string.Empty);
            // From here on, flag holds the title text rather than the "a" code. For example, flag
            // "b" with includepre true and form "apdis" gives the title "往来单位应付明细账（包含预付）".
            string flag = this.PageParams.GetValue<string>("flag", "a") == "a" ? "应收明细账" : "应付明细账";
            bool isexpre = PageParams.GetValue<bool>("includepre",false);
            if (isexpre)
                flag = flag + (this.PageParams.GetValue<string>("flag", "a") == "a" ? "（包含预收）" : "（包含预付）");
            string head = "";
            string form = this.PageParams.GetValue<string>("form", "");
            if (form == "ardis" || form == "apdis")
            {
                head = "往来单位";
            }
            // The aging-analysis form replaces the whole title, dropping any prepaid suffix. head
            // stays empty for it, so the title is exactly "账龄分析明细账". It also hides the
            // other-party, explain and query buttons.
            if (form == "account")
            {
                flag = "账龄分析明细账";
                this.Form.btnShowAnotherBill.IsVisible = false;
                this.Form.btnExplan.IsVisible = false;
                this.Form.btnQuery.IsVisible = false;
            }
            flag = head + flag;
            this.Form.Title = flag;
            this.Form.lblTitle.Text = flag;
            // The stypeid column appears only when SysData.IfSType is set.
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
        }
        /// <summary>
        /// 查看单据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBill(object sender, EventArgs e)
        {
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(this.Form.grid,0);
        }


        /// <summary>
        /// 提示摘要的内容
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipDetailTraveler().Set(sender,e);
        }

        /// <summary>
        /// 隐藏余额为零的记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doHiddenZeroQty(object sender, EventArgs e)
        {
            // The pager's parameters are cloned, so "showredword" changes only the refresh
            // request. Here "0" hides zero-balance rows, and doShowZeroQty sends "1".
            IHashObject param = this.Form.grid.Pager.QueryParams.Clone();
            param["showredword"] = "0";
            this.Form.grid.Pager.Refresh(param, delegate
            {
                // The buttons swap inside the refresh callback, so they change only after the
                // refresh reports back.
                this.Form.btnHiddenZero.IsVisible = false;
                this.Form.btnShowZero.IsVisible = true;
            });
        }

        /// <summary>
        /// 显示余额为零的记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject param = this.Form.grid.Pager.QueryParams.Clone();
            param["showredword"] = "1";
            this.Form.grid.Pager.Refresh(param, delegate
            {
                this.Form.btnHiddenZero.IsVisible = true;
                this.Form.btnShowZero.IsVisible = false;
            });
        }


        /// <summary>
        /// 显示往来方明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowAnotherBill(object sender, EventArgs e)
        {
            // All current query conditions, not just the counterparty, are handed to the
            // counterparty detail page, which opens as an MDI page.
            IHashObject param = this.Form.grid.Pager.QueryParams.Clone();
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailQhAction));
            param.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        /// <summary>
        /// 与往来方对账
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doDz(object sender, EventArgs e)
        {
            IHashObject data = this.Form.grid.Pager.QueryParams.Clone();
            // With an empty typeid nothing opens. Otherwise typeid is passed to the reconciliation
            // page under the key "btypeid".
            if (data["typeid"].ToString() == "") return;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(AccountDzsmAction));
            action.PageParams["btypeid"] = data["typeid"];
            action.ExecuteModal();
        }

        /// <summary>
        /// 行高亮事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 根据应收应付设置表格配置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFormLoading(object sender, EventArgs e)
        {
            // Grid configuration 1 is used for the receivable flag "a" and 2 for every other flag.
            this.Form.grid.ConfigID = base.PageParams["flag"].ToString() == "a" ? 1 : 2;
        }
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {
            // These flags are set first and PageParams is then copied into the same object before
            // it is handed to the condition page.
            IHashObject param = new HashObject();
            param["notre"] = 1;
            param["detail"] = 1;
            param["dtypeisempty"] = PageParams.GetValue<bool>("dtypeisempty", false);
            PageParams.CopyTo(param);
            var action = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction));
            action.PageParams = param;
            action.ExecuteModal();
            // The Ok handler carries the confirmed conditions back into this page.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject data = action.Form.SaveData();
                this.Form.startdate.Text = data["startdate"].ToString();
                this.Form.enddate.Text = data.GetValue<string>("enddate");
                // The confirmed data goes into PageParams and PageParams is copied back into data.
                // Data then holds the merged conditions, including keys the condition form did not
                // return.
                data.CopyTo(this.PageParams);
                this.PageParams.CopyTo(data);
                // The prior-period balances are computed from the merged conditions. Both are
                // formatted to two decimals and stored in data as "pretotal" and "npretotal", so
                // the grid refresh sends them along with the query.
                this.Service.GetPreArApTotal(data, delegate(IHashObject retVal)
                {
                    this.Form.pretotal.Text = AppUtils.FormatNumberZero(retVal.GetValue<string>("PreTotal", string.Empty), 2);
                    this.Form.npretotal.Text = AppUtils.FormatNumberZero(retVal.GetValue<string>("nPreTotal", string.Empty), 2);
                    data["pretotal"] = this.Form.pretotal.Text;
                    data["npretotal"] = this.Form.npretotal.Text;                   
                    GridPagerRefresh.doGridPagerRefresh(data, "typeid", "btypeid", this.Form.grid);
                });
            };
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="form"></param>
        public ArApCx_DetailAction(ArApCx_DetailForm form)
            : base(form)
        { }

        /// <summary>
        /// 构造函数
        /// </summary>
        public ArApCx_DetailAction()
            : base()
        { }

        /// <summary>
        /// 创建窗口
        /// </summary>
        /// <returns></returns>
        protected override ArApCx_DetailForm CreateForm()
        {
            // The page layout is loaded from the GAML resource at this path.
            return GamlReader.LoadForm<ArApCx_DetailForm>("Account/ArApCx_Detail.gaml");
        }

        /// <summary>
        /// 设置为已隐藏余额为零记录时的按钮状态
        /// </summary>
        private void HiddenZero()
        {
            this.Form.btnHiddenZero.IsVisible = false;
            this.Form.btnShowZero.IsVisible = true;
        }

        /// <summary>
        /// 设置为已显示余额为零记录时的按钮状态
        /// </summary>
        private void ShowZero()
        {
            this.Form.btnHiddenZero.IsVisible = true;
            this.Form.btnShowZero.IsVisible = false;
        }
    }
}
