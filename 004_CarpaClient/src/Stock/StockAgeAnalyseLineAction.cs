/*
 * Shows the paged stock-age analysis ledger and lets the user open bills, drill into a row's
 * detail, change the query conditions in place, or open the stock-age range window.
 * Form.PageParams holds the active conditions: doInput rewrites them from the input window, and
 * doShowDetail and doShowStockage copy them to the pages they open. setUnitsProperty tells the
 * base pager which dropdown, grid, column and type key drive unit display.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;
namespace CarpaClient.Stock
{
    /// <summary>
    /// 库龄分析台账
    /// </summary>
    public class StockAgeAnalyseLineAction : ReportBasePager<StockAgeAnalyseLineForm, StockAgeAnalyseLineServiceProxy>
    {
        #region Override
        public override void Initialize()
        {
            base.Initialize();
            // Total is masked without the cost-check right, and the stock-age range button shows
            // only with its own query right.
            Grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
            Form.Stockage.IsVisible = Limit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY;
        }
        public override void setUnitsProperty()
        {
            // The base class is told to use the UnitsName dropdown, the grid named grid, the qty
            // column and the ptypeid key, with stockunitrate as the default unit.
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.stockunitrate;
            xwGridName = "grid";
            StrChuColumsNames = "qty";
            StrTypeName = "ptypeid";
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKAGE_ANALYSE_QUERY_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKAGE_ANALYSE_QUERY_PRINT;
        }
        #endregion
        /// <summary>
        /// 鼠标移动 显示 明细业务
        /// </summary>
        public void doRowMouseEnter(Object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e); 
        }
        /// <summary>
        /// 显示单据
        /// </summary>
        public void doShowBill(Object sender, EventArgs e)
        {
            // Bill opening is handled by ShowBillTraveler in AuditBill mode for this grid.
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Grid, 0);
        }

        /// <summary>
        /// 显示明细
        /// </summary>
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject sel = Grid.SelectedRowData;
            if (sel == null) return;
            PageAction page = ObjectFactory.Create<PageAction>(typeof(StockAgeAnalyseDetailAction));
            // All current conditions are copied first; the row's warehouse and product, plus the
            // active stype, end date and bytype, then overwrite them, and flag is set to fenxi.
            Form.PageParams.CopyTo(page.PageParams);
            page.PageParams["flag"] = "fenxi";
            page.PageParams["ktypeid"] = sel["ktypeid"].ToString();
            page.PageParams["ptypeid"] = sel["ptypeid"].ToString();
            page.PageParams["stypeid"] = Form.PageParams["stypeid"].ToString();
            page.PageParams["enddate"] = Form.PageParams["enddate"].ToString();
            page.PageParams["bytype"] = Form.PageParams["bytype"];
            page.ExecuteMDI();
        }

        /// <summary>
        /// 选择条件并更换查询条件
        /// </summary>
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAgeAnalyseInputAction));
            // notre = 1 tells the input window that it was opened from this running ledger.
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IHashObject obj = action.Form.SaveData();
                // bytype encodes the grouping choice: 1 when bystock is true, 2 when only bystype
                // is true, otherwise 3. For example, bystock false and bystype true gives 2.
                obj["bytype"] = obj.GetValue<bool>("bystock") ? 1 : (obj.GetValue<bool>("bystype") ? 2 : 3); 
                Form.PageParams["enddate"] = obj["enddate"].ToString();
                Form.enddate.Text = obj["enddate"].ToString();
                Form.PageParams["stypeid"] = obj["stypeid"].ToString();
                // A name is kept only when its matching id is non-empty, so clearing a selection
                // also clears the name shown for it.
                Form.PageParams["sfullname"] = string.IsNullOrEmpty(obj["stypeid"].ToString()) ? "" : obj["sfullname"].ToString();
                Form.PageParams["ktypeid"] = obj["ktypeid"].ToString();
                Form.PageParams["kfullname"] = string.IsNullOrEmpty(obj["ktypeid"].ToString()) ? "" : obj["kfullname"].ToString(); ;
                Form.PageParams["ptypeid"] = obj["ptypeid"].ToString();
                Form.PageParams["pfullname"] = string.IsNullOrEmpty(obj["ptypeid"].ToString()) ? "" : obj["pfullname"].ToString();
                Form.PageParams["bystock"] = obj["bystock"];
                Form.PageParams["bystype"] = obj["bystype"];
                Form.PageParams["bycompany"] = obj["bycompany"];
                Form.PageParams["bytype"] = obj["bytype"];
                // The pager refreshes with obj, which is the saved form data plus bytype, while
                // Form.PageParams keeps the same conditions for later drill-downs.
                GridPagerRefresh.doGridPagerRefresh(obj, null, null, Form.grid);
            };
        }

        /// <summary>
        /// 打开库龄查询条件窗口
        /// </summary>
        public void doShowStockage(object sender, EventArgs e)
        {
            PageAction pg = ObjectFactory.Create<PageAction>(typeof(StockAgeInputAction));
            // The range window receives every current condition from Form.PageParams.
            Form.PageParams.CopyTo(pg.PageParams);
            pg.ExecuteModal();
        }
        public StockAgeAnalyseLineAction(StockAgeAnalyseLineForm form)
            : base(form)
        {

        }

        public StockAgeAnalyseLineAction() { }
        #region CreateForm
        protected override StockAgeAnalyseLineForm CreateForm()
        {
            return GamlReader.LoadForm<StockAgeAnalyseLineForm>("Stock/StockAgeAnalyseLine.gaml");
        }

        #endregion
    }
}
