/*
 * Sets up a paged stock report on the shared report base class. Export and print permissions come
 * from two Limit flags. setUnitsProperty gives the base the names of the unit dropdown, the grid,
 * the quantity column and the type column, with saleunitrate as the default unit.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存分布界面
    /// </summary>
    public class FactStocksDistributeAction : ReportBasePager<FactStocksDistributeForm, CarpaServer.Stock.Proxy.FactStocksDistributeServiceProxy>
    {
        #region 控件事件

        #region 初始化
        public override void Initialize()
        {
            base.Initialize();

        }
        #endregion
        #region 导出
        public override bool ExportLimit()
        {
            // The base class asks for this flag to decide whether export is allowed.
            return Limit.LIMIT_STORAGE_BALANCE_EXPORT;
        }
        #endregion
        #region 打印
        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_BALANCE_PRINT;
        }
        #endregion
        #region 设置单位属性
        public override void setUnitsProperty()
        {
            // These are plain strings, so renaming the dropdown, grid or columns in the layout
            // needs the same change here.
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.saleunitrate;
            xwGridName = "grid";
            StrChuColumsNames = "qty";
            StrTypeName = "ptypeid";
        }
        #endregion

        #endregion

        #region  扩展
        /// <summary>
        /// 库存分布构造
        /// </summary>
        /// <param name="form"></param>
        public FactStocksDistributeAction(FactStocksDistributeForm form)
            : base(form)
        {
        }
        /// <summary>
        /// 库存分布构造
        /// </summary>
        public FactStocksDistributeAction()
        {

        }
        protected override FactStocksDistributeForm CreateForm()
        {
            return GamlReader.LoadForm<FactStocksDistributeForm>("Stock/FactStocksDistribute.gaml");
        }

        #endregion
    }
}
