/*
 * Binds the grid of a log-deletion screen and sends clicks on the unnamed __button1 to
 * DeleteLogAction.doFilter.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using Galbenia.Windows.Controls;
namespace CarpaClient.Common {
    public class DeleteLogForm:Form {
        internal Galbenia.Windows.Controls.XWGrid grid;
        protected override void InitializeAction() {
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            // __button1 is kept only in a local, so after this method nothing in the class refers
            // to it except its Click subscription.
            Galbenia.Windows.Controls.Button __button1 = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            DeleteLogAction action = ((DeleteLogAction)(this.Action));
            __button1.Click += new System.EventHandler(action.doFilter);
        }
    }
}
