/*
 * Wires a grid and a confirm button to BillNumberSelectorAction, giving two ways to finish:
 * double-clicking a grid row runs selectCode, and clicking the button found as __button1 runs
 * doConfirm.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using CarpaClient.Service;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;

namespace CarpaClient.Service
{
    [ActionControlBinder(typeof(BillNumberSelectorAction))]
    public class BillNumberSelectorForm : Form
    {
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            grid = GetControl<XWGrid>("grid");
            // Kept as a local, because it is needed only to attach the click handler.
            Galbenia.Windows.Controls.Button confirmButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");

            BillNumberSelectorAction action = (BillNumberSelectorAction)this.Action;
            grid.RowDoubleClick += action.selectCode;
            confirmButton.Click += action.doConfirm;
        }

        public BillNumberSelectorForm()
        {

        }
    }
}
