/*
 * Binds the "vipbrithgrid" panel to the list in SetDatasource. Execute only calls the empty base
 * Execute, so no columns or buttons change and the grid shows what its layout defines.
 */
using Galbenia.Windows.Controls;
using System.Collections;

namespace CarpaClient
{
    public class VipBrithDayMenu : IndexPageGridBase
    {
        #region //************构造函数
        public VipBrithDayMenu(PageAction action) : base(action) { }

        public VipBrithDayMenu(Form form) : base(form) { }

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
            return "vipbrithgrid";
        }
        /// <summary>
        /// 数据执行
        /// </summary>
        public override void Execute()
        {
            base.Execute();
        }
        #endregion
    }
}
