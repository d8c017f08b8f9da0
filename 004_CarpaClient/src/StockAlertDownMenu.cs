/*
 * Configures the "stockGrid" panel. When Execute runs from the base constructor, it shows the
 * downqty, syqty and sytotal columns and hides upqty, ccqty and cctotal. Rows come from
 * SetDatasource.
 */
using Galbenia.Windows.Controls;
using System.Collections;

namespace CarpaClient
{
    public class StockAlertDownMenu:IndexPageGridBase
    {
        #region //************构造函数
        public StockAlertDownMenu(PageAction action) : base(action) { }

        public StockAlertDownMenu(Form form) : base(form) { }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        public override IList GetDataSource()
        {
            return SetDatasource;
        }

        /// <summary>
        /// 获取控件名称
        /// </summary>
        /// <returns></returns>
        public override string GridName()
        {
            return "stockGrid";
        }
        /// <summary>
        /// 数据执行
        /// </summary>
        public override void Execute()
        {
            base.Execute();
            // All six columns are set because StockAlertUpMenu gives the same grid name the
            // opposite visibility.
            grid.FindColumn("downqty").IsVisible = true;
            grid.FindColumn("syqty").IsVisible = true;
            grid.FindColumn("sytotal").IsVisible = true;
            grid.FindColumn("upqty").IsVisible = false;
            grid.FindColumn("ccqty").IsVisible = false;
            grid.FindColumn("cctotal").IsVisible = false;
        }
        #endregion
    }
}
