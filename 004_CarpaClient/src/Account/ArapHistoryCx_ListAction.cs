/*
 * Shows a historical receivables or payables tree report per partner, with date-range filtering.
 * Init uses the payables texts by default and switches to receivables only when flag is exactly
 * "a", then shows the dates from PageParams. Row commands branch on sonnum: rows with a positive
 * value go to the next button or are refused, while the others can open a detail ledger, a line
 * page or a partner info dialog. The date dialog changes only the pager's dates and refreshes it.
 */
using System;
using System.Windows;
using System.Windows.Browser;

using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;

using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;

using CarpaClient.Plug;
using CarpaClient.Utils;
using System.Windows.Controls;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaServer.Account.Proxy;

namespace CarpaClient.Account
{
    public class ArapHistoryCx_ListAction : PageAction<ArapHistoryCx_ListForm, CarpaServer.Account.Proxy.ArapHistoryCx_ListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Init();
            AppUtils.PrintButtonVisible(Form.btnPrint);
        }

        /// <summary>
        /// 加载界面信息
        /// </summary>
        private void Init()
        {
            // No default is supplied here, unlike the distribution report. A missing flag
            // therefore leaves the payables texts in place.
            var flag = PageParams.GetValue<string>("flag");
            Form.Title = "历史应付查询树型表";
            Form.lblTitle.Text = "历史应付查询树型表";
            Form.report.ReportName = "历史应付查询树型表";
            if (flag == "a")
            {
                Form.Title = "历史应收查询树型表";
                Form.lblTitle.Text = "历史应收查询树型表";
                Form.report.ReportName = "历史应收查询树型表";
            }
            Form.startdate.Text = PageParams.GetValue<string>("startdate");
            Form.enddate.Text = PageParams.GetValue<string>("enddate");
        }
        /// <summary>
        /// 行滑过事件
        /// </summary>
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipListTraveler().Set(sender, e);
        }
        /// <summary>
        /// 行双击
        /// </summary> 
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            // A row with a positive sonnum is passed to the next button. Any other row opens the
            // detail ledger, which performs the same sonnum check again.
            if (Convert.ToInt32(row["sonnum"]) > 0)
                Form.btnNext.DoClick();
            else
                doShowDetail(sender, e);
        }
        //查看明细帐
        public void doShowDetail(object sender, System.EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            UIUtils.CheckError((Convert.ToInt32(row["sonnum"]) > 0), "不能选择某类往来单位查看明细账本！");

            // The selected grid row and the ledger action are handed to DetailTraveler, keyed by
            // typeid.
            new DetailTraveler("typeid").ShowDetail(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(CarpaClient.Account.ArApCx_DetailAction)));
        }
        //查看对账帐
        public void doShowLine(object sender, EventArgs e)
        {

            new LineTwoTraveler("btype", "btypeid", "typeid","")
               .ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArapHistoryCx_LineAction)));
        }
        public void doQuery(object sender, EventArgs e)
        {
            // The grid is filtered into the line page, with btype and btypeid as the key names.
            new FilterTravelerToAnother("btype")
            .FilterReplace(Form.grid, "btypeid","",
            ObjectFactory.Create<PageAction>(typeof(ArapHistoryCx_LineAction)));
        }
        //时间过滤
        public void doShowHistory(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Common.GetDateRangeAction));
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                // Cloning means the pager's own parameter set is not edited in place. Only
                // startdate and enddate change, and both are converted to strings.
                var queryParams = Form.grid.Pager.QueryParams.Clone();
                queryParams["startdate"] = DateUtils.DateToStr(action.Form.SaveData()["startdate"]);
                queryParams["enddate"] = DateUtils.DateToStr(action.Form.SaveData()["enddate"]);
                Form.grid.Pager.Refresh(queryParams, () =>
                {
                    // The labels are set in the refresh callback, so they change only after the
                    // reload completes.
                    Form.startdate.Text = DateUtils.DateToStr(queryParams["startdate"]);
                    Form.enddate.Text = DateUtils.DateToStr(queryParams["enddate"]);
                });
            };
        }

        //往来单位账信息
        public void doShowBtypeDetail(object sender, EventArgs e)
        {
            var row = Form.grid.SelectedRowData;
            if (row == null)
                return;
            if (Convert.ToInt32(row["sonnum"]) > 0)
            {
                // CheckError is called with true, so every row with a positive sonnum gets the
                // message and no dialog opens.
                UIUtils.CheckError(true, "只能查看具体往来单位的信息！");
            }
            else
            {
                var action = ObjectFactory.Create<PageAction>(typeof(ArapBtypeInfoAction));
                action.PageParams["typeid"] = row["typeid"];
                action.ExecuteModal();
            }

        }

        //设置表格表头信息
        public void doFormLoading(object sender, System.EventArgs e)
        {
            // An ntype of "1" selects header config 1, and any other value selects 2. ntype must
            // be present and non-null for ToString.
            Form.grid.ConfigID = PageParams["ntype"].ToString() == "1" ? 1 : 2;
        }

        //查询条件测试
        public void showTest(object sender, EventArgs e)
        {
            var data = new HashObject();
            data["hint"] = "提示";
            // The test dialog receives a hint value together with this form.
            new ActionFormEvent().doExecuteModal(ObjectFactory.Create<PageAction>(typeof(CarpaClient.Test.ArApQueryTestAction)), data, Form);
        }

        public ArapHistoryCx_ListAction(ArapHistoryCx_ListForm form)
            : base(form)
        {
        }

        public ArapHistoryCx_ListAction()
        { }

        protected override ArapHistoryCx_ListForm CreateForm()
        {
            return GamlReader.LoadForm<ArapHistoryCx_ListForm>("Account/ArapHistoryCx_List.gaml");
        }
    }
}
