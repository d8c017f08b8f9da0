/*
 * Drives a paged report of goods analysed by sale type. Export and print are each gated by their
 * own permission flag, and hovering over a row shows a shared tooltip. A toggle button flips the
 * isshowzero page parameter between "0" and "1", relabels itself, then refreshes the pager with
 * the updated parameters so that zero rows are shown or hidden.
 */
using System;
using System.Data;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Utils;

namespace CarpaClient.Sale
{
    public class GoodsSaletypeAnalysisDisplay_LineAction :
        ReportBasePager<GoodsSaletypeAnalysisDisplay_LineForm, CarpaServer.Sale.Proxy.GoodsSaletypeAnalysisDisplay_LineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override bool ExportLimit()
        {
            // Export is allowed only when the user holds this permission flag; printing is checked
            // separately below.
            return Limit.LIMIT_PTYPE_SALETYPE_FX_QUERY_EXPORT;
        }


        public override bool PrintLimit()
        {
            return Limit.LIMIT_PTYPE_SALETYPE_FX_QUERY_PRINT;
        }


        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // Tooltip content for the hovered row comes from the shared CommonMouseTipTraveler.
            new CommonMouseTipTraveler().Set(sender, e);
        }

        /// <summary>
        /// 点击显示零
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doshowzero(object sender, EventArgs e)
        {
            // 交换flag的值： 
            PageParams["isshowzero"] = PageParams.GetValue<bool>("isshowzero") ? "0" : "1";
            // 按钮文本互相交换
            Form.isshowzero.Text = PageParams.GetValue<bool>("isshowzero") ? "不显示为0的数据" : "显示为0的数据";
            // pager 组件刷新
            Form.grid.Pager.Refresh(PageParams);
        }

        #region 构造函数
        public GoodsSaletypeAnalysisDisplay_LineAction(GoodsSaletypeAnalysisDisplay_LineForm form) : base(form)
        {

        }

        public GoodsSaletypeAnalysisDisplay_LineAction(){ }

        protected override GoodsSaletypeAnalysisDisplay_LineForm CreateForm()
        {
            // The report layout comes from the GAML file at this relative path.
            return GamlReader.LoadForm<GoodsSaletypeAnalysisDisplay_LineForm>("Sale/GoodsSaletypeAnalysisDisplay_Line.gaml");
        }
        #endregion
    }
}
