/*
 * Binds a grid and a print button to fields, then routes form loading to doLoading and the Click
 * of the button named __button1 to doQueryCond on the form's J_GatherOrderBillBaseAction.
 */
using System;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using System.Windows;

namespace CarpaClient.Vch
{
    public partial class J_GatherOrderBillBaseForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.XWGrid grid;
        internal Galbenia.Windows.Controls.XWPrintButton btnPrint;

        protected override void InitializeAction()
        {
            grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            btnPrint = GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
            // Only the query button's Click is wired; grid and btnPrint get no handlers here.
            Galbenia.Windows.Controls.Button queryButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");
            J_GatherOrderBillBaseAction action = (J_GatherOrderBillBaseAction)Action;
            Loading += action.doLoading;
            queryButton.Click += action.doQueryCond;
        }

        public J_GatherOrderBillBaseForm()
        {
        }
    }
}
