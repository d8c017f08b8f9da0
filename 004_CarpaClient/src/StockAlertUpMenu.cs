using Galbenia.Windows.Controls;
using System.Collections;

namespace CarpaClient
{
    /// <summary>
    /// Configures the "stockGrid" panel. When Execute runs from the base constructor, it shows the
    /// upqty, ccqty and cctotal columns and hides downqty, syqty and sytotal. Rows come from
    /// SetDatasource.
    /// </summary>
    public class StockAlertUpMenu:IndexPageGridBase
    {
        #region //************构造函数
        public StockAlertUpMenu(PageAction action) : base(action) { }

        public StockAlertUpMenu(Form form) : base(form) { }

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
            // All six columns are set because StockAlertDownMenu gives the same grid name the
            // opposite visibility.
            grid.FindColumn("downqty").IsVisible = false;
            grid.FindColumn("syqty").IsVisible = false;
            grid.FindColumn("sytotal").IsVisible = false;
            grid.FindColumn("upqty").IsVisible = true;
            grid.FindColumn("ccqty").IsVisible = true;
            grid.FindColumn("cctotal").IsVisible = true;
        }

        #endregion

    }
}
