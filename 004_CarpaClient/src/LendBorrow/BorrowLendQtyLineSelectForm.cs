/*
 * Looks up two radio buttons and an OK button by name, routing the OK click to
 * BorrowLendQtyLineSelectAction.doConfirm.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.LendBorrow
{
	public class BorrowLendQtyLineSelectForm : Form
	{
		internal RadioButton radAll;
		internal RadioButton radOne;
		internal Button btnOK;

		protected override void InitializeAction()
		{
			this.radAll = this.GetControl<RadioButton>("radAll");
			this.radOne = this.GetControl<RadioButton>("radOne");
			this.btnOK = this.GetControl<Button>("btnOK");

            // No handler is attached to the radio buttons, so selecting one triggers nothing until
            // OK is clicked.
            this.btnOK.Click += new EventHandler(((BorrowLendQtyLineSelectAction)Action).doConfirm);
		}
	}
}
