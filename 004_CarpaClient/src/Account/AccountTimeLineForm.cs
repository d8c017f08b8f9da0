/*
 * Binds a form's named controls to typed fields and routes their events to an
 * AccountTimeLineAction. InitializeAction looks each control up by name, casts the form's Action
 * to that action class, and then subscribes the action's handlers to five events: form loading,
 * row double-click, row hover, the search button and the bill button.
 */
using Carpa;
using Galbenia.Windows.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
namespace CarpaClient.Account
{
    public class AccountTimeLineForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.HiddenField ntype;
        internal Galbenia.Windows.Controls.Label datstartdate;
        internal Galbenia.Windows.Controls.Label datenddate;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void InitializeAction()
        {
            this.ntype = base.GetControl<Galbenia.Windows.Controls.HiddenField>("ntype");
            this.datstartdate = base.GetControl<Galbenia.Windows.Controls.Label>("datstartdate");
            this.datenddate = base.GetControl<Galbenia.Windows.Controls.Label>("datenddate");
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // The two buttons stay local variables. After this method ends, they are reached only
            // through the handlers attached to them.
            Galbenia.Windows.Controls.Button Search = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            Galbenia.Windows.Controls.Button bill = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");

            AccountTimeLineAction _action = ((AccountTimeLineAction)(this.Action));

            this.Loading += _action.doFormLoading;
            this.grid.RowDoubleClick += _action.doShowDetail;
            this.grid.RowMouseEnter += _action.doRowMouseEnter;
            Search.Click += _action.doFilter;
            // The bill button and a grid row double-click share doShowDetail, so changing that
            // handler changes both paths.
            bill.Click += _action.doShowDetail;
        }
    }
}
