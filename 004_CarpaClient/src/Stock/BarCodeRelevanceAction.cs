/*
 * Runs the barcode relevance report form. CreateForm loads its layout from a GAML file, and Limit
 * flags decide whether export and printing are allowed. Cell edits are cancelled when the grid has
 * no selected row. doAdd sends the form's data to the service, then shows a success or failure
 * message.
 */
using System;
using Carpa.Net;
using Carpa.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
namespace CarpaClient.Stock
{
    public class BarCodeRelevanceAction : ReportBasePager<BarCodeRelevanceForm, CarpaServer.Stock.Proxy.BarCodeRelevanceServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public void doAdd(object sender, EventArgs e)
        {
            IHashObject hashObj = this.Form.SaveData();
            // The service calls back asynchronously with the outcome. The form is refreshed only
            // when the save succeeds.
            Service.saveData(hashObj, delegate(bool result)
            {
                if (result)
                {
                    this.Form.Refresh();
                    MessageBox.Show("信息已保存成功！");
                }
                else
                {
                    MessageBox.Show("信息保存失败！");
                }
            });

        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_BARCODEM_BILL_EXPORT;
        }

        public override bool PrintLimit()
        {
            return Limit.LIMIT_BARCODEM_BILL_PRINT;
        }


        public void docellbegin(object sender, DataGridCellBeginEditEventArgs e)
        {
            string field = e.Column.DataField;
            IHashObject row = ((DataGrid)this.Form.Grid).SelectedRowData;
            // With no selected row there is no row data to edit, so the edit is cancelled before
            // it starts.
            if (row == null)
            {
                e.Cancel = true;
            }

        }

        public BarCodeRelevanceAction(BarCodeRelevanceForm form)
            : base(form)
        {

        }

        public BarCodeRelevanceAction() { }

        protected override BarCodeRelevanceForm CreateForm()
        {
            return GamlReader.LoadForm<BarCodeRelevanceForm>("Stock/BarCodeRelevance.gaml");
        }

        /// <summary>
        /// Does the same refresh and success message as the success branch of doAdd's callback.
        /// </summary>
        private void ddk(bool result)
        {
            this.Form.Refresh();
            MessageBox.Show("信息已保存成功！");

        }

    }
}
