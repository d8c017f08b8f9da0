/*
 * Page action for a product picker. The grid's selected rows go back through the form's list field
 * and the form closes with OK, from either the confirm handler or Enter. Filtering runs through a
 * separate modal filter page, and its saved data becomes the grid pager's refresh criteria.
 */
using System;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using CarpaServer.QP.Proxy;
using CarpaClient.Plug;
using CarpaClient.Base;

namespace CarpaClient.Base
{
    public class ProductSelectorAction : PageAction<ProductSelectorForm, ProductSelectorServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            var list = this.Form.grid.SelectedItems;
            IHashObject product = new HashObject();
            // An empty or missing selection is reported through UIUtils.CheckError with a prompt
            // to choose a product.
            if (list == null || list.Count == 0)
            {
                UIUtils.CheckError(true, "请选择商品");
            }
            Form.list.Value = list;
            Form.DoOk();
        }

        public void doFilter(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(ProductFilterAction));
            action.ExecuteModal();
            // The filter page's saved values reach the pager only when that page is confirmed with
            // OK.
            action.Form.Ok += (sender1, e1) =>
            {
                IHashObject ht = action.Form.SaveData();
                Form.grid.Pager.Refresh(ht);
            };
        }

        public void doBarcodeNotNull(object sender, EventArgs e)
        {
            IHashObject ht = new HashObject();
            ht["flag"] = 1;
            Form.grid.Pager.Refresh(ht);

        }

        public void doSelectSource(object sender, EventArgs e)
        {


        }

        public void doSelect(object sender, ColumnChangeEventArgs e)
        {
            // Only a checked cell is handled, and e.Value must be a bool or the cast throws
            // InvalidCastException.
            if (!(bool)e.Value) return;
            IHashObject row = (IHashObject)e.RowData;


        }
        public void doEnterPress(object sender, CancelEventArgs e)
        {
            // Cancelling the key event stops Enter's default handling, so the key acts only as a
            // confirm.
            e.Cancel = true;
            doConfirm(sender, e);
        }

        public ProductSelectorAction(ProductSelectorForm form)
            : base(form)
        {
        }

        public ProductSelectorAction()
        {
        }

        protected override ProductSelectorForm CreateForm()
        {
            return GamlReader.LoadForm<ProductSelectorForm>("Base/ProductSelector.gaml");
        }
    }
}
