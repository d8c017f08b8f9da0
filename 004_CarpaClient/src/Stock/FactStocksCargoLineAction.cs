using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;

namespace CarpaClient.Stock
{
    /// <summary>
    /// Title:实物库存货位分布(商品行): the line report that FactStocksCargoListAction drills into
    /// (doShowLine, doQuery); the detail report's unit and zero-quantity handlers plus the
    /// multi-head pager's summary row and customer pager.
    /// </summary>
    public class FactStocksCargoLineAction : ReportBasePager<FactStocksCargoLineForm, FactStocksCargoLineServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.btnShowZero.IsVisible = false;
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_STORAGE_SPACEDISTRIBUTION_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_STORAGE_SPACEDISTRIBUTION_PRINT;
        }

        internal void doonchange(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            param["unitconvert"] = Form.unit.Value.ToString();
            Form.grid.Pager.Refresh(param);
        }

        internal void doSummaryLoaded(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doSummaryLoaded(sender as XWGrid, Form.pgCustomer);
        }

        internal void doCustomerPageIndexChanged(object sender, EventArgs e)
        {
            new MultiHeadPagerEvent().doPagerIndexChanged(sender as DataPager, "intBpageNo", Form.grid);
        }

        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            if (!(sender as Button).IsVisible)
                return;
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的实物库存货位分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
                {
                    ((sender as Button).Action as IAction).Execute();
                });
        }

        internal void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            param["showzeroqty"] = "1";
            Form.grid.Pager.Refresh(param, () =>
                {
                    Form.btnHiddenZero.IsVisible = false;
                    Form.btnShowZero.IsVisible = true;
                });
        }

        internal void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            param["showzeroqty"] = "0";
            Form.grid.Pager.Refresh(param, () =>
                {
                    Form.btnHiddenZero.IsVisible = true;
                    Form.btnShowZero.IsVisible = false;
                });
        }

        internal void doQuery(object sender, EventArgs e)
        {
            new FilterTraveler("ptype").Filter(Form.grid);
        }

        public FactStocksCargoLineAction(FactStocksCargoLineForm form)
            : base(form)
        { }

        public FactStocksCargoLineAction() : base() { }

        protected override FactStocksCargoLineForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FactStocksCargoLineForm>("Stock/FactStocksCargoLine.gaml");
        }
    }
}
