/*
 * Looks up the filter, summary and grid controls of a bill detail form by name and hands their
 * events to a ShouldPorRBillDetailAction. Besides the controls it shares with
 * BranchFeeRptBillDetailForm, it binds two selector edits and a label. None of those three gets an
 * event here; they are kept only as internal fields.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.Account
{
    public class ShouldPorRBillDetailForm : Form
    {
        internal Galbenia.Windows.Controls.XWSelectorEdit Branch;
        internal Galbenia.Windows.Controls.XWSelectorEdit sBtype;
        internal Galbenia.Windows.Controls.Label PreTotal;
        internal Galbenia.Windows.Controls.DateEdit startdate;
        internal Galbenia.Windows.Controls.DateEdit enddate;
        internal Galbenia.Windows.Controls.CheckBox ifshowred;
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.Button btnBill;

        public ShouldPorRBillDetailForm()
        {
        }

        protected override void InitializeAction()
        {
            Branch = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("Branch");
            sBtype = GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sBtype");
            PreTotal = GetControl<Galbenia.Windows.Controls.Label>("PreTotal");
            startdate = GetControl<Galbenia.Windows.Controls.DateEdit>("startdate");
            enddate = GetControl<Galbenia.Windows.Controls.DateEdit>("enddate");
            ifshowred = GetControl<Galbenia.Windows.Controls.CheckBox>("ifshowred");
            // The stat button is held in a local rather than a field, so the class keeps no
            // reference to it after this method returns; its only use is the Click subscription
            // below.
            var statButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnBill = GetControl<Galbenia.Windows.Controls.Button>("btnBill");

            // Casting fails with InvalidCastException unless Action is a
            // ShouldPorRBillDetailAction. Each += below adds a subscription, so running this
            // method twice would make every handler fire twice.
            var action = (ShouldPorRBillDetailAction)Action;
            statButton.Click += action.doStat;
            grid.RowDoubleClick += action.doShowBill;
            grid.RowRendering += action.doRowRendering;
            btnBill.Click += action.doShowBill;
        }
    }
}
