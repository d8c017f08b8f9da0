using System;
using Galbenia.Windows.Controls;
using System.Windows;
using System.ComponentModel;

namespace CarpaClient.Account
{
	public class AcTotalFromForm : Galbenia.Windows.Controls.Form
	{
		#region Windows Form Designer generated code

		#region InitializeComponent
		internal Galbenia.Windows.Controls.HiddenField fullname;
		internal Galbenia.Windows.Controls.HiddenField express;
		internal Galbenia.Windows.Controls.HiddenField content;
		internal Galbenia.Windows.Controls.HiddenField billtype;
		internal Galbenia.Windows.Controls.XWGrid grid;
		internal Galbenia.Windows.Controls.Button btnDel;
		internal Galbenia.Windows.Controls.Button addexp;
        [System.Diagnostics.DebuggerNonUserCode()]
		protected override void InitializeAction()
		{
			fullname = GetControl<Galbenia.Windows.Controls.HiddenField>("fullname");
			express = GetControl<Galbenia.Windows.Controls.HiddenField>("express");
			content = GetControl<Galbenia.Windows.Controls.HiddenField>("content");
			billtype = GetControl<Galbenia.Windows.Controls.HiddenField>("billtype");
			grid = GetControl<Galbenia.Windows.Controls.XWGrid>("grid");
			btnDel = GetControl<Galbenia.Windows.Controls.Button>("btnDel");
			addexp = GetControl<Galbenia.Windows.Controls.Button>("addexp");
			Button __button1 = GetControl<Galbenia.Windows.Controls.Button>("__button1");

			AcTotalFromAction action = (AcTotalFromAction)Action;
			
			grid.RowDoubleClick += action.doRowDoubleClick;
			grid.PagerPageIndexChanging += action.PagerChange;
			grid.AfterDataBind += action.OnAtferDataBind;
			btnDel.Click += action.DoDel;
			addexp.Click += action.doExpress;
			__button1.Click += action.doRowDoubleClick;
		}
		#endregion
		#endregion
	}
}
