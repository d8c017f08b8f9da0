/*
 * Wires this form's controls to UnStockCheckListAction: InitializeAction looks up a label, the
 * grid, the print button and the AutoCreate button, and routes only AutoCreate clicks to the
 * action.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;

namespace CarpaClient.Stock
{
    [ActionControlBinder(typeof(UnStockCheckListAction))]
    public class UnStockCheckListForm : Form
    {
        internal Galbenia.Windows.Controls.Label protype;
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal Galbenia.Windows.Controls.Button AutoCreate;

        protected override void InitializeAction()
        {
            protype = GetControl<Galbenia.Windows.Controls.Label>("protype");
            grid = GetControl<XWGrid>("grid");
            btnPrint = GetControl<XWPrintButton>("btnPrint");
            AutoCreate = GetControl<Galbenia.Windows.Controls.Button>("AutoCreate");

            UnStockCheckListAction action = (UnStockCheckListAction)this.Action;
            // The field and the handler share the name AutoCreate; the left side is the button and
            // the right side is the action's method.
            AutoCreate.Click += action.AutoCreate;
        }

        public UnStockCheckListForm()
        {
        }
    }
}
