/*
 * Edits an account stype list. A filter text box, a grid and an OK button are found by name, and
 * filtering can be triggered in two ways.
 */
using System;

namespace CarpaClient.Base
{
    public class AC_AccountStypeEditForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit filter;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnOk;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            this.filter = this.GetControl<Galbenia.Windows.Controls.TextEdit>("filter");
            Galbenia.Windows.Controls.Button button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.grid = this.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnOk = this.GetControl<Galbenia.Windows.Controls.Button>("btnOk");

            AC_AccountStypeEditAction act = (AC_AccountStypeEditAction)this.Action;
            // Pressing Enter in the filter box and clicking "__button1" both call doFilter. Its
            // signature must therefore fit both EventHandler<EnterPressEventArgs> and
            // EventHandler, and changing it affects both routes.
            this.filter.EnterPress += new EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doFilter);
            button1.Click += new EventHandler(act.doFilter);
            this.btnOk.Click += new EventHandler(act.doOk);
        }
    }
}
