/*
 * Sets up the home page's "orderGrid" panel for sales orders. Execute runs from the base
 * constructor and sets the shipped-quantity and customer-name captions. It shows the DelayAlert,
 * CancelAlert and ResetAlert buttons only when LIMIT_SALE_ORDER_ALERM_SET is true.
 */
using System.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient
{
    public class SaleorderAlerm:IndexPageGridBase
    {
        #region //************构造函数
        public SaleorderAlerm(PageAction action) : base(action) { }

        public SaleorderAlerm(Form form) : base(form) { }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public override IList GetDataSource()
        {
            // Returns the list stored through SetDatasource, which is null until a caller assigns
            // it.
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
            // BuyorderAlerm gives the same two columns of "orderGrid" other captions, so both
            // classes set them explicitly.
            grid.FindColumn("reachqty").Caption = "已发货数量";
            grid.FindColumn("bfullname").Caption = "客户名称";
            (_form.FindControl("DelayAlert") as Button).IsVisible = Limit.LIMIT_SALE_ORDER_ALERM_SET;
            (_form.FindControl("CancelAlert") as Button).IsVisible = Limit.LIMIT_SALE_ORDER_ALERM_SET;
            (_form.FindControl("ResetAlert") as Button).IsVisible = Limit.LIMIT_SALE_ORDER_ALERM_SET;
        }
        #endregion

    }
}
