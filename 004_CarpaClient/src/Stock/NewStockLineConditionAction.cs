/*
 * Backs a stock-line condition dialog. Initialize sets itypefullname to 0. On confirm, the id0
 * value becomes "1" or "0" in intvalue, intItypeId is set to "0", and the form closes for the
 * caller to read those fields.
 */
using System;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Plug;

namespace CarpaClient.Stock
{
    public class NewStockLineConditionAction : PageAction<NewStockLineConditionForm, NewStockLineConditionServiceProxy>
    {
        public override void Initialize() {
            base.Initialize();
            Form.itypefullname.Value = 0;
        }

        public void doConfirm(object sender, EventArgs e) {
            // Convert.ToBoolean returns false for null. A string other than "True" or "False"
            // (case-insensitive) throws FormatException.
            if (Convert.ToBoolean(Form.id0.Value))
                Form.intvalue.Value = "1";
            else
                Form.intvalue.Value = "0";

            Form.intItypeId.Value = "0";
            Form.DoOk();
        }

        public NewStockLineConditionAction(NewStockLineConditionForm form) : base(form) {
        }

        public NewStockLineConditionAction() {
        }

        protected override NewStockLineConditionForm CreateForm() {
            return GamlReader.LoadForm<NewStockLineConditionForm>("Stock/NewStockLineCondition.gaml");
        }
    }
}
