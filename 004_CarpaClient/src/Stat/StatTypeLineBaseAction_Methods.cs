/*
 * Configures the page for the report type named by inputType and answers the export and print
 * permission checks. Initialize sets captions, column and button visibility, the report name, the
 * date range label, the default bill types and the cost masks. It also stores the cost permission
 * in the hidden limitCostPrice field that the grid handlers read later. ExportLimit and PrintLimit
 * map each report type to its own permission flag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections.Generic;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaServer.Stat.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.Base;
using Carpa.Collections;

namespace CarpaClient.Stat
{
    public partial class StatTypeLineBaseAction
    {
        public override void Initialize()
        {
            // The base initialization runs first, so Form and PageParams are ready for use below.
            base.Initialize();
            // statClient must exist before doBillType is used.
            statClient = new Stat();
            // A missing inputType is treated as B, the customer report.
            string inputType = PageParams.GetValue<string>("inputType", "B");
            string captionStr = string.Empty;
            // The server flags decide whether the gift price and gift cost columns are shown for
            // the non-product types.
            bool costpriceVisible = Convert.ToBoolean(ServerContext["costpriceVisible"]);  
            bool sum_costTotalVisible = Convert.ToBoolean(ServerContext["sum_costTotalVisible"]);
            switch (inputType)
            {
                case "B":
                    captionStr = "客户销售统计线性表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = costpriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = sum_costTotalVisible;
                    break;
                // Products keep the unit selector and show extra product columns instead of the
                // gift columns. unitRelation appears only with UserConfig.DoubleUnit.
                case "P":                     
                    captionStr = "商品销售统计线性表";
                    Form.grid.Columns["entrycode"].IsVisible = true;
                    Form.grid.Columns["basefullname"].IsVisible = true;
                    Form.grid.Columns["baseqty"].IsVisible = true;
                    Form.grid.Columns["customassist"].IsVisible = true;
                    if (UserConfig.DoubleUnit)
                    {
                        Form.grid.Columns["unitRelation"].IsVisible = true;
                    }
                    Form.grid.Columns["fuzhuqty"].IsVisible = true;
                    Form.grid.Columns["accountqty"].IsVisible = true;
                    break;
                case "K":                     
                    captionStr = "仓库销售统计线性表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = costpriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = sum_costTotalVisible;
                    break;                
                case "E":
                case "BR":
                    // E and BR share setup and differ only in the caption.
                    captionStr = inputType == "E" ? "职员销售统计线性表" : "业务员统计线性表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = costpriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = sum_costTotalVisible;
                    break;
                // The salesman report also relabels the typeid column and hides the
                // rounding-discount button.
                case "S":
                    captionStr = "业务员销售统计线性表";
                    Form.unit.IsVisible = false;
                    Form.grid.Columns["giftprice"].IsVisible = costpriceVisible;
                    Form.grid.Columns["giftcosttotal"].IsVisible = sum_costTotalVisible;
                    (Form.grid.Columns["typeid"] as XWBaseInfoColumn).DisplayCaptions = "业务员编号,业务员名称";
                    Form.btnpreferencemoney.IsVisible = false;
                    break;
                case "A":
                    {
                        Form.btnSaleTotalDetail.IsVisible = false;    //区域销售统计线性表无销售汇总表
                        captionStr = "地区销售统计线性表";
                        Form.unit.IsVisible = false;
                        Form.grid.Columns["giftprice"].IsVisible = costpriceVisible;
                        Form.grid.Columns["giftcosttotal"].IsVisible = sum_costTotalVisible;
                    }
                    break;
            }
            Form.lblReport.Text = captionStr;
            Form.Title = captionStr;
            // Only the report name carries the discount suffix: chkDiscountQuery "1" appends (折前),
            // and any other value appends (折后).
            captionStr += PageParams.GetValue<string>("chkDiscountQuery", "") == "1" ? "(折前)" : "(折后)";
            Form.tReport.ReportName = captionStr;
            // The month button needs both a product report and the monthly comparison permission.
            Form.btnMonth.IsVisible = inputType == "P" && Limit.LIMIT_SALE_MONTH_COMP;
            Form.btnPrice.IsVisible = inputType == "E";
            Form.lblData.Text = "(" + PageParams.GetValue<string>("startDate") + "至" + PageParams.GetValue<string>("endDate") + ")";
            // Stored as "1" or "0" in a form field; doPrice and doAfterRest compare it with "1" to
            // decide whether to mask cost columns.
            Form.limitCostPrice.Value = Limit.LIMIT_CHECKCOSTPRICE ? "1" : "0";
            Form.btnRed.Text = PageParams.GetValue<string>("chkRed", "0") == "0" ? "显示红冲单据" : "不显示红冲单据";
            // An empty or missing billType falls back to the fixed list 11,141,45,305,160.
            Form.billType.Value = PageParams.GetValue<string>("billType", "") == "" ? "11,141,45,305,160" : PageParams.GetValue<string>("billType");
            // Without the cost permission, all eight cost, profit and gift columns show ****
            // instead of values.
            Form.grid.Columns["costprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_costtotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_maoli"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["sum_maolilu"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["maoli_qz"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["pjlirun"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["giftprice"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.grid.Columns["giftcosttotal"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            string pe = PageParams.GetValue<string>("chkPe", "");   
            //显示优惠金额列
            Form.grid.Columns["advantagetotal"].IsVisible = PageParams.GetValue<string>("chkPf", "") == "1" && ServerContext["advantagetotalVisible"].ToString() == "True";
            //显示结算金额列
            Form.grid.Columns["pricetotal"].IsVisible = IfShowPricetotal() && ServerContext["pricetotalVisible"].ToString() == "True";
            // Runs last, after the switch, so its rules can override the earlier visibility of the
            // preferencemoney column and button.
            displaypreferencemoney();//是否显示抹零金额
        }
        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // A fresh dictionary is built on each call, reading all seven export flags, and the
            // page's inputType (default B) is looked up in it. A type not in the map returns
            // base.PrintLimit().
            string inputType = PageParams.GetValue<string>("inputType", "B");
            Dictionary<string, bool> limitdic = new Dictionary<string, bool>();
            limitdic.Add("B", Limit.LIMIT_CLIENT_SALE_STAT_EXPORT);
            limitdic.Add("P", Limit.LIMIT_GOODS_SALE_STAT_EXPORT);
            limitdic.Add("K", Limit.LIMIT_STOCK_SALE_STAT_EXPORT);
            limitdic.Add("E", Limit.LIMIT_EMPLOYEE_SALE_STAT_EXPORT);
            limitdic.Add("BR", Limit.LIMIT_STATISTICALREPORTBYSALESMAN_EXPORT);
            limitdic.Add("A", Limit.LIMIT_AREA_SALE_STAT_EXPORT);
            limitdic.Add("S", Limit.LIMIT_SALESMAN_SEARCH_EXPORT);
            bool value;
            if (limitdic.TryGetValue(PageParams.GetValue<string>("inputType", "B"), out value))
            {
                return value;
            }
            else
            {
                return base.PrintLimit();
            }
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            // Same lookup as ExportLimit, but over the print flags. An inputType not in the map
            // returns base.PrintLimit().
            string inputType = PageParams.GetValue<string>("inputType", "B");
            Dictionary<string, bool> limitdic = new Dictionary<string, bool>();
            limitdic.Add("B", Limit.LIMIT_CLIENT_SALE_STAT_PRINT);
            limitdic.Add("P", Limit.LIMIT_GOODS_SALE_STAT_PRINT);
            limitdic.Add("K", Limit.LIMIT_STOCK_SALE_STAT_PRINT);
            limitdic.Add("E", Limit.LIMIT_EMPLOYEE_SALE_STAT_PRINT);
            limitdic.Add("BR", Limit.LIMIT_STATISTICALREPORTBYSALESMAN_PRINT);
            limitdic.Add("A", Limit.LIMIT_AREA_SALE_STAT_PRINT);
            limitdic.Add("S", Limit.LIMIT_SALESMAN_SEARCH_PRINT);
            bool value;
            if (limitdic.TryGetValue(PageParams.GetValue<string>("inputType", "B"), out value))
            {
                return value;
            }
            else
            {
                return base.PrintLimit();
            }
        }

        private bool IfShowPricetotal()
        {
            // True only when chkPf is "1" and AppUtilsClient.produceName equals one of the two
            // listed values.
            return (PageParams.GetValue<string>("chkPf", "") == "1" && (AppUtilsClient.produceName.Equals("V3") || AppUtilsClient.produceName.Equals("A8")));
        }
    }
}
