using System;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;
using Label = Galbenia.Windows.Controls.Label;

namespace CarpaClient.Account {
    public class InnerArHistoryQueryDetailForm : Form {

		internal TextLabel startdate;

		internal TextLabel enddate;

		internal Label pretext;

		internal Label pretotal;

		internal XWGrid grid;

		internal Button btnHiddenZero;

		internal Button btnShowZero;

		#region generated code
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.startdate = this.GetControl<TextLabel>("startdate");
			this.enddate = this.GetControl<TextLabel>("enddate");
			this.pretext = this.GetControl<Label>("pretext");
			this.pretotal = this.GetControl<Label>("pretotal");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnHiddenZero = this.GetControl<Button>("btnHiddenZero");
			this.btnShowZero = this.GetControl<Button>("btnShowZero");
			Button printbutton = this.GetControl<Button>("__button1");
			var act = (InnerArHistoryQueryDetailAction)this.Action;
			this.grid.RowDoubleClick += new System.EventHandler(act.doShowBill);
			this.grid.RowMouseEnter += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs>(act.doRowMouseEnter);
			this.grid.RowRendering += new System.EventHandler<Galbenia.Windows.Controls.DataGridRowRenderingEventArgs>(act.doRowRendering);
			this.btnHiddenZero.Click += new System.EventHandler(act.doHiddenZeroQty);
			this.btnShowZero.Click += new System.EventHandler(act.doShowZeroQty);
			printbutton.Click += new System.EventHandler(act.doShowBill);
		}
		#endregion
	}
}
