/*
 * Runs a paged monthly sales report for goods, grouped under one parent grid column. Init runs
 * before base.Initialize. It builds the quantity and amount columns and fills the titles and the
 * date and query fields from PageParams. Later handlers all work from the grid's pager. doChange
 * and doonchange re-query it with new parameters. doShowChart and doInput copy its current query
 * parameters into a new page. Page-index and summary events go to MultiHeadPagerEvent, using the
 * "mPageNo" key and the pgCustomer pager.
 */
using System;
using System.Collections.Generic;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Stat;
using CarpaClient.Utils;
using CarpaServer.Proxy;
using ButtonBase = Galbenia.Windows.Controls.Primitives.ButtonBase;

namespace CarpaClient {
    public class CgMonthListAction : ReportBasePager<CgMonthListForm, CgMonthListServiceProxy> {
        #region override
        /// <summary>
        /// Init runs first, so the grid column and the captions are already set when
        /// base.Initialize runs.
        /// </summary>
        public override void Initialize() {
            this.Init();
            base.Initialize();
        }

        /// <summary>
        /// Both permission checks read fixed Limit flags and do not depend on anything in
        /// PageParams.
        /// </summary>
        public override bool ExportLimit() {
            return Limit.LIMIT_SALE_PTYPEMONTH_QUERY_EXPORT;
        }

        public override bool PrintLimit() {
            return Limit.LIMIT_SALE_PTYPEMONTH_QUERY_PRINT;
        }
        #endregion

        #region 内部函数
        /// <summary>
        /// queryType and flag are read with ToString directly, so both keys must be present in
        /// PageParams.
        /// </summary>
        private void Init() {
            this.InitGrid();
            string startDate = StringHelper.DateToStr(this.PageParams["startDate"]);
            string endDate = StringHelper.DateToStr(this.PageParams["endDate"]);
            string queryType = this.PageParams["queryType"].ToString();
            string flag = this.PageParams["flag"].ToString();
            // temp first gives the pager label "商品信息". It then becomes "商品销售", the prefix for the
            // window title, the heading label and both report names.
            string temp = string.Empty;
            temp = "商品";
            this.Form.grid.PagerSummaryLabel = temp + "信息";
            temp = temp + @"销售";
            this.Form.Title = temp + @"月分析树型表";
            this.Form.lblTitle.Text = temp + @"月分析树型表";
            this.Form.report.ReportName = temp + @"月分析树型表";
            this.Form.reportall.ReportName = temp + @"月分析树型表";
            this.Form.startDate.Text = startDate;
            this.Form.endDate.Text = endDate;
            this.Form.queryType.Value = queryType;
            // totalType starts at 0, which doChange turns into Flag "ZH".
            this.Form.totalType.Value = 0;
        }

