/*
 * Binds the named controls of a selector form to fields and routes their events to
 * SuccorChargeItemSelectorAction handlers. A query starts either from Enter in the content box or
 * from __button1. An Enter press on a grid row and a click on __button2 share one handler.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Common {
    public class SuccorChargeItemSelectorForm : Form {

		internal HiddenField fullname;

		internal HiddenField total;

		internal TextEdit content;

		internal XWGrid grid;

		internal Button btnAdd;

		#region generated code
		[System.Diagnostics.DebuggerNonUserCode]
		protected override void InitializeAction() {
			this.fullname = this.GetControl<HiddenField>("fullname");
			this.total = this.GetControl<HiddenField>("total");
			this.content = this.GetControl<TextEdit>("content");
			Button queryButton = this.GetControl<Button>("__button1");
			this.grid = this.GetControl<XWGrid>("grid");
			this.btnAdd = this.GetControl<Button>("btnAdd");
			Button btnSearch = this.GetControl<Button>("__button2");
			// A direct cast, so an Action of any other type throws InvalidCastException here,
			// before any handler is attached.
			var act = (SuccorChargeItemSelectorAction)this.Action;
			this.content.EnterPress += new System.EventHandler<Galbenia.Windows.Controls.EnterPressEventArgs>(act.doQuery);
			queryButton.Click += new System.EventHandler(act.doQuery);
			// This is the same handler as __button2 below, so keyboard and button take one path.
			this.grid.RowEnterPress += new System.EventHandler<System.ComponentModel.CancelEventArgs>(act.doRowDbClick);
			this.btnAdd.Click += new System.EventHandler(act.doAdd);
			btnSearch.Click += new System.EventHandler(act.doRowDbClick);
		}
		#endregion
	}
}
