/*
 * Looks up a grid and two buttons with generated names, and sends the first button's Click to
 * doConfirm and the second's to doCancel on BillCouponInputSelectPtypeAction. Only the grid is
 * kept in a field, because nothing else here refers to the buttons.
 */
namespace CarpaClient.Coupon
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	
	
	public class BillCouponInputSelectPtypeForm : Galbenia.Windows.Controls.Form
	{
		internal Galbenia.Windows.Controls.XWGrid grid;
		
		[System.Diagnostics.DebuggerNonUserCodeAttribute]
		protected override void InitializeAction()
		{
            this.grid = base.GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
            var confirmButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            var cancelButton = base.GetControl<Galbenia.Windows.Controls.Button>("__button2");
            var action = (BillCouponInputSelectPtypeAction)this.Action;
			confirmButton.Click += new EventHandler(action.doConfirm);
			cancelButton.Click += new EventHandler(action.doCancel);
		}
	}
}
