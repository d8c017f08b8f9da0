/*
 * Binds a detail grid and a print button, and sends row mouse-enter, row double-click and two
 * local buttons' clicks to VipConsumeMxAction.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;

namespace CarpaClient.Nvip {
	public class VipConsumeMxForm : Form {
		internal XWGrid grid;
		internal XWPrintButton btnPrint;
		internal HSpacer printPannel;

		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.grid = base.GetControl<XWGrid>("grid");
			this.btnPrint = base.GetControl<XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<HSpacer>("printPannel");
			Button __button1 = base.GetControl<Button>("__button1");
			Button __button2 = base.GetControl<Button>("__button2");
			VipConsumeMxAction vAction = (VipConsumeMxAction)this.Action;
			this.grid.RowMouseEnter+=vAction.doRowMouseEnter;
			// doShowBill is shared by the row double-click and __button2, so both paths run the
			// same method.
			this.grid.RowDoubleClick+=vAction.doShowBill;
			__button1.Click+=vAction.doFilter;
			__button2.Click+=vAction.doShowBill;
		}
	}
}
