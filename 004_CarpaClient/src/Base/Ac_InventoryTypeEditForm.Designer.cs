using System;
using System.Windows;
using System.Diagnostics;
using Galbenia.Windows.Controls;

namespace CarpaClient.Base {
	public class Ac_InventoryTypeEditForm : Form {
		internal HiddenField NId;
		internal HiddenField Type;
		internal HiddenField isUsed;
		internal TextEdit txtUserCode;
		internal TextEdit txtFullName;
		internal XWGrid grid;
		internal MemoEdit comment;
		internal Button btnOk;
	
		[DebuggerNonUserCode()]
		protected override void InitializeAction() {
 			NId = GetControl<HiddenField>("NId");
			Type = GetControl<HiddenField>("Type");
			isUsed = GetControl<HiddenField>("isUsed");
			txtUserCode = GetControl<TextEdit>("txtUserCode");
			txtFullName = GetControl<TextEdit>("txtFullName");
			grid = GetControl<XWGrid>("grid");
			comment = GetControl<MemoEdit>("comment");
			btnOk = GetControl<Button>("btnOk");
			Ac_InventoryTypeEditAction action = (Ac_InventoryTypeEditAction)Action;
			Loaded += new System.EventHandler(action.doLoaded);
			btnOk.Click += new System.EventHandler(action.doOk);

		}
	}
}
