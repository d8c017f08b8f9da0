/*
 * Drives the stock-age interval report. It gives the pager base its unit-conversion settings and
 * export/print rights, and masks the total column for users without the cost-price right.
 * doShowDetail opens a detail page flagged "qujian" for the selected row's warehouse and product,
 * carrying this page's end date and stypeid. doInput collects new age ranges in a modal dialog and
 * reloads this form's layout with them as the query.
 */
using System;
using SelneFen.Stock;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using CarpaServer.Stock.Proxy;
using CarpaClient.Plug;
using CarpaClient.Common;

namespace CarpaClient.Stock
{
    public class StockAgeLineAction : ReportBasePager<StockAgeLineForm, StockAgeLineServiceProxy>
    {

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

            // The text is empty when the user may see cost prices and "****" otherwise, so the
            // total column is masked for users without that right.
            Form.grid.Columns["total"].ReplaceText = Limit.LIMIT_CHECKCOSTPRICE ? "" : "****";
        }

        #region 重写方法
        public override void setUnitsProperty()
        {
            // These values are read by the base pager for unit handling: the drop-down field name,
            // the default unit type, the grid name, a comma-separated list of the ntotal1 to
            // ntotal6 and sumtotal columns, and the product-id column name.
            DropDownEditName = "UnitsName";
            this.defaultUnits = UnitsType.stockunitrate;
            this.xwGridName = "grid";
            this.StrChuColumsNames = "ntotal1,ntotal2,ntotal3,ntotal4,ntotal5,ntotal6,sumtotal";
            this.StrTypeName = "ptypeid";
        }
        #endregion
        #region bool ExportLimit() 导出
        public override bool ExportLimit()
        {
            return Limit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_EXPORT;
        }
        #endregion

        #region bool PrintLimit() 打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STOCKAGE_ANALYSE_DATARANGE_QUERY_PRINT;
        }
        #endregion

        #endregion

        #region 事件处理

        #region doRowMouseEnter
        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            SetTipLineTraveler traveler = new SetTipLineTraveler();
            traveler.Set(sender, e);
        }
        #endregion

        #region doShowDetail(object sender, EventArgs e)查看详细
        public void doShowDetail(object sender, EventArgs e)
        {
            IHashObject data = Form.grid.SelectedRowData;
            // With no selected row there is nothing to drill into, so the click is ignored.
            if (null == data) return;
            PageAction returnAction = ObjectFactory.Create<PageAction>(typeof(StockAgeAnalyseDetailAction));
            // This form's params are copied first to keep the query context. The keys set after
            // the copy override any copied values of the same name.
            Form.PageParams.CopyTo(returnAction.PageParams);
            returnAction.PageParams["flag"] = "qujian";
            // Warehouse and product come from the selected row, but end date and stypeid come from
            // this page's params, so every row drills into the same period.
            returnAction.PageParams["ktypeid"] = data["ktypeid"].ToString();
            returnAction.PageParams["ptypeid"] = data["ptypeid"].ToString();
            returnAction.PageParams["enddate"] = PageParams["enddate"].ToString();
            returnAction.PageParams["stypeid"] = PageParams["stypeid"].ToString();
            returnAction.ExecuteMDI();

        } 
        #endregion

        #region void doInput(object sender, EventArgs e) 录入查询条件帐龄段
        public void doInput(object sender, EventArgs e)
        {
            PageAction action = ObjectFactory.Create<PageAction>(typeof(StockAgeInputAction));
            action.PageParams["notre"] = 1;

            action.ExecuteModal();
            // When the input dialog confirms, its saved data becomes the query, and
            // "Stock/StockAgeLine.gaml" is reloaded with it.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject pagerQuery = action.Form.SaveData();
                Form.Refresh("Stock/StockAgeLine.gaml", pagerQuery);
            };
        }
        #endregion

        #endregion

        public StockAgeLineAction(StockAgeLineForm form)
            : base(form)
        {
        }

        public StockAgeLineAction()
        {
        }

        /// <summary>
        /// The layout comes from the same GAML file that doInput reloads.
        /// </summary>
        protected override StockAgeLineForm CreateForm()
        {
            return GamlReader.LoadForm<StockAgeLineForm>("Stock/StockAgeLine.gaml");
        }
    }
}
