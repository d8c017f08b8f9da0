/*
 * Lets the user pick a business type, narrowing the list by stock-in, stock-out and stock flags
 * plus a typed filter. doFilter builds the query from doCheck and refreshes the grid pager with
 * it.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.SelectScheme;
using CarpaServer.ReportSelectorBase.Proxy;

namespace CarpaClient.ReportSelectorBase
{
    public class BusinessTypeSelectorAction : RSLineBase<BusinessTypeSelectorForm, BusinessTypeSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public override void doFilter(object sender, EventArgs e)
        {
            IHashObject hash = doCheck();
            // The filter text is trimmed so leading or trailing spaces do not change the query.
            hash["filter"] = (Form.filter.Text).Trim();
            Form.grid.Pager.Refresh(hash);
        }

        private IHashObject doCheck()
        {
            IHashObject hash = new HashObject();

            // Each checkbox becomes 1 only when checked; unchecked or indeterminate both give 0.
            hash["stockin"] = Form.StockIn.IsChecked == true ? 1 : 0;
            hash["stockout"] = Form.StockOut.IsChecked == true ? 1 : 0;
            hash["stock"] = Form.Stock.IsChecked == true ? 1 : 0;

            return hash;
        }

        public BusinessTypeSelectorAction(BusinessTypeSelectorForm form) : base(form) { }
        public BusinessTypeSelectorAction() { }

        protected override BusinessTypeSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<BusinessTypeSelectorForm>("ReportSelectorBase/BusinessTypeSelector.gaml");
        }
    }
}
