/*
 * Date-range filter page whose action fills in default dates and confirms the form. Initialize
 * sets the end date to today and the start date to one month earlier, both as short date text.
 * doOk passes straight to the form's DoOk.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using CarpaServer.WMS.BaseSetting.Proxy;

namespace CarpaClient.WMS.BaseSetting
{
    public class DateFilterAction : PageAction<DateFilterForm, DateFilterServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            Form.endDate.Text = DateTime.Now.ToShortDateString();
            // AddMonths clamps the day to the shorter month, so from 31 March the start becomes 28
            // or 29 February.
            Form.startDate.Text = DateTime.Now.AddMonths(-1).ToShortDateString();
        }

        internal void doOk(object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public DateFilterAction(DateFilterForm form)
            : base(form)
        {
        }
        public DateFilterAction()
            : base()
        {
        }
        protected override DateFilterForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DateFilterForm>("WMS/BaseSetting/DateFilter.gaml");
        }

    }
}
