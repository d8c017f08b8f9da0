/*
 * Hosts a hidden stock filter dialog loaded from its markup; confirming simply closes the form
 * through DoOk, so callers read the entered values.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 库存过滤(隐藏)
    /// </summary>
    public class StockStatusPTypeFilterAction : PageAction<StockStatusPTypeFilterForm, StockStatusPTypeFilterServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        public void doConfirm(object sender, EventArgs e)
        {
            Form.DoOk();
        }
                
        public StockStatusPTypeFilterAction(){}
        public StockStatusPTypeFilterAction(StockStatusPTypeFilterForm form) : base(form){}
        /// <summary>
        /// This is used when the parameterless constructor supplies no form.
        /// </summary>
        protected override StockStatusPTypeFilterForm CreateForm()
        {
            return GamlReader.LoadForm<StockStatusPTypeFilterForm>("Stock/StockStatusPTypeFilter.gaml");
        }
    }
}
