/*
 * Sets up the home page's "orderGrid" panel for purchase orders. The base constructor finds the
 * grid and then calls Execute. Execute sets the supplier-name and purchased-quantity captions, and
 * shows the DelayAlert, CancelAlert and ResetAlert buttons only when LIMIT_BUY_ORDER_ALERM_SET is
 * true.
 */
using Galbenia.Windows.Controls;
using System.Collections;

namespace CarpaClient
{
    public class BuyorderAlerm:IndexPageGridBase
    {
        #region //************构造函数
        public BuyorderAlerm(PageAction action) : base(action) { }

        public BuyorderAlerm(Form form) : base(form) { }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public override IList GetDataSource()
        {
            // Returns the list stored through SetDatasource. It stays null until a caller assigns
            // it, and DataSourceBinding hands it to the grid.
            return SetDatasource; 
        }

        /// <summary>
        /// 获取控件名称
        /// </summary>
        /// <returns></returns>
        public override string GridName()
        {
            return "orderGrid";
        }


        /// <summary>
        /// 数据执行
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // SaleorderAlerm uses the same grid name and gives these two columns other captions,
            // so the captions here are set every time.
            grid.FindColumn("bfullname").Caption = "供货商名称";
            grid.FindColumn("reachqty").Caption = "已采购数量";
            (_form.FindControl("DelayAlert") as Button).IsVisible = Limit.LIMIT_BUY_ORDER_ALERM_SET;
            (_form.FindControl("CancelAlert") as Button).IsVisible = Limit.LIMIT_BUY_ORDER_ALERM_SET;
            (_form.FindControl("ResetAlert") as Button).IsVisible = Limit.LIMIT_BUY_ORDER_ALERM_SET;
        }
        #endregion

    }
}
