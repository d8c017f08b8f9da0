/*
 * Configures the per-product line view of one bill type in the daily bill statistics, driven by
 * the billtype page parameter. Initialize relabels or hides the unit conversion columns depending
 * on which code group billtype belongs to. It shows the ShowDeatil button only for listed codes.
 * doFormLoading picks the grid config from billtype and shows exactly one of the first eight grid
 * columns, chosen by showItem and, for showItem 5, by the report name through doCheckAType. Export
 * and print permissions switch on code 16. doShowDeatil opens a modal condition dialog whose OK
 * handler combines the grid query, the selected row and the dialog dates, then opens a detail
 * page.
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using CarpaServer.Vch.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using System.ComponentModel;

namespace CarpaClient.Vch
{
    /// <summary>
    /// 当日单据统计_按单据单品统计 - PageAction类
    /// </summary>
    public class BillIndexStatReportLineAction : ReportBasePager<BillIndexStatReportLineForm, BillIndexStatReportLineServiceProxy>
    {

        #region 当日单据统计_按单据单品统计(View BillIndexStatReportLine)OnLoad
        public override void Initialize()
        {
            base.Initialize();
            // Group membership below wraps billtype as ",{0}," and searches comma-bounded lists.
            // For "1" the probe ",1," finds nothing, although "11" and "215" contain that digit.
            string billtype = PageParams["billtype"].ToString();
            //从销售到销售换货单
            if (",305,11,215,45,402,403,140,142,139,160,12,46,".Contains(String.Format(",{0},", billtype)))
            {
                Form.grid.FindColumn("munitfullname").Caption = "销售单位";
                Form.grid.FindColumn("mqty").Caption = "销售单位数量";
                Form.grid.FindColumn("rateralation").Caption = "换算关系";
            }
            //从采购到采购退货单
            else if (",34,6,144,146,400,401,126,161,".Contains(String.Format(",{0},", billtype)))
            {
                Form.grid.FindColumn("munitfullname").Caption = "采购单位";
                Form.grid.FindColumn("mqty").Caption = "采购单位数量";
                Form.grid.FindColumn("rateralation").Caption = "换算关系";
            }
            else if (",9,14,201,202,21,17,187,188,".Contains(String.Format(",{0},", billtype)))
            {
                Form.grid.FindColumn("munitfullname").Caption = "库存单位";
                Form.grid.FindColumn("mqty").Caption = "库存单位数量";
                Form.grid.FindColumn("rateralation").Caption = "换算关系";
            }
            else
            {
                // Codes in none of the three groups hide the three unit columns and the
                // basefullname column as well.
                Form.grid.FindColumn("munitfullname").IsVisible = false;
                Form.grid.FindColumn("mqty").IsVisible = false;
                Form.grid.FindColumn("rateralation").IsVisible = false;
                Form.grid.FindColumn("basefullname").IsVisible = false;
            } 
            // Each line ORs in one condition, so ShowDeatil is visible when billtype equals any
            // listed code. Code 16 also requires LIMIT_PACKAGESTAT_DETAIL_QUERY.
            bool visible = false;
            visible = visible || (billtype == "16" && Limit.LIMIT_PACKAGESTAT_DETAIL_QUERY);//拆装
            visible = visible || (billtype == "305");//销售
            visible = visible || (billtype == "215");//销售换货
            visible = visible || (billtype == "11");//现货零售
            visible = visible || (billtype == "45");//零售换货
            visible = visible || (billtype == "34");//采购
            visible = visible || (billtype == "6");//采购退货
            visible = visible || (billtype == "400");//进项发票
            visible = visible || (billtype == "401");//进项红票
            visible = visible || (billtype == "402");//销项发票
            visible = visible || (billtype == "403");//销项红票
            visible = visible || (billtype == "12");//组装单
            visible = visible || (billtype == "46");//组装解体
            Form.ShowDeatil.IsVisible = visible; 
        }
        #endregion

        #region 当日单据统计_按单据单品统计(View BillIndexStatReportLine)OnExportLimit
        public override bool ExportLimit()
        {
            // Code 16 is checked against the package stat export permission; every other code uses
            // the voucher stat export permission.
            return (PageParams["billtype"].ToString() == "16" ? Limit.LIMIT_QP_PACKAGESTAT_EXPORT : Limit.LIMIT_VCH_STAT_EXPORT);
        }
        #endregion

        #region 当日单据统计_按单据单品统计(View BillIndexStatReportLine)OnPrintLimit
        public override bool PrintLimit()
        {
            // Same split as ExportLimit, using the print permissions.
            return (PageParams["billtype"].ToString() == "16" ? Limit.LIMIT_QP_PACKAGESTAT_PRINT : Limit.LIMIT_VCH_STAT_PRINT);
        }
        #endregion

        #region 当日单据统计_按单据单品统计(View BillIndexStatReportLine)OnFormLoading
        public void doFormLoading(object sender, EventArgs e)
        {
            // The grid config ID is the numeric billtype, so billtype must convert to an int here.
            Form.grid.ConfigID = Convert.ToInt32(PageParams["billtype"]);
            bool ishow = false;
            bool isclient = false;
            bool isall = false;
            bool iscategory = false;
            bool isfy = false;
            bool issr = false;
            bool iszc = false;
            bool isdt = false;
            string ctype = "atypeall";

            // showItem defaults to 1 when absent, which reaches the else branch and shows column
            // 0.
            if (!PageParams.ContainsKey("showItem"))
                PageParams.Add("showItem", 1);
            
            // showItem 5 shows one of columns 1 and 3 to 7 according to the report name, 6 shows
            // column 2, and any other value shows column 0. With showItem 5 and repname 收款单, ctype
            // is atype, so only column 3 is visible.
            if (Convert.ToInt32(PageParams["showItem"]) == 5)
            {
                ctype = doCheckAType(PageParams["repname"].ToString());
                if (ctype == "atype")
                    iscategory = true;
                else if (ctype == "atypeall")
                    isall = true;
                else if (ctype == "fy")
                    isfy = true;
                else if (ctype == "sr")
                    issr = true;
                else if (ctype == "zc")
                    iszc = true;
                else if (ctype == "dtfy")
                    isdt = true;
            }
            else
            {
                if (Convert.ToInt32(PageParams["showItem"]) == 6)
                    isclient = true;
                else
                    ishow = true;
            }

            (Form.grid.Columns[0] as XWBaseInfoColumn).IsVisible = ishow;
            (Form.grid.Columns[1] as XWBaseInfoColumn).IsVisible = isall;
            (Form.grid.Columns[2] as XWBaseInfoColumn).IsVisible = isclient;
            (Form.grid.Columns[3] as XWBaseInfoColumn).IsVisible = iscategory;
            (Form.grid.Columns[4] as XWBaseInfoColumn).IsVisible = isfy;
            (Form.grid.Columns[5] as XWBaseInfoColumn).IsVisible = issr;
            (Form.grid.Columns[6] as XWBaseInfoColumn).IsVisible = iszc;
            (Form.grid.Columns[7] as XWBaseInfoColumn).IsVisible = isdt;
        }
        /// <summary>
        /// Maps an exact report name to a column key. Any unlisted name falls to atypeall, which
        /// doFormLoading turns into column 1.
        /// </summary>
        public string doCheckAType(string repname)
        {
            string ctype = "atypeall";
            switch (repname)
            {
                case "收款单":
                case "付款单":
                case "转款单":
                    ctype = "atype";
                    break;
                case "费用单":
                case "现金费用单":
                    ctype = "fy";
                    break;
                case "其他收入单":
                    ctype = "sr";
                    break;
                case "固定资产(项目)购买单":
                case "固定资产(项目)变卖单":
                case "固定资产(项目)折旧单":
                    ctype = "zc";
                    break;
                case "待摊费用发生":
                case "待摊费用摊销":
                    ctype = "dtfy";
                    break;
                default:
                    ctype = "atypeall";
                    break;
            }
            return ctype;
        }
        #endregion
        #region 当日单据统计_按单品单据统计(View BillIndexStatReportLine)OnShowDeatil
        internal void doShowDeatil(object sender, EventArgs e)
        {
            // Without a selected row nothing opens, since the handler reads typeid and fullname
            // from that row.
            if (Form.grid.SelectedRowData == null) return;
            PageAction DetailAction;
            string billtype = PageParams["billtype"].ToString();
            DetailAction = null;
            // Code 16 opens DisassemBleDeatilAction; every other code opens
            // BillStatReortDetailAction.
            if (billtype == "16")
                DetailAction = ObjectFactory.Create<PageAction>(typeof(DisassemBleDeatilAction));
            else
                DetailAction = ObjectFactory.Create<PageAction>(typeof(BillStatReortDetailAction));
            // DisassemBleInputAction serves as the condition dialog for every bill type. Its Ok
            // handler is attached before ExecuteModal so that confirming runs it.
            PageAction conditionSelectAction = ObjectFactory.Create<PageAction>(typeof(DisassemBleInputAction));
            conditionSelectAction.Form.Ok += new EventHandler<CancelEventArgs>(
                    delegate(Object isender, CancelEventArgs ie)
                    {
                        IHashObject formData = conditionSelectAction.Form.SaveData();
                        // Detail parameters start from the grid pager's query parameters. The
                        // selected row's typeid becomes ptypeid and its fullname is added. The
                        // dialog's startdate becomes begindate, and its enddate and deatiltype are
                        // added.
                        IHashObject detailParams = this.Form.grid.Pager.QueryParams.Clone();
                        detailParams["ptypeid"] = this.Form.grid.SelectedRowData["typeid"];
                        detailParams["fullname"] = this.Form.grid.SelectedRowData["fullname"];
                        detailParams["begindate"] = formData["startdate"];
                        detailParams["enddate"] = formData["enddate"];
                        detailParams["deatiltype"] = formData["deatiltype"];
                        // The parameters are written into DetailAction.PageParams before
                        // ExecuteMDI is called.
                        detailParams.CopyTo(DetailAction.PageParams);
                        DetailAction.ExecuteMDI();
                    }
                );
            // The dialog also receives billtype before it is shown modally.
            conditionSelectAction.PageParams["billtype"] = PageParams["billtype"];
            conditionSelectAction.ExecuteModal();
        }
        #endregion
        #region 当日单据统计_按单据单品统计(View BillIndexStatReportLine)OnW

        public BillIndexStatReportLineAction(BillIndexStatReportLineForm form)
            : base(form)
        {
        }

        public BillIndexStatReportLineAction()
        {
        }

        protected override BillIndexStatReportLineForm CreateForm()
        {
            // The form layout is read from the gaml file at this relative path.
            return GamlReader.LoadForm<BillIndexStatReportLineForm>("Vch/BillIndexStatReportLine.gaml");
        }

        #endregion
    }
}
