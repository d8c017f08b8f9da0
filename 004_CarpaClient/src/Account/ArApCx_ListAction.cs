/*
 * Shows the receivable or payable query as a tree-shaped report. A page parameter flag equal to
 * "a" selects receivables and any other value selects payables. That one flag drives the title,
 * the limit columns, the grid configuration, the print and export permissions and what is handed
 * to the pages opened from here. Rows with a positive sonnum are treated as categories:
 * double-clicking one drills down through the Next button, while the detail, foreign-currency
 * detail and unit-information handlers refuse them. The filter dialog's result is merged into
 * PageParams before the title is rebuilt and the grid is reloaded with it.
 */
using System;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaServer.Account.Proxy;
using Galbenia.Common;
using System.Windows.Controls;


namespace CarpaClient.Account
{
	/// <summary>
	/// 应收应付查询清单。
	/// </summary>
	public class ArApCx_ListAction : ReportBasePager<ArApCx_ListForm, ArApCx_ListServiceProxy>
	{
		/// <summary>
		/// 初始化方法。
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
            // The title and column visibility come from the parameters the page was opened with;
            // doGridPagerRefresh calls Init again with the new query data.
            Init(PageParams);
            //判断是否启用了微打，如果启用微打则隐藏打印按钮
            AppUtils.PrintButtonVisible(Form.btnPrint);
            
           
		}
        public override bool PrintLimit()
        {
            // Print permission follows the flag: "a" checks the gathering-search limit and any
            // other value checks the pay-search limit.
            if (PageParams.GetValue<string>("flag") == "a")
                return Limit.LIMIT_GATHERING_SEARCH_PRINT;
            else
                return Limit.LIMIT_PAY_SEARCH_PRINT;
        }
        public override bool ExportLimit()
        {
            // Export permission is chosen the same way as in PrintLimit.
            if (PageParams.GetValue<string>("flag") == "a")
                return  Limit.LIMIT_GATHERING_SEARCH_EXPORT;
            else
                return Limit.LIMIT_PAY_SEARCH_EXPORT;
        }
        private void Init(IHashObject pageparams)
        {
            string title = "";
            string flag = pageparams.GetValue<string>("flag");
            // Example: flag "a" with includepre true gives 应收查询树型表（包含预收）, and flag "b" without
            // includepre gives 应付查询树型表.
            title = (flag == "a") ? "应收查询树型表":"应付查询树型表";
            // includepre defaults to false when the key is absent, so no suffix is added.
            bool includepre = pageparams.GetValue<bool>("includepre",false);
            if (includepre)
                title += (flag == "a") ? "（包含预收）" : "（包含预付）";
            // The same title text goes to the window, the heading label and the report name used
            // when printing or exporting.
            Form.Title = title;
            Form.lblTitle.Text = title;
            Form.report.ReportName = title;
            // cfullname is read from the PageParams property, not from the argument.
            // doGridPagerRefresh copies the dialog data into PageParams before calling Init, so
            // the name still reflects the latest query.
            Form.cidfullname.Text = PageParams.GetValue<string>("cfullname");
            // The credit-limit columns are shown only for receivables.
            Form.grid.Columns["arlimit"].IsVisible = (flag=="a");
            Form.grid.Columns["limitartotal"].IsVisible = (flag == "a");
        }
		/// <summary>
		/// 数据单元格鼠标经过触发。
		/// </summary>
		/// <param name="sender">事件发起者。</param>
		/// <param name="e">事件。</param>
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
            // Sets the row tooltip for the row under the mouse.
            new SetTipListTraveler().Set(sender, e);
		}
		/// <summary>
		///双击数据单元格触发。
		/// </summary>
		/// <param name="sender">事件发起者。</param>
		/// <param name="e">事件。</param>
        public void doRowDoubleClick(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;

            // A positive sonnum marks a category row, so the double-click moves one level down
            // instead of opening a ledger; single units go to doShowDetail.
            if (Convert.ToInt32(data["sonnum"]) > 0)
                Form.btnNext.DoClick();
            else
                doShowDetail(sender, e);
        }
		/// <summary>
		/// 查询往来明细账。
		/// </summary>
		/// <param name="sender">事件发起者。</param>
		/// <param name="e">事件。</param>
		public void doShowDetail(object sender, System.EventArgs e)
		{
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;

            // Reports the error for category rows, so only single units reach the detail ledger,
            // which is keyed by the row's typeid.
            UIUtils.CheckError(Convert.ToInt32(data["sonnum"]) > 0, "不能选择某类往来单位查看明细账本！");
			new DetailTraveler("typeid").ShowDetailNoDateRange(this.Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApCx_DetailAction)));
		}

		/// <summary>
		/// 显示折线图。
		/// </summary>
		/// <param name="sender">事件发起者。</param>
		/// <param name="e">事件。</param>
		public void doShowLine(object sender, System.EventArgs e)
		{
            // The fourth argument follows the query: empty when all is set, "00001" when b is set
            // and "00002" otherwise. These are the same codes getBTypeId derives from the b and g
            // flags.
            if (PageParams.GetValue<bool>("all"))
                new LineTwoTraveler("jsbtype", "btypeid", "typeid", "").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApCx_LineAction)));
            else if (PageParams.GetValue<bool>("b"))
                new LineTwoTraveler("jsbtype", "btypeid", "typeid", "00001").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApCx_LineAction)));
            else
                new LineTwoTraveler("jsbtype", "btypeid", "typeid", "00002").ShowLine(Form.grid, ObjectFactory.Create<PageAction>(typeof(ArApCx_LineAction)));
		}

		/// <summary>
		/// 重置折线图。
		/// </summary>
		/// <param name="sender">事件发起者。</param>
		/// <param name="e">事件。</param>
		public void doQuery(object sender, System.EventArgs e)
		{
            // Passes the grid's btypeid filter to a new line-chart page with an empty replacement
            // value.
            new FilterTravelerToAnother("btype").FilterReplace(Form.grid, "btypeid", "", ObjectFactory.Create<PageAction>(typeof(ArApCx_LineAction)));
		}
        /// <summary>
        /// 显示明细历史查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowHistory(object sender, System.EventArgs e)
        {
            PageAction action=ObjectFactory.Create<PageAction>(typeof(GetDateRangeAction));
            // Asks for a date range; the history page opens only from the dialog's Ok handler.
            action.ExecuteModal();
                action.Form.Ok+=delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                { 
                    //向往来历史查询设置值
                    IHashObject queryparams = action.Form.SaveData();
                    // The grid's current query parameters are cloned and copied into the dialog
                    // result, so the history page gets the report's conditions along with the
                    // chosen dates.
                    Form.grid.Pager.QueryParams.Clone().CopyTo(queryparams);
                    // Both dates are turned into strings before being passed on as page
                    // parameters.
                    queryparams["startdate"] = DateUtils.DateToStr(queryparams["startdate"]);
                    queryparams["enddate"] = DateUtils.DateToStr(queryparams["enddate"]);
                    // The unit filter is cleared for the history query.
                    queryparams["btypeid"] = "";
                    PageAction action1 = ObjectFactory.Create<PageAction>(typeof(ArapHistoryCx_ListAction));
                    queryparams.CopyTo(action1.PageParams);
                    action1.ExecuteMDI();
                    //添加到tab
                };
        }
        /// <summary>
        /// 显示往来单位资料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowBtypeDetail(object sender, System.EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (data == null)
                return;

            // A category row only produces the error; a unit row opens its information dialog with
            // its typeid.
            if (Convert.ToInt32(data["sonnum"]) > 0)
                UIUtils.CheckError(true, "只能查看具体往来单位的信息！");
            else
            {
                PageAction action = ObjectFactory.Create<PageAction>(typeof(ArapBtypeInfoAction));
                action.PageParams["typeid"] = data["typeid"];
                action.ExecuteModal();
            }
        }

        /// <summary>
        /// 表单载入时处理配置文件ID
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void doFormLoading(object sender, System.EventArgs e)
        {
            // Receivables use grid configuration 1 and payables configuration 2, so each keeps its
            // own column layout.
            Form.grid.ConfigID = PageParams["flag"].ToString() == "a" ? 1 : 2;
        }

        /// <summary>
        /// 分支类型分析
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void doStypeDis(object sender, System.EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApQuryInputAction));

            IHashObject data = new HashObject();
            data["flag"] = PageParams["flag"];
            // The branch-analysis input form is named ardis for receivables and apdis for
            // payables.
            data["form"] = PageParams["flag"].ToString() == "a" ? "ardis" : "apdis";
            action.PageParams = data;
            action.ExecuteModal();
        }
        /// <summary>
        /// 往来对象分类汇总；汇总方式和查询条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doGridPagerRefresh(object sender, System.EventArgs e)
        {
            IHashObject pageParams;
            pageParams = new HashObject();
            // The filter dialog receives notre together with the current form and flag values.
            pageParams["notre"] = 1;
            pageParams["form"] = PageParams.GetValue<string>("form");
            pageParams["flag"] = PageParams.GetValue<string>("flag");

            PageAction action = ObjectFactory.Create<PageAction>(typeof(ArApCx_InputAction));
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                IHashObject data = action.Form.SaveData();

                // Copying the dialog data into PageParams lets later handlers, such as PrintLimit,
                // doShowLine and doShowFcDetail, read the new conditions.
                data.CopyTo(PageParams);
                if (string.IsNullOrEmpty(data.GetValue<string>("btypeid")))
                {
                    // With no unit chosen, btypeid falls back to the code derived from the b and g
                    // flags.
                    data["btypeid"] = getBTypeId(data);
                }
                if (string.IsNullOrEmpty(data.GetValue<string>("stypeid")))
                    data["stypeid"] = "";
                // Rebuilds the title and limit columns, since the new data may change flag or
                // includepre.
                Init(data);

                // Reloads the grid using the merged query data.
                GridPagerRefresh.doGridPagerRefresh(data, null, null, Form.grid);
            };
        }

        private string getBTypeId(IHashObject data)
        {
            // Starts from "00000"; b gives "00001", and g overrides b. Example: b true and g true
            // gives "00002", and both false gives "00000".
            string btype = "00000";
            if (Convert.ToBoolean(data["b"]))
            {
                btype = "00001";
            }
            if (Convert.ToBoolean(data["g"]))
            {
                btype = "00002";
            }
            return btype;
        }

        /// <summary>
        /// 外币明细账
        /// </summary>
        /// <param name="sender">事件发起者。</param>
        /// <param name="e">事件。</param>
        public void doShowFcDetail(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            if (null == data)
                return;

            // Category rows are refused; only a single unit has a foreign-currency ledger.
            UIUtils.CheckError(data.GetValue<int>("sonnum") > 0, "请选择单位明细！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ForeignCurrencyDetailAction));

            IHashObject pageparams = new HashObject();
            PageParams.CopyTo(pageparams);
            // The ledger is for the selected row's unit, and ntype is 1 for receivables and 2 for
            // payables.
            pageparams["btypeid"] = data["typeid"].ToString();
            pageparams["ntype"] = PageParams["flag"].ToString() == "a" ? 1 : 2; ;
            pageparams["list"] = "0";
            // The department settings default to hidden and empty when the page parameters lack
            // them.
            pageparams["dtypeisvisible"] = PageParams.GetValue<bool>("dtypeisvisible", false);
            pageparams["dtypeid"] = PageParams.GetValue<string>("dtypeid", "") ;

            action.PageParams = pageparams;
            action.ExecuteModal();
        }
        public ArApCx_ListAction(ArApCx_ListForm form)
            : base(form) { }
        public ArApCx_ListAction() { }
        /// <summary>
        /// 载入表单。
        /// </summary>
        /// <returns>表单对象。</returns>
        protected override ArApCx_ListForm CreateForm()
        {
            // Loads the page layout from its GAML definition.
            return GamlReader.LoadForm<ArApCx_ListForm>("Account/ArApCx_List.gaml");
        }
    }
}
