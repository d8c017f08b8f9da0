/*
 * Drives the distribution-information report page on top of the paged report base. The form is
 * built from the "Stock/StockDistribute.gaml" layout, export and print are each gated by one Limit
 * flag, and setUnitsProperty hands the base the grid and column names it uses for unit conversion.
 * When the form loads, the grid's ConfigID comes from the "configid" page parameter, so that
 * parameter has to be set before the loading event fires.
 */
using System;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaServer.Stock.Proxy;
using CarpaServer.Common;
using CarpaClient.Plug; 

namespace CarpaClient.Stock
{
    /// <summary>
    /// 配货信息报表的后台处理
    /// </summary>
    public class StockDistributeAction : ReportBasePager<StockDistributeForm, StockDistributeServiceProxy>
    {

        #region 重载的方法

        public override void Initialize()
        {
            base.Initialize();
        }

        //获得导出,打印权限
        public override bool ExportLimit()
        {
            return  Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_EXPORT; ;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_GOODS_DISTRIBUTING_SEARCH_PRINT ;
        }

        #endregion

        #region 方法

        //窗体初始化
        public void DoFormLoading(object sender, EventArgs e)
        {
            // The ConfigId value read from the page parameters is cast to int. The grid uses this
            // id to choose its stored column configuration.
            Form.grid.ConfigID = (int)PageParams.GetValue<ConfigId>("configid");
        }  
        #endregion



        #region IWizardController 成员

        /// <summary>
        /// Each string here names a column or grid by its field name, with saleunitrate as the
        /// starting unit type. The names have to match the columns actually present in the loaded
        /// grid.
        /// </summary>
        public override  void setUnitsProperty()
        {
            DropDownEditName = "UnitsName";
            defaultUnits = UnitsType.saleunitrate;
            xwGridName = "grid";
            StrChengColumsNames = "price";
            StrChuColumsNames = "qty";
            StrTypeName = "ptypeid";
        }

        #endregion


        #region Ctor

        /// <summary>
        /// Initializes a new instance of the <see cref="T:StockDistributeAction"/> class.
        /// </summary>
        /// /// <param name="form">The form.</param>
        public StockDistributeAction(StockDistributeForm form)
            : base(form)
        {
        }
        public StockDistributeAction()
        {
        }

        protected override StockDistributeForm CreateForm()
        {
            // The form comes from a gaml resource path resolved at runtime, so the path must stay
            // in step with where the layout file lives.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<StockDistributeForm>("Stock/StockDistribute.gaml");
        }
        #endregion
    }

}