        /// <summary>
        /// Builds one parent column named "Customer" with an empty caption. Its children are qty,
        /// then nqty only when double units are on, then total. With DoubleUnit on there are three
        /// child columns; otherwise there are two.
        /// </summary>
        private void InitGrid() {
            Column department = new Column();
            department.Caption = "";
            department.ColumnName = "Customer";

            XWNumberColumn qty = new XWNumberColumn();
            qty.Caption = "数量";
            qty.TypeName = "qty";
            department.Children.Add(qty);

            if(UserConfig.DoubleUnit) {
                XWNumberColumn nqty = new XWNumberColumn();
                nqty.Caption = "浮动数量";
                nqty.TypeName = "qty";
                nqty.IsVisible = UserConfig.DoubleUnit;
                department.Children.Add(nqty);
            }

            XWNumberColumn total = new XWNumberColumn();
            total.Caption = "金额";
            total.TypeName = "total";
            department.Children.Add(total);

            this.Form.grid.Columns.Add(department);
        }
        /// <summary>
        /// 查看图形
        /// </summary>
        public void doShowChart(object sender, EventArgs e) {
            // Starts from the pager's current query, so the chart uses the same filters as the
            // grid, then adds the selected goods id.
            IHashObject para = this.Form.grid.Pager.QueryParams.Clone();
            IHashObject ret = this.Form.grid.SelectedRowData;
            // If no row is selected, no chart page opens.
            if (ret == null)
                return;
            para["ptypeid"] = ret["typeid"];
            string sColumns = "";
            // Builds one character per numeric column captioned "金额" or "数量", skipping columns
            // named "总计金额" or "总计数量". Each character is "1" if the column is visible and "0" if
            // not, in grid column order. For example, three such columns with the middle one
            // hidden give "101".
            foreach (Column col in this.Form.grid.Columns) {
                if (col is XWNumberColumn && (col.Caption == "金额" || col.Caption == "数量")) {
                    if (col.ColumnName != "总计金额" && col.ColumnName != "总计数量") {
                        if (col.IsVisible) {
                            sColumns += "1";
                        } else {
                            sColumns += "0";
                        }
                    }
                }
            }
            para["sColumns"] = sColumns;
            // Passes the current total mode so the chart shows the same totals as the grid.
            para["totalType"] = this.Form.totalType.Value;
            // The parameters are copied into the new action's PageParams before ExecuteMDI opens
            // it.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CgMonthFxChartAction));
            para.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doInput(object sender, EventArgs e) {
            // Only queryType and flag from the current query are passed to the modal condition
            // dialog.
            IHashObject para = this.Form.grid.Pager.QueryParams;
            var action = ObjectFactory.Create<PageAction>(typeof(CgMonthFxConditionInputAction));
            action.PageParams["queryType"] = para["queryType"];
            action.PageParams["flag"] = para["flag"];
            action.ExecuteModal();
        }

        #region PageIndexChange 事件
        public void doCustomerPageIndexChanged(object sender, EventArgs e) {
            new MultiHeadPagerEvent().doPagerIndexChanged((DataPager)sender, "mPageNo", Form.grid);
        }
        #endregion

        public void doChange(object sender, EventArgs e)
        {
            // Starts from a fresh hash rather than the current query. totalType 0 maps to Flag
            // "ZH" and any other value to "SH". A null totalType adds no Flag.
            IHashObject para = new HashObject();
            para["totalType"] = this.Form.totalType.Value;
            if (para["totalType"] != null) {
                if (para.GetValue<int>("totalType") == 0)
                    para["Flag"] = "ZH";
                else
                    para["Flag"] = "SH";
            }
            this.Form.grid.Pager.Refresh(para);
        }

        #region 汇总显示后的事件
        public void doSummaryLoaded(object sender, EventArgs e) {
            new MultiHeadPagerEvent().doSummaryLoaded((XWGrid)sender, Form.pgCustomer);
        }
        #endregion

        #region 鼠标悬停到行的显示
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e) {
            new SetTipChartTraveler().Set(sender, e);
        }
        #endregion

        #region 全部打印
        public void DoPrintAll(object sender, EventArgs e) {
            var cdt = new {
                sender
            };
            if (!((Control)(Button)cdt.sender).IsVisible)
                return;
            MessageBox.Confirm(
                "您选择了打印所有商品的月分析数据，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                delegate(bool result) {
                    if (result) {
                        ((IAction)((ButtonBase)(cdt.sender as Button)).Action).Execute();
                    }
                });
        }
        #endregion

        public void doLoading(object sender, EventArgs e) {
            this.Form.grid.ConfigID = 11;
        }

        #region 联动数据
        public void doonchange(object sender, EventArgs e) {
            // Unlike doChange, this starts from the form's SaveData and adds the selected unit as
            // the string "unitconvert".
            IHashObject param = this.Form.SaveData();
            param["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(param);
        }
        #endregion 

        public void doShowLine(object sender, EventArgs e)
        {
            IHashObject para = this.Form.PageParams;
            string addPara = "";
            // Passes the keys "ptype", "ptypeid" and "typeid" with an empty extra parameter. The
            // target page is CgMonthFxAction.
            new LineTwoTraveler("ptype", "ptypeid", "typeid", addPara).ShowLine(this.Form.grid,
                ObjectFactory.Create<PageAction>(typeof(CarpaClient.Stat.CgMonthFxAction)));
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // When PageParams asks for sorting, sorting is turned on and the page size is raised
            // to 99999, so up to that many rows come back on one page.
            bool sort = base.PageParams.GetValue<bool>("sort");
            if (sort)
            {
                this.Form.grid.AllowSort = true;
                this.Form.pgCustomer.PageSize = 99999;
            }
        }

        #endregion

        public CgMonthListAction(CgMonthListForm form) : base(form) { }

        public CgMonthListAction() { }

        /// <summary>
        /// The form layout is read from "CgMonthList.gaml".
        /// </summary>
        protected override CgMonthListForm CreateForm() {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CgMonthListForm>(
                "CgMonthList.gaml");
        }
    }
}
