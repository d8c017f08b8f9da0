/*
 * Runs a selector page built on a grid. Initialize shows and enables the add button only when the
 * LIMIT_SUCCORCHARGEITEMS_ADD flag is set. doQuery refreshes the grid's pager with the search box
 * text sent as "filterstr". A row double-click confirms through Form.DoOk when a row is selected
 * and shows a message otherwise. Hovering a row picks one of two tooltips.
 */
using System;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using System.Windows;
using MessageBox = Galbenia.Windows.Common.MessageBox;

namespace CarpaClient.Common
{
    public class SuccorChargeItemSelectorAction : PageAction<SuccorChargeItemSelectorForm, SuccorChargeItemSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            // The same flag drives both properties, so without the permission the button is hidden
            // as well as disabled.
            Form.btnAdd.IsEnabled = Limit.LIMIT_SUCCORCHARGEITEMS_ADD;
            Form.btnAdd.IsVisible = Limit.LIMIT_SUCCORCHARGEITEMS_ADD;
        }

        public void doQuery(object sender, EventArgs e)
        {
            // Starts from the pager's current query parameters and changes only the filter entry,
            // so the other parameters go along with the refresh.
            Carpa.Collections.IHashObject param = Form.grid.Pager.QueryParams.Clone();
            param["filterstr"] = Form.content.Text;
            Form.grid.Pager.Refresh(param);
        }

        public void doRowDbClick(object sender, EventArgs e)
        {
            if (Form.grid.SelectedItems.Count > 0)
            {
                Form.DoOk();
            }
            else {
                MessageBox.Show("没有选择信息!");
            }
        }

        public void doAdd(object sender, EventArgs e)
        {
        }

        public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
            // The tooltip depends on the row's "sonnum" value: above zero means the row has a
            // child level that a double-click opens; otherwise a double-click selects the row.
            if ((e.RowData as IHashObject).GetValue<int>("sonnum") > 0)
                new SetTipCustomerTraveler("鼠标双击即可进入子层").SetTipCustomer(sender, e);
            else
                new SetTipCustomerTraveler("鼠标双击即选择该信息").SetTipCustomer(sender, e);
        }

        public SuccorChargeItemSelectorAction(SuccorChargeItemSelectorForm form)
            : base(form) { }

        public SuccorChargeItemSelectorAction() { }

        protected override SuccorChargeItemSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<SuccorChargeItemSelectorForm>("Common/SuccorChargeItemSelector.gaml");
        }
    }
}
