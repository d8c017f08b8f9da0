/*
 * Shows a yearly depreciation schedule for fixed assets. BindData fills the header fields and the
 * grid rows from ServerContext during Initialize. doViewCard opens the selected asset's card in
 * query mode, doViewMonth opens that asset's monthly schedule in an MDI window, and DoQuery
 * reopens the query dialog and refreshes this form's Url with the new parameters. doRender colors
 * rows by their flag.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Account.Proxy;
using CarpaClient.Base;

namespace CarpaClient.Account
{
    public class DepreciationScheduleOfYearAction : ReportBasePager<DepreciationScheduleOfYearForm, DepreciationScheduleOfYearServiceProxy>
    {
        public DepreciationScheduleOfYearAction(DepreciationScheduleOfYearForm form) : base(form)
        {
        }

        public DepreciationScheduleOfYearAction()
        {
        }

        protected override DepreciationScheduleOfYearForm CreateForm()
        {
            return GamlReader.LoadForm<DepreciationScheduleOfYearForm>("Account/DepreciationScheduleOfYear.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            BindData();
        }
        private void BindData()
        {
            // The branch field is hidden for V3 and otherwise filled from ServerContext. The other
            // header values and the list are always read, so ServerContext must hold those keys.
            if (AppUtilsClient.produceName == "V3")
                Form.branch.IsVisible = false;
            else
                Form.branch.Text = ServerContext["branch"].ToString();
            Form.department.Text = ServerContext["department"].ToString();
            Form.inidatetime.Text = ServerContext["inidatetime"].ToString();
            Form.zjrange.Text = ServerContext["zjrange"].ToString();

            Form.grid.DataSource = (System.Collections.IList)ServerContext["list"];
            // Hides the month view without the monthly-plan search right, and doViewMonth checks
            // the same right again.
            if (!Limit.LIMIT_FIXED_DEPRECIATIONPLANMONTH_SEARCH)
                Form.monthView.IsVisible = false;
        }
        public void DoQuery(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(DepreciationScheduleQueryAction));
            action.PageParams["notre"] = 1;
            action.PageParams["flag"] = 0;
            action.ExecuteModal();
            // On Ok, the dialog's data refreshes this page in place at the same Url rather than
            // opening a new page.
            action.Form.Ok += (sender2, e2) =>
            {
                var pageParams = action.Form.SaveData(false, true);
                base.Form.Refresh(this.Form.Url, pageParams);
            };
        }

        /// <summary>
        /// 查看固定资产卡片
        /// </summary>
        public void doViewCard(object sender, EventArgs e)
        {
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                UIUtils.CheckError(true, "请选择数据行");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(FixedassetscardEditAction));

            action.PageParams["type"] = "query";
            action.PageParams["cardid"] = rowdata.GetValue<string>("cardid");
            action.ExecuteModal();
        }
        /// <summary>
        /// 查看某个固定资产，折旧计划列表
        /// </summary>
        public void doViewMonth(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_FIXED_DEPRECIATIONPLANMONTH_SEARCH)
                return;
            IHashObject rowdata = Form.grid.SelectedRowData;
            if (rowdata == null)
                UIUtils.CheckError(true, "请选择数据行");
            // Starts from a copy of this page's parameters, then adds the row's cardid, fixes the
            // month range to 1–12 and sets status to 2.
            HashObject pageParams = new HashObject();
            base.PageParams.CopyTo(pageParams);
            pageParams["cardid"] = rowdata["cardid"];
            pageParams["startmonth"] = 1;
            pageParams["endmonth"] = 12;
            pageParams["status"] = 2;
            PageAction action = ObjectFactory.Create<PageAction>(typeof(DepreciationScheduleOfMonthAction));
            action.PageParams = pageParams;
            action.ExecuteMDI();
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_FIXED_DEPRECIATIONPLAN_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_FIXED_DEPRECIATIONPLAN_PRINT;
        }
        public void doRender(object sender, DataGridRowRenderingEventArgs e)
        {
            var data = e.RowData as IHashObject;
            if (null == data)
                return;
            // Flag 2 is tested before flag 1. Any other value, including a missing flag read as 0,
            // keeps the default background.
            if (data.GetValue<int>("flag", 0) == 2)
                e.BackColor = "#BFEFFF";  //淡蓝
            else if (data.GetValue<int>("flag", 0) == 1)
                e.BackColor = "#CCCCCC";  //灰色
        }
    }
}
