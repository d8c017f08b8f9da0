/*
 * Shows stock batch query results in a paged grid whose behaviour depends on the "flag" page
 * parameter. When flag is "GoodsNumber", Initialize centres the goodsnumber column, hides the
 * query condition area and shows a close button. Export and print then check the goods search
 * permissions instead of the stock batch ones. A toggle button flips between showing and hiding
 * zero batches, and each flip refreshes the pager with a new condition.
 */
using System;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.CreateMenu;
using CarpaClient.Plug;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{

    /// <summary>
    /// 库存批次查询
    /// </summary>
    public class StockGoodsNumberAction : ReportBasePager<StockGoodsNumberForm, StockGoodsNumberServiceProxy>
    {
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            // The stypeid column appears only when SysData.IfSType is true.
            Form.grid.FindColumn("stypeid").IsVisible = SysData.IfSType;
            if (PageParams["flag"].ToString() == "GoodsNumber")
            {
                Form.goodsnumber.HAlign = HorizontalAlignment.Center;
                Form.querycondition.IsVisible = false;
                Form.btnClose.IsVisible = true;
            }
        }

        /// <summary>
        /// 导出权限
        /// </summary>
        /// <returns></returns>
        public override bool ExportLimit()
        {
            // This must test the same flag value as Initialize, so the permission checked matches
            // the layout the user sees.
            if (PageParams["flag"].ToString() == "GoodsNumber")
                return Limit.LIMIT_GOODS_SEARCH_EXPORT;
            else
                return Limit.LIMIT_STOCKBATCH_QUERY_EXPORT;
        }
        /// <summary>
        /// 打印权限
        /// </summary>
        /// <returns></returns>
        public override bool PrintLimit()
        {
            if (PageParams["flag"].ToString() == "GoodsNumber")
                return Limit.LIMIT_GOODS_SEARCH_PRINT;
            else
                return Limit.LIMIT_STOCKBATCH_QUERY_PRINT;
        }

        #region ==== 增删改 ====
        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doselect(object sender, EventArgs e)
        {
            // Creates a LIMIT_STOCKBATCH_QUERY object bound to this form and calls its
            // ExecuteCreatPage.
            new LIMIT_STOCKBATCH_QUERY() { _Form = this.Form }.ExecuteCreatPage();
        }
        /// <summary>
        /// 显示/不显示零库存
        /// </summary>
        internal void doDisplayZero(object sender, EventArgs e)
        {
            IHashObject condition = new HashObject();
            // The button caption doubles as the toggle state. When it reads "不显示批号为零", displayzero
            // is sent as 0 and the caption then flips to "显示批号为零"; the next click sends 1 and
            // flips it back. The condition is computed before the caption changes, so swapping
            // these two lines would send the opposite value.
            condition["displayzero"] = Form.btnDisplayZero.Text == "不显示批号为零" ? 0 : 1;
            Form.btnDisplayZero.Text = Form.btnDisplayZero.Text == "不显示批号为零" ? "显示批号为零" : "不显示批号为零";
            // Only displayzero goes into the condition passed to the pager refresh.
            Form.grid.Pager.Refresh(condition);
        }
        #endregion
        #region === 构造函数 ===
        /// <summary>
        /// 构造函数
        /// </summary>
        public StockGoodsNumberAction(StockGoodsNumberForm form)
            : base(form)
        { }

        public StockGoodsNumberAction() { }

        protected override StockGoodsNumberForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockGoodsNumberForm>("Base/StockGoodsNumber.gaml");
        }
        #endregion
    }
}
