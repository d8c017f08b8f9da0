/*
 * Drives a paged report of goods sales by sale type: double-clicking a row drills down through the
 * next button, the refresh command reopens the criteria dialog and reloads the grid with the
 * values the user confirms, and a line chart can be drawn from the grid. Export and print
 * permissions come from this report's own limit flags.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Sale.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Utils;

namespace CarpaClient.Sale
{
    public class GoodsSaletypeAnalysisDisplay_ListAction : ReportBasePager<GoodsSaletypeAnalysisDisplay_ListForm, GoodsSaletypeAnalysisDisplay_ListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();            
        }

        /// <summary>
        /// Drills down only when a row is selected and its sonnum value converts to a non-zero
        /// number. Convert.ToInt32 turns a null value into 0, so such rows are ignored as well.
        /// Otherwise it clicks btnNext as if the user had pressed it.
        /// </summary>
        public void doRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject info = Form.grid.SelectedRowData;
            if (info == null || Convert.ToInt32(info["sonnum"]) == 0)
            {
                return;
            }
            Form.btnNext.DoClick();
        }

        #region 刷新列表
        public void doGridRefresh(object sender, EventArgs e)
        {
            // A notre value of 1 tells the dialog it is re-querying this open list rather than
            // starting a new report. The Ok handler then passes the dialog's saved values to the
            // grid pager.
            PageAction action = new GoodsSaletypeAnalysis_InputAction();
            action.PageParams["notre"] = 1;
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject info = action.Form.SaveData();
                GridPagerRefresh.doGridPagerRefresh(info, null, null, Form.grid);
            };
        }
        #endregion

        #region 折线图
        /// <summary>
        /// 折线图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doShowLine(object sender, EventArgs e)
        {
            new LineTraveler("ptype", "typeid", "").ShowLine(Form.grid, new CarpaClient.Sale.GoodsSaletypeAnalysisDisplay_LineAction());
        }
        #endregion

        public GoodsSaletypeAnalysisDisplay_ListAction(GoodsSaletypeAnalysisDisplay_ListForm form)
            : base(form)
        {
        }
        public GoodsSaletypeAnalysisDisplay_ListAction()
        {

        }

        protected override GoodsSaletypeAnalysisDisplay_ListForm CreateForm()
        {
            // Loads the form layout from the Sale GAML file.
            return GamlReader.LoadForm<GoodsSaletypeAnalysisDisplay_ListForm>("Sale/GoodsSaletypeAnalysisDisplay_List.gaml");
        }

        #region 默认列表打印限制
        /// <summary>
        /// 商品销售类别分析表默认导出限制(默认为true)，如有不同，子类可以根据自己功能需要重写此方法以使用自己的限制
        /// </summary>
        /// <returns>true表示默认导出限制，false表示没有限制。</returns>
        public override bool ExportLimit()
        {
            return Limit.LIMIT_PTYPE_SALETYPE_FX_QUERY_EXPORT;
        }
        /// <summary>
        /// 商品销售类别分析表默认打印限制(默认为true)，如有不同，子类可以根据自己功能需要重写此方法以使用自己的限制
        /// </summary>
        /// <returns>true表示默认打印限制，false表示没有限制。</returns>
        public override bool PrintLimit()
        {
            return Limit.LIMIT_PTYPE_SALETYPE_FX_QUERY_PRINT;
        }
        #endregion
    }
}
