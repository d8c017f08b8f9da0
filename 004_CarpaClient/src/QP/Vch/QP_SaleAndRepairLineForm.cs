/*
 * Connects a grid listing to a QP_SaleAndRepairLineAction. A double-clicked row goes to doDetail,
 * while the separate detail button goes to doShowDetail. checkValue is only stored as a field
 * here.
 */
using System;
using System.Windows.Browser;
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Vch
{	
	public class QP_SaleAndRepairLineForm : Form
	{
        internal HiddenField checkValue;
        internal XWGrid grid;

        [System.Diagnostics.DebuggerNonUserCode]
        protected override void InitializeAction()
        {
            checkValue = GetControl<HiddenField>("checkValue");
            grid = GetControl<XWGrid>("grid");
            Button detailButton = GetControl<Button>("__button1");

            QP_SaleAndRepairLineAction action = (QP_SaleAndRepairLineAction)this.Action;
            grid.RowDoubleClick += action.doDetail;
            detailButton.Click += action.doShowDetail;
        }
	}	
}
