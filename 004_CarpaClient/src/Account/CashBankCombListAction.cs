/*
 * Drives a paged report grid: a condition dialog re-queries it, and a selected row can be drilled
 * into a line view or a per-column details view, each opened as an MDI page. Both drill-downs
 * start from a clone of the grid pager's QueryParams, so the values they add never reach the
 * list's own query. Dialog results are handled in Ok or confirmation callbacks. Pager-index,
 * summary and row-hover events go to shared helpers, and the full-report print runs its button
 * action only after a confirmation.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class CashBankCombListAction : ReportBasePager<CashBankCombListForm, CashBankCombListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            //设置表格自动停用条中的分页导航
            this.Form.Dispatcher.BeginInvoke(() =>
            {
                // Runs later on the form's dispatcher; any exception from setting the pager flag
                // is swallowed, so Initialize still completes.
                try
                {
                    this.Form.grid.Pager.AutoDisableFormWhenLoading = true;
                }
                catch (Exception) { }
            });
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit() { return Limit.LIMIT_CASHBANKCOMB_EXPORT; }

        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit() { return Limit.LIMIT_CASHBANKCOMB_PRINT; }


        /// <summary>
        /// On Ok, the dialog data becomes the new query for the form's current Url. partypeid is
        /// copied from the id field chosen by querytype: "B" uses btypeid, "E" uses etypeid and "D"
        /// uses dtypeid, each defaulting to "" when absent. Any other querytype leaves partypeid as
        /// the dialog returned it. Example: querytype "E" with etypeid "0003" refreshes with
        /// partypeid "0003".
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CashBankCombCondtionAction));
            action.PageParams["notre"] = 1;//不加载往来科目的判断
            action.ExecuteModal();
            action.Form.Ok += (sender2, e2) =>
            {
                IHashObject data = action.Form.SaveData(false, true);
                if (data.GetValue<string>("querytype") == "B")
                {
                    data["partypeid"] = data.GetValue<string>("btypeid", "");
                }
                else if (data.GetValue<string>("querytype") == "E")
                {
                    data["partypeid"] = data.GetValue<string>("etypeid", "");
                }
                else if (data.GetValue<string>("querytype") == "D")
                {
                    data["partypeid"] = data.GetValue<string>("dtypeid", "");
                }
                this.Form.Refresh(this.Form.Url, data);
             };
        }
        //明细账
        public void doShowLine(object sender, EventArgs e)
        {
            IHashObject itemData = this.Form.grid.SelectedRowData;
            if (itemData == null) return;
            string miscPartypeName = "";
            
            // Cloned so the partypeid set below affects only the line view, not this grid's query.
            IHashObject par = this.Form.grid.Pager.QueryParams.Clone();

            // "D" gives "department", "B" gives "btype", and every other value, including "E",
            // gives "employee".
            miscPartypeName = par["querytype"].ToString() == "D" ? "department" : par["querytype"].ToString() == "B" ? "btype" : "employee";

            PageAction actioninline = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.ShowLineConditionAction));
            Form actinline = actioninline.Form;
            actioninline.PageParams.Add("dbname", miscPartypeName);
            actioninline.PageParams.Add("typeid", itemData["typeid"]);
            actioninline.ExecuteModal();
            actinline.Ok += (sendLine, eLine) =>
            {
                // When the dialog's intvalue is "1", partypeid becomes the fixed "00000";
                // otherwise it is the selected row's typeid.
                IHashObject query = actinline.SaveData();
                //显示全部客户或供应商
                if (query["intvalue"].ToString() == "1")
                {
                    par["partypeid"] = "00000";
                }
                else
                {
                    par["partypeid"] = itemData["typeid"];
                }
                
                new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CashBankCombLineAction)), par, this.Form);
            };
           
        }
        //凭证 
        public void doShowDetail(object sender, EventArgs e)
        {
            // The item filter comes from the focused column's DataField, which is read as
            // id-name-rest.
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;
            //获取当前列
            Column currentCol = this.Form.grid.FocusedColumn;
            string itemFullName = "";
            string itemTypeId = "";
            //从列的name看行的信息
            string colField = currentCol.DataField;
            string msg = "";
                // Example: for "0102-Cash-amt" the first '-' is at 4 and the last is at 9, so
                // itemTypeId is "0102" and itemFullName is Substring(5, 4) = "Cash". A field with
                // no '-' keeps itemFullName "", which means all items.
                if (colField.LastIndexOf("-") > 0)
                {
                    itemFullName = colField.Substring(colField.IndexOf("-") + 1, colField.LastIndexOf("-")-colField.IndexOf("-") - 1);
                    itemTypeId = colField.Substring(0, colField.IndexOf("-"));
                }
                else 
                {
                    itemFullName = "";
                }

    
                // With no item name, itemTypeId comes from the page's "itemtypeid" parameter
                // (default ""), replacing any id parsed above.
                if (itemFullName == "")
                {
                    msg = "将会显示" + this.ServerContext["title"] + " 【" + data["fullname"].ToString().Trim() + "】【所有科目】的明细单据\n\n是否确定继续 ？";
                    itemTypeId = base.PageParams.GetValue<string>("itemtypeid", "");
                }
                else
                {
                    msg = "将会显示" + this.ServerContext["title"] + "【" + data["fullname"].ToString().Trim() + "】科目【" + itemFullName + "】的明细单据\n\n是否确定继续 ？";
                }
                MessageBoxConfirm.ConfirmOk(msg, delegate()
                {
                    // Runs only after the user confirms. The details page gets the row's typeid
                    // plus the parsed item id and name on a fresh query clone.
                    IHashObject par = this.Form.grid.Pager.QueryParams.Clone();
                    par["typeid"] = data["typeid"];
                    par["itemtypeid"] = itemTypeId;
                    par["itemname"] = itemFullName;
                    new ActionFormEvent().doExecuteMDI(ObjectFactory.Create<PageAction>(typeof(CashBankCombDetailsAction)), par, this.Form);
                });
                
        }

        /// <summary>
        /// 捕获DataPager页码改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            // Page-index changes go to a shared helper together with the "bpageno" key and the
            // grid.
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "bpageno", this.Form.grid);
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, this.Form.pgCustomer);
        }


        /// <summary>
        /// 全局打印点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // The button's own action executes only on confirmation; cancelling does nothing.
            MessageBoxConfirm.ConfirmOk(
                "您选择了打印所有现金银行的分布状况，本打印最多提供打印256列，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                delegate()
                {
                   ((sender as Button).Action as IAction).Execute();
                }
            );
        }

        public void RowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipFatherListTraveler().Set(sender, e);
        }
        #region IPageAction 成员

        public CashBankCombListAction(CashBankCombListForm form)
            : base(form)
        {
        }

        public CashBankCombListAction()
        {
        }

        protected override CashBankCombListForm CreateForm()
        {
            // The layout is loaded from the GAML file at this relative path.
            return GamlReader.LoadForm<CashBankCombListForm>(@"Account/CashBankCombList.gaml");
        }

        #endregion
    }
}
