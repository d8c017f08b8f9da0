/*
 * Page action for a date range dialog: both dates start at today, and confirming stores the form's
 * saved data in ReturnData and closes with OK.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Collections;

namespace CarpaClient.Common
{
    public class DateTimeFilterAction : PageAction<DateTimeFilterForm, CarpaServer.Common.Proxy.DateTimeFilterServiceProxy>
    {
        private IHashObject ReturnData { get; set; }

        public override void Initialize()
        {
            base.Initialize();
            this.Form.StartDate.Value = DateTime.Today;
            this.Form.EndDate.Value = DateTime.Today;    
        }

        internal void doConfirm(object sender, EventArgs e)
        {
            // Data is captured before DoOk, so it holds the values on screen at the moment of
            // confirming.
            this.ReturnData = this.Form.SaveData();
            Form.DoOk();
        }

        public DateTimeFilterAction(DateTimeFilterForm form) : base(form) { }

        public DateTimeFilterAction() { }

        protected override DateTimeFilterForm CreateForm()
        {
            DateTimeFilterForm form = GamlReader.LoadForm<DateTimeFilterForm>("Common/DateTimeFilter.gaml");
            return form;
        }
    }
}
