/*
 * Lets the user choose a delay date either as a number of days from today or as an explicit end
 * date. The chosen date is written into the delaydate field as yyyy-MM-dd and then the form is
 * confirmed. The two radio handlers switch which of the two inputs is editable.
 */
using System;
using System.Windows;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using Carpa.Collections;

namespace CarpaClient.Service
{
    public class DelayWarnSetAction : PageAction<DelayWarnSetForm, DelayWarnSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public DelayWarnSetAction(DelayWarnSetForm form)
            : base(form)
        {

        }
        public DelayWarnSetAction()
            : base()
        {
        }

        protected override DelayWarnSetForm CreateForm()
        {
            return GamlReader.LoadForm<DelayWarnSetForm>("Service/DelayWarnSet.gaml");
        }


        /// <summary>
        /// When neither radio button is checked nothing is written and the form stays open.
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            string ldelaydate = "";
            if (Form.ra1.IsChecked)
            {
                DateTime date = DateTime.Today;
                // A missing days value defaults to 0, which gives today's date; days = 7 gives the
                // date seven days after today.
                date = date.AddDays(data.GetValue<int>("days", 0));
                ldelaydate = date.ToString("yyyy-MM-dd");
                Form.delaydate.Value = ldelaydate;
                Form.DoOk();
            }
            else if (Form.ra2.IsChecked)
            {
                DateTime date = data.GetValue<DateTime>("endDate");
                ldelaydate = date.ToString("yyyy-MM-dd");
                Form.delaydate.Value = ldelaydate;
                Form.DoOk();
            }
        }

        internal void dora1(object sender, EventArgs e)
        {
            Form.endDate.IsReadOnly = true;
            Form.days.IsReadOnly = false;
        }

        internal void dora2(object sender, EventArgs e)
        {
            // Choosing the end-date option clears days, so a stale day count is not left behind in
            // the form data.
            Form.days.Value = null;
            Form.days.IsReadOnly = true;
            Form.endDate.IsReadOnly = false;
        }


    }
}
