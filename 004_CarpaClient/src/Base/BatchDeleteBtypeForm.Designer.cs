using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	public class BatchDeleteBtypeForm : Form {
		internal XWGrid grid;
		internal VPanel btnVpanel;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			grid = GetControl<XWGrid>("grid");
			btnVpanel = GetControl<VPanel>("btnVpanel");
			Button __button1 = GetControl<Button>("__button1");
			Button __button2 = GetControl<Button>("__button2");
			Button __button3 = GetControl<Button>("__button3");
			BatchDeleteBtypeAction action = (BatchDeleteBtypeAction)Action;
			__button1.Click += new System.EventHandler(action.doAddBtype);
			__button2.Click += new System.EventHandler(action.doMoveBtype);
			__button3.Click += new System.EventHandler(action.doBatchDelete);

		}
	}
}
