/*
 * Loads a hidden field, three radio buttons, a checkbox and two date edits of
 * PriceProtectSetDelForm by name. The form sends the radio clicks and the button named "__button1"
 * to PriceProtectSetDelAction. The checkbox and the date edits are only stored in fields.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using CarpaServer.Common;

namespace CarpaClient.PriceProtect
{
    public class PriceProtectSetDelForm : Form
    {
        internal HiddenField nid;
        internal RadioButton r1;
        internal RadioButton r2;
        internal CheckBox chk;
        internal RadioButton r3;
        internal DateEdit startdate;
        internal DateEdit enddate;

        protected override void InitializeAction()
        {
            this.nid = base.GetControl<HiddenField>("nid");
            this.r1 = base.GetControl<RadioButton>("r1");
            this.r2 = base.GetControl<RadioButton>("r2");
            this.chk = base.GetControl<CheckBox>("chk");
            this.r3 = base.GetControl<RadioButton>("r3");
            this.startdate = base.GetControl<DateEdit>("startdate");
            this.enddate = base.GetControl<DateEdit>("enddate");
            Button btnConfirm = base.GetControl<Button>("__button1");

            PriceProtectSetDelAction action = (PriceProtectSetDelAction)this.Action;
            // All three radio buttons call the same doChangeRad on Click, so the handler runs on
            // every radio click whichever one was pressed.
            this.r1.Click += action.doChangeRad;
            this.r2.Click += action.doChangeRad;
            this.r3.Click += action.doChangeRad;
            // The confirm button is kept only as a local because nothing else needs it after
            // wiring.
            btnConfirm.Click += action.doConfirm;
        }
    }
}
