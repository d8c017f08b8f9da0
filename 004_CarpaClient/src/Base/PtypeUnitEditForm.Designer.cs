using System;
using Galbenia.Windows.Controls;
using System.Windows;
using System.ComponentModel;

namespace CarpaClient.Base
{
	public class PtypeUnitEditForm : Galbenia.Windows.Controls.Form
	{
		#region Windows Form Designer generated code

		#region InitializeComponent
		internal Galbenia.Windows.Controls.HiddenField Unitsid;
		internal Galbenia.Windows.Controls.HiddenField optype;
		internal Galbenia.Windows.Controls.HiddenField OldName;
		internal Galbenia.Windows.Controls.TabPage infoName;
		internal Galbenia.Windows.Controls.TextEdit UserCode;
		internal Galbenia.Windows.Controls.TextEdit FullName;
		internal Galbenia.Windows.Controls.MemoEdit Comment;
		internal Galbenia.Windows.Controls.Button SaveBtn;
        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			Unitsid = GetControl<Galbenia.Windows.Controls.HiddenField>("Unitsid");
			optype = GetControl<Galbenia.Windows.Controls.HiddenField>("optype");
			OldName = GetControl<Galbenia.Windows.Controls.HiddenField>("OldName");
			infoName = GetControl<Galbenia.Windows.Controls.TabPage>("infoName");
			UserCode = GetControl<Galbenia.Windows.Controls.TextEdit>("UserCode");
			FullName = GetControl<Galbenia.Windows.Controls.TextEdit>("FullName");
			Comment = GetControl<Galbenia.Windows.Controls.MemoEdit>("Comment");
			SaveBtn = GetControl<Galbenia.Windows.Controls.Button>("SaveBtn");

			PtypeUnitEditAction action = (PtypeUnitEditAction)Action;
			
			SaveBtn.Click += action.doSave;
		}

		#endregion
		#endregion
	}
}
