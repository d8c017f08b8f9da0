/*
 * Lets the user choose a postponement, either as a new date or as a number of days. The starting
 * date arrives in PageParams["Date"], and the two option handlers keep only one input enabled.
 * Confirming writes the result to PageParams["OutDate"], sets PageParams["return"] to true, and
 * closes the form through DoOk.
 */
using System;
using CarpaClient.Tc;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using System.Windows.Controls;
using System.Windows;
using Galbenia.Windows.Gaml;
using GraspControls;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Other
{
    public class WarningPostponedDateAction : PageAction<WarningPostponedDateForm, WarningPostponedDateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.Date.Value = PageParams.GetValue<string>("Date");
        }

        internal void DoDeleyDateClick(object sender, EventArgs e)
        {
            // This handler and DoDelayDaysClick make the two inputs mutually exclusive: each one
            // enables its own input, disables the other and moves focus there.
            Form.Date.IsEnabled = true;
            Form.Days.IsEnabled = false;
            Form.Date.Focus(true);
        }
        //延期
        internal void DoDelayDaysClick(object sender, EventArgs e)
        {
            Form.Days.IsEnabled = true;
            Form.Date.IsEnabled = false;
            Form.Days.Focus(true);
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            // OutDate holds either a yyyy-MM-dd date string or the raw days text. Its meaning
            // depends on which option was checked, so the caller must tell a date from a day
            // count.
            if (Form.DelayDate.IsChecked)   //选中延迟date
            {
                PageParams["OutDate"] = Convert.ToDateTime(Form.Date.Date).ToString("yyyy-MM-dd");
            }
            else
            {
                PageParams["OutDate"] = Form.Days.Text;
            }
            PageParams["return"] = true;

            Form.DoOk();

        }

        public WarningPostponedDateAction(WarningPostponedDateForm form) : base(form) { }
        public WarningPostponedDateAction() : base() { }

        protected override WarningPostponedDateForm CreateForm()
        {
            return GamlReader.LoadForm<WarningPostponedDateForm>("Other/WarningPostponedDate.gaml");
        }
    }
}
