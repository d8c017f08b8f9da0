/*
 * Drives a paged report of stock storage-location details. It loads its form from a gaml layout,
 * gates export and print on permission flags, and answers form events by refreshing the grid pager
 * with new query parameters. The zero-quantity toggle is a pair of buttons, with btnShowZero
 * hidden at start; each handler swaps the two buttons' visibility only after its pager refresh
 * completes. Other handlers open a modal input page or a product filter dialog, or ask for
 * confirmation before running a full-report button's own action.
 */
using System;
using Carpa.Collections;
using CarpaClient.Plug;
using Galbenia.Windows.Controls;
using CarpaServer.Stock.Proxy;
namespace CarpaClient.Stock
{
    /// <summary>Title:库存货位管理明细</summary>
    public class FactStocksCargoDetailAction : ReportBasePager<FactStocksCargoDetailForm, FactStocksCargoDetailServiceProxy>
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

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            new SetTipLineTraveler().Set(sender, e);
        }

        internal void doonchange(object sender, EventArgs e)
        {
            IHashObject param = Form.SaveData();
            // The unit selector's value is sent as a string beside the saved form data, so the
            // refreshed page is computed in the chosen unit.
            param["unitconvert"] = (Form.unit.Value).ToString();
            Form.grid.Pager.Refresh(param);
        }

        internal void doFullReportBeforeExecute(object sender, EventArgs e)
        {
            // A hidden button is ignored, so the confirmation below is never raised for a button
            // the user cannot see.
            if (!(sender as Button).IsVisible)
                return;
            // The button's bound action runs only inside the confirm callback; cancelling leaves
            // the report untouched.
            MessageBoxConfirm.ConfirmOk("您选择了打印所有商品的实物库存货位分布状况，如果数据量大\n\n可能导致打印管理器无法响应，是否继续？", () =>
                {
                    ((sender as Button).Action as IAction).Execute();
                });
        }

        internal void DoSelect(object sender, EventArgs e)
        {
            IHashObject param = new HashObject();
            param["notre"] = 1;
            PageAction action = ObjFty.NewT<FactStocksCargoInputAction>();
            action.PageParams = param;
            // The input page is opened modally with only the "notre" flag as its parameters;
            // nothing from this report's query is passed along.
            action.ExecuteModal();
        }

        internal void doHiddenZeroQty(object sender, EventArgs e)
        {
            IHashObject _param = new HashObject();
            _param["showzeroqty"] = "1";
            Form.grid.Pager.Refresh(_param, () =>
                {
                    Form.btnHiddenZero.IsVisible = false;
                    Form.btnShowZero.IsVisible = true;
                });
        }

        internal void doShowZeroQty(object sender, EventArgs e)
        {
            IHashObject _param = new HashObject();
            _param["showzeroqty"] = "0";
            Form.grid.Pager.Refresh(_param, () => 
                {
                    Form.btnHiddenZero.IsVisible = true;
                    Form.btnShowZero.IsVisible = false; 
                });
        }

        internal void doQuery(object sender, EventArgs e)
        {
            FilterTraveler dialog = new FilterTraveler("ptype");
            dialog.Filter(Form.grid);
        }
        #region 构造函数

        public FactStocksCargoDetailAction(FactStocksCargoDetailForm form)
            : base(form)
        { }

        public FactStocksCargoDetailAction() : base() { }
        #endregion

        protected override FactStocksCargoDetailForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FactStocksCargoDetailForm>("Stock/FactStocksCargoDetail.gaml");
        }
    }
}
