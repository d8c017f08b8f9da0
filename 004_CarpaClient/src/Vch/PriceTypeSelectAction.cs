/*
 * Drives a price-type picker dialog loaded from Vch/PriceTypeSelect.gaml. Before the grid binds,
 * each row's value is recomputed in place from its value, rate and ismult fields. On OK, the
 * selected row's name and that recomputed value are stored in PriceType and SelectedPrice, and
 * then the form closes through DoOk.
 */
namespace CarpaClient.Vch
{
    using CarpaClient.AC;
    using CarpaClient.Utils;
    using Carpa.Collections;
    using Galbenia.Windows.Controls;
    using CarpaServer.Vch.Proxy;
    using CommonAttribute;
    using Galbenia.Windows.Gaml;

    [ExtendMap()]
    public class PriceTypeSelectAction : PageAction<PriceTypeSelectForm, PriceTypeSelectServiceProxy>
    {
        /// <summary>
        /// Stays null until OK is clicked with a row selected.
        /// </summary>
        public decimal? SelectedPrice { get; private set; }

        public string PriceType { get; private set; }

        public PriceTypeSelectAction(PriceTypeSelectForm form)
            : base(form)
        {
        }

        public PriceTypeSelectAction()
        {
        }

        protected override PriceTypeSelectForm CreateForm()
        {
            return GamlReader.LoadForm<PriceTypeSelectForm>("Vch/PriceTypeSelect.gaml");
        }

        public void OnOkClick(object sender, System.EventArgs e)
        {
            var data = Form.grid.SelectedRowData;
            // With no selected row, the handler returns without setting any result or closing the
            // form.
            if (data == null) return;

            PriceType = data.GetValue<string>("name");
            SelectedPrice = data.GetValue<decimal>("value");
            Form.DoOk();
        }

        public void DoBeforeDataBind(object sender, System.EventArgs e)
        {
            var data = Form.grid.DataSource;
            if (data == null) return;
            foreach (IHashObject item in data)
            {
                var price = new CurrencyRateUse(item.GetValue<decimal>("value"), item.GetValue<decimal>("rate"), item.GetValue<int>("ismult")).GetOriginalMoney();
                // A null result from GetOriginalMoney sets the row to 0 rather than keeping the
                // value it had before.
                if (price != null)
                    item["value"] = price.Value.ToPrice();
                else
                    item["value"] = 0M;
            }
        }        
    }

}
