namespace CarpaClient.WMS.BaseSync
{
	using System;
	using System.Windows;
	using System.Windows.Controls;
	using Galbenia.Windows.Controls;
	
	public class WmsGtypeForm : Form
	{
		internal CarpaClient.Controls.RFGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnSync;
		internal Galbenia.Windows.Controls.Button btnDelSync;
		internal Galbenia.Windows.Controls.Button btnShowAll;
		internal Galbenia.Windows.Controls.Button btnShowNotUpload;
		[System.Diagnostics.DebuggerNonUserCodeAttribute()]
		protected override void InitializeAction()
		{
			this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnSync");
			this.btnDelSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelSync");
			this.btnShowAll = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowAll");
			this.btnShowNotUpload = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowNotUpload");
			WmsGtypeAction action = ((WmsGtypeAction)(this.Action));
			this.btnSync.Click += new System.EventHandler(action.doSync);
			this.btnDelSync.Click += new System.EventHandler(action.doDelSync);
			this.btnShowAll.Click += new System.EventHandler(action.doShowAll);
			this.btnShowNotUpload.Click += new System.EventHandler(action.doShowNotUpload);
		}
	}
}
