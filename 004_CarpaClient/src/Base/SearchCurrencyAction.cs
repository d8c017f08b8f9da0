/*
 * Runs a currency picker dialog. doOk copies the selected CurrencyList row into the public
 * selectRow field and closes the form with DoOk, so callers read selectRow afterwards.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;

namespace CarpaClient.Base
{
    public class SearchCurrencyAction : PageAction<SearchCurrencyForm, SearchCurrencyServiceProxy>
    {
        /// <summary>
        /// Holds the last row doOk read, which may be null or empty if validation failed.
        /// </summary>
        public IHashObject selectRow;

        public SearchCurrencyAction(SearchCurrencyForm form)
            : base(form)
        {
        }

        public SearchCurrencyAction()
        {
        }

        protected override SearchCurrencyForm CreateForm()
        {
            return GamlReader.LoadForm<SearchCurrencyForm>("Base/SearchCurrency.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOk(object sender, EventArgs e)
        {
            selectRow = Form.CurrencyList.SelectedRowData;
            if (selectRow == null)
            {
                MessageBox.Show("请先选择一项数据!");
                return;
            }
            // An empty row counts as no selection and shows the same message.
            if (selectRow.Count == 0)
            {
                MessageBox.Show("请先选择一项数据!");
                return;
            }
            Form.DoOk();
        }
    }
}
