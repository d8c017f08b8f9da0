/*
 * Binds a card selector, a load button, a grid and a show-bill button, and sends three clicks to
 * UVipFSRecordForDetailAction. btnLoad goes to btnLoadClick, __button1 goes to doStat and
 * btnShowBill goes to btnShowBillClick.
 */
#pragma warning disable 1591

namespace CarpaClient.Vip
{
	using System;
	using System.Diagnostics;
	using Galbenia.Windows.Controls;
	using Galbenia.Windows.Controls.Primitives;
	
	public class UVipFSRecordForDetailForm : Form
	{
		internal XWSelectorEdit vipcardno;
		internal Button btnLoad;
		internal global::Galbenia.Windows.Controls.XWGrid grid;
		internal Button btnShowBill;
		
		[DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.vipcardno = base.GetControl<XWSelectorEdit>("vipcardno");
			this.btnLoad = base.GetControl<Button>("btnLoad");
			// __button1 stays in a local, while btnLoad and btnShowBill are kept in fields; all
			// three get their handlers below.
			global::Galbenia.Windows.Controls.Button __button1 = base.GetControl<global::Galbenia.Windows.Controls.Button>("__button1");
			this.grid = base.GetControl<global::Galbenia.Windows.Controls.XWGrid>("grid");
			this.btnShowBill = base.GetControl<Button>("btnShowBill");
		    // The cast comes after every lookup, so each button already has a value when its
		    // handler is attached.
		    UVipFSRecordForDetailAction formAction = (UVipFSRecordForDetailAction)base.Action;
			this.btnLoad.Click += new System.EventHandler(formAction.btnLoadClick);
			__button1.Click += new System.EventHandler(formAction.doStat);
			this.btnShowBill.Click += new System.EventHandler(formAction.btnShowBillClick);
        }
	}
}
#pragma warning restore 1591
