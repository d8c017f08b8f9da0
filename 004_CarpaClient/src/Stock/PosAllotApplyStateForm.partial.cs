/*
 * Binds a form of four check boxes and an OK button to PosAllotApplyStateAction: all five controls
 * are stored in fields, and only btnOK's click is routed, to doConfirm.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaClient.Controls;
using Carpa.Silverlight;

namespace CarpaClient.Stock
{
    public class PosAllotApplyStateForm : Galbenia.Windows.Controls.Form
    {
        protected override void InitializeAction()
        {
            // The check boxes wyy, yyywwc, yswgz and ysgzwc get no event handlers in this method,
            // so btnOK's click is the only route to the action set up here.
            this.wyy = base.GetControl<Galbenia.Windows.Controls.CheckBox>("wyy");
            this.yyywwc = base.GetControl<Galbenia.Windows.Controls.CheckBox>("yyywwc");
            this.yswgz = base.GetControl<Galbenia.Windows.Controls.CheckBox>("yswgz");
            this.ysgzwc = base.GetControl<Galbenia.Windows.Controls.CheckBox>("ysgzwc");
            this.btnOK = base.GetControl<Galbenia.Windows.Controls.Button>("btnOK");
            PosAllotApplyStateAction action = (PosAllotApplyStateAction)this.Action;
            this.btnOK.Click += new System.EventHandler(action.doConfirm);
        }

        internal Galbenia.Windows.Controls.CheckBox wyy;

        internal Galbenia.Windows.Controls.CheckBox yyywwc;

        internal Galbenia.Windows.Controls.CheckBox yswgz;

        internal Galbenia.Windows.Controls.CheckBox ysgzwc;

        internal Galbenia.Windows.Controls.Button btnOK;
    }
}
