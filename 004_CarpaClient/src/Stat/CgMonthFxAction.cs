/*
 * Shows a month-by-month sales or purchase analysis per product or per trading unit, chosen by the
 * flag ("sale" or otherwise) and queryType ("p" or otherwise) page parameters. Initialize runs
 * Init, which adds a grouped summary column and sets titles, labels and column visibility, before
 * base initialization. Those same two parameters pick the print and export permissions and, in
 * doLoading, the grid's ConfigID and base-info column types. Other handlers refresh the pager with
 * changed options or open a chart or condition-input page seeded with the current query
 * parameters.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Service;
using CarpaServer.Stat;
using CarpaServer.Stat.Proxy;
using CarpaClient.Plug;
using CarpaClient.Service;
using CarpaClient.Utils;
using SelneFen.Stat;

namespace CarpaClient.Stat
{
    public class CgMonthFxAction : ReportBasePager<CgMonthFxForm, CgMonthFxServiceProxy>
    {
        public CgMonthFxAction(CgMonthFxForm form)
            : base(form)
        {
        }

        public CgMonthFxAction()
        {
        }

        protected override CgMonthFxForm CreateForm()
        {
            return GamlReader.LoadForm<CgMonthFxForm>("Stat/CgMonthFx.gaml");
        }

        public override void Initialize()
        {
            // Init runs before base.Initialize, so the added summary column and titles are already
            // in place when base initialization runs.
            Init();

            base.Initialize();
        }

        #region 打印、导出权限控制
        public override bool ExportLimit()
        {
            // Four permission choices: sale with "p" uses the sales-product limit, sale with any
            // other queryType the sales-unit limit, and any other flag the matching purchase
            // limits; PrintLimit below follows the same table.
            if (this.PageParams["flag"].ToString() == "sale")
                return this.PageParams["queryType"].ToString() == "p" ? Limit.LIMIT_SALE_PTYPEMONTH_QUERY_EXPORT : Limit.LIMIT_SALE_BTYPEMONTH_QUERY_EXPORT;
            else
                return this.PageParams["queryType"].ToString() == "p" ? Limit.LIMIT_BUY_PTYPEMONTH_QUERY_EXPORT : Limit.LIMIT_BUY_BTYPEMONTH_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            if (this.PageParams["flag"].ToString() == "sale")
                return this.PageParams["queryType"].ToString() == "p" ? Limit.LIMIT_SALE_PTYPEMONTH_QUERY_PRINT : Limit.LIMIT_SALE_BTYPEMONTH_QUERY_PRINT;
            else
                return this.PageParams["queryType"].ToString() == "p" ? Limit.LIMIT_BUY_PTYPEMONTH_QUERY_PRINT : Limit.LIMIT_BUY_BTYPEMONTH_QUERY_PRINT;
        }
        #endregion

        #region 初始化
        private void Init()
        {
            InitGrid();
            string startdate = StringHelper.DateToStr(this.PageParams["startDate"]);

            string enddate = StringHelper.DateToStr(this.PageParams["endDate"]);

            string queryType = this.PageParams["queryType"].ToString();

            string flag = this.PageParams["flag"].ToString();

            string strTag = "", strTag1 = "";

            // Any queryType other than "p" is treated as a unit query, which also hides the unit
            // selector and the MUnit column and relabels pty.
            if (queryType == "p")
            {
                strTag = "商品";
                strTag1 = "商品";
            }
            else
            {
                strTag = "往来单位";
                strTag1 = "单位";
                this.Form.unit.IsVisible = false;
                this.Form.pty.Text = "本位币 基本单位";
                this.Form.pty.ReportField = "报表注释";
                ((DataGrid)this.Form.grid).FindColumn("MUnit").IsVisible = false;
            }
            ((DataGrid)this.Form.grid).PagerSummaryLabel = strTag1 + "信息";
            // strTag1 now builds the title: for example queryType "p" with flag "sale" gives
            // "商品销售", so each title below reads "商品销售月分析".
            if (flag == "sale")
                strTag1 += "销售";
            else
                strTag1 += "采购";

            if (flag == "sale" && queryType == "p")
            {
                //销售商品统计
                this.Form.btnInput.IsVisible = false;
            }
            // Only the purchase-by-unit case hides btypeid.
            if (flag != "sale" && queryType != "p")
            //采购往来单位统计
            {
                ((DataGrid)this.Form.grid).FindColumn("btypeid").IsVisible = false;
            }
            this.Form.Title = strTag1 + "月分析";
            this.Form.lblTitle.Text = strTag1 + "月分析";
            this.Form.report.ReportName = strTag1 + "月分析";
            this.Form.reportall.ReportName = strTag1 + "月分析";
            this.Form.startDate.Text = startdate;
            this.Form.endDate.Text = enddate;
            this.Form.queryType.Value = queryType;
            // 0 selects the total-amount display; doChange maps 0 to Flag "ZH" and any other value
            // to "SH".
            this.Form.totalType.Value = 0; //默认是按照总计金额显示数据
        }

        #endregion

        #region 初始化GRID
        private void InitGrid()
        {

            // Parent header for the summary columns; children are added in display order:
            // quantity, optional floating quantity, amount, optional returned amount, optional
            // custom auxiliary quantity.
            Column totalColumn = new Column();
            totalColumn.Caption = "";
            totalColumn.ColumnName = "Customer";

            XWNumberColumn totalqtyColumn = new XWNumberColumn();
            totalqtyColumn.Caption = "数量";
            totalqtyColumn.TypeName = "qty";
            totalColumn.Children.Add(totalqtyColumn);

            // Floating quantity appears only for product queries with double units enabled.
            if ((this.PageParams.GetValue<string>("queryType") == "p") && UserConfig.DoubleUnit)
            {
                XWNumberColumn totalSqtyColumn = new XWNumberColumn();
                totalSqtyColumn.Caption = "浮动数量";
                totalSqtyColumn.IsVisible = UserConfig.DoubleUnit;
                totalSqtyColumn.TypeName = "qty";
                totalColumn.Children.Add(totalSqtyColumn);
            }

            XWNumberColumn totalmoneyColumn = new XWNumberColumn();
            totalmoneyColumn.Caption = "金额";
            totalmoneyColumn.TypeName = "total";
            // On purchase views, users without the cost-price permission see "****" in place of
            // amounts.
            totalmoneyColumn.ReplaceText = (this.PageParams["flag"].ToString() == "buy" && !Limit.LIMIT_CHECKCOSTPRICE) ? "****" : "";

            totalColumn.Children.Add(totalmoneyColumn);
            if (this.PageParams.GetValue<string>("queryType") == "b" && this.PageParams["flag"].ToString() == "sale")
            {
                XWNumberColumn returnSumTotalColumn = new XWNumberColumn();
                returnSumTotalColumn.Caption = "回款金额";
                returnSumTotalColumn.TypeName = "total";
                totalColumn.Children.Add(returnSumTotalColumn);
            }

            if (this.PageParams.GetValue<string>("queryType") == "p" && this.PageParams["flag"].ToString() == "sale" && UserConfig.DoubleUnit)
            {
                TextColumn totalSqtyColumn = new TextColumn();
                totalSqtyColumn.Caption = "自定义辅助数量";
                totalColumn.Children.Add(totalSqtyColumn);
            }



            this.Form.grid.Columns.Add(totalColumn);

        }
        #endregion

        public void doShowChart(object sender, EventArgs e)
        {
            //商品（往来单位）统计图
            IHashObject queryParams = this.Form.grid.Pager.QueryParams.Clone();
            IHashObject row = this.Form.grid.SelectedRowData;
            // Nothing happens without a selected row, since its typeid becomes the chart's
            // subject.
            if (row == null) return;
            if (queryParams["queryType"].ToString() == "p")   //如果是商品统计
            {
                queryParams["ptypeid"] = row["typeid"];
            }
            else
            {
                queryParams["dealbtypeid"] = row["typeid"];
            }

            string scolumn = "";

            // Encodes one character per top-level XWNumberColumn captioned 金额 or 数量 that is not a
            // 总计 column, in grid order: 1 for visible, 0 for hidden, so visible, hidden, visible
            // yields "101".
            foreach (Column column in this.Form.grid.Columns)
            {
                if (column is XWNumberColumn && (column.Caption == "金额" || column.Caption == "数量"))
                {
                    if (column.ColumnName != "总计金额" && column.ColumnName != "总计数量")
                    {
                        if (column.IsVisible == true)
                        {
                            scolumn += "1";
                        }
                        else
                        {
                            scolumn += "0";
                        }
                    }

                }
            }

            // sColumns and totalType are written into the cloned parameters, so the grid pager's
            // own QueryParams stay unchanged.
            queryParams["sColumns"] = scolumn;
            queryParams["totalType"] = this.Form.totalType.Value;

            // The chart page receives a copy of every query parameter plus ptypeid or dealbtypeid,
            // sColumns and totalType, and opens as an MDI window.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CgMonthFxChartAction), new object[0]);
            queryParams.CopyTo(action.PageParams);
            action.ExecuteMDI();
        }

        public void doInput(object sender, EventArgs e)
        {
            IHashObject Specialparams = this.Form.grid.Pager.QueryParams;
            PageAction iaction = ObjectFactory.Create<PageAction>(typeof(CgMonthFxConditionInputAction), new object[0]);
            // Only queryType and flag are passed to the modal condition-input page.
            iaction.PageParams["queryType"] = Specialparams["queryType"];
            iaction.PageParams["flag"] = Specialparams["flag"];
            iaction.ExecuteModal();
        }


        public void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiHeadPagerEvent = new MultiHeadPagerEvent();
            multiHeadPagerEvent.doPagerIndexChanged(sender as DataPager, "mPageNo", this.Form.grid);
        }
        //总计显示方式修改
        public void doChange(object sender, EventArgs e)
        {
            IHashObject sparams = new HashObject();
            sparams["totalType"] = this.Form.totalType.Value;
            // A null totalType leaves Flag unset, so the refresh carries only totalType.
            if (sparams["totalType"] != null)
            {
                if (sparams.GetValue<int>("totalType") == 0)
                {
                    sparams["Flag"] = "ZH";//总和
                }
                else
                {
                    sparams["Flag"] = "SH";
                }

            }
            this.Form.grid.Pager.Refresh(sparams);
        }

        public void doSummaryLoaded(object sender, EventArgs e)
        {
            MultiHeadPagerEvent multiHeadPagerEvent = new MultiHeadPagerEvent();
            multiHeadPagerEvent.doSummaryLoaded(sender as XWGrid, this.Form.pgCustomer);
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipChartTraveler traveler = new SetTipChartTraveler();
            traveler.Set(sender, e);
        }
        //打印所有商品（单位）的月分析数据
        public void DoPrintAll(object sender, EventArgs e)
        {
            if (!(sender as Button).IsVisible) return;
            String msg = "单位";
            // The confirm text names products for queryType "p" and units otherwise; the button's
            // action runs only if the user confirms.
            if (this.Form.queryType.Value.ToString() == "p")
            {
                msg = "商品";
            }
            MessageBox.Confirm("您选择了打印所有" + msg + "的月分析数据，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？",
                result =>
                {
                    if (result)
                    {
                        ((sender as Button).Action as IAction).Execute();
                    }

                });
        }

        public void doLoading(object sender, EventArgs e)
        {
            int configid = 0;
            // ConfigID combines query type and flag: 10 for products or 20 for units, plus 1 for
            // sales, where a missing flag counts as sale; so buy by unit gives 20 and sale by
            // product 11. Unit queries also set btypeid to the allsettlement base-info type.
            if (this.PageParams["queryType"].ToString() == "p")
            {
                ((this.Form.grid.Columns["typeid"]) as XWBaseInfoColumn).TypeName = "ptype";
                configid = configid + 10;
            }
            else
            {
                ((this.Form.grid.Columns["typeid"]) as XWBaseInfoColumn).TypeName = "btype";
                ((this.Form.grid.Columns["btypeid"]) as XWBaseInfoColumn).TypeName = "allsettlement";
                configid = configid + 20;
            }


            configid += (this.PageParams.GetValue<string>("flag", "sale") == "sale" ? 1 : 0);

            this.Form.grid.ConfigID = configid;
        }
        public void doonchange(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            // Refreshes with all form values plus the chosen unit conversion, so the query
            // reflects the current form state.
            data["unitconvert"] = this.Form.unit.Value.ToString();
            this.Form.grid.Pager.Refresh(data);

        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            bool bSort = PageParams.GetValue<bool>("sort");
            // With sort requested, grid sorting is enabled and the page size is raised to 99999 so
            // that, up to that many rows, everything sits on one page.
            if (bSort)
            {
                this.Form.grid.AllowSort = true;
                this.Form.pgCustomer.PageSize = 99999;
            }
        }

    }
}
