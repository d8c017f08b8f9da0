using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Nvip {
	public class VipConsumeAdminCheckerForm : Form {
		internal XWSelectorEdit etypeFullName;
		internal Button Ok;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			etypeFullName = GetControl<XWSelectorEdit>("etypeFullName");
			Ok = GetControl<Button>("Ok");
			VipConsumeAdminCheckerAction action = (VipConsumeAdminCheckerAction)Action;
			Ok.Click += new System.EventHandler(action.DoConfirm);

		}
	}
}
