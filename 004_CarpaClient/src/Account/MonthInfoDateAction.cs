/*
 * Lets the user pick a month from a history grid and return it. SelectOk reads the trimmed period
 * of the selected row, writes it into the form's fbtPeriod field and closes the page with DoOk. An
 * empty period only shows a prompt.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using Galbenia.Windows;

namespace CarpaClient.Account {
    public class MonthInfoDateAction : PageAction<MonthInfoDateForm, MonthInfoDateServiceProxy> {

        //********************server************************************
        public override void Initialize() {
            base.Initialize();
        }

        //********************client***********************************
        internal void SelectOk(object sender, EventArgs e) {
            string period;

            var o = Form.HistoryGrid.SelectedRowData;
            if (o == null) return;
            period = o["period"].ToString().Trim();
            if (period == "") {
                MessageBox.Show("请选择一个月份！");
            }
            else {
                // A period of "13" is not returned as is; the fbtPeriod value from the server
                // context is used in its place.
                if (period == "13")
                    period = ServerContext["fbtPeriod"].ToString();
                Form.fbtPeriod.Value = period;

                Form.DoOk();
            }

        }

        public MonthInfoDateAction(MonthInfoDateForm form) : base(form) { }

        public MonthInfoDateAction() { }


        protected override MonthInfoDateForm CreateForm() {
            return GamlReader.LoadForm<MonthInfoDateForm>("Account/MonthInfoDate.gaml");
        }
    }
}
