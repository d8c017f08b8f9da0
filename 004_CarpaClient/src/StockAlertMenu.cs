/*
 * Binds the "stockGrid" panel to the list in SetDatasource. There is no Execute override, so the
 * empty base Execute runs and the six columns keep whatever visibility the grid already has.
 */
using Galbenia.Windows.Controls;
using System.Collections;


namespace CarpaClient
{
    public class StockAlertMenu:IndexPageGridBase
    {
        #region //************构造函数
        public StockAlertMenu(PageAction action) : base(action) { }

        public StockAlertMenu(Form form) : base(form) { }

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
        #endregion

        

    }
}
