/*
 * List form over an RFGrid with print support and four buttons. Each button's Click goes to its
 * own WmsAcItemsAction handler: sync, delete-sync, show all and show not uploaded. The grid, print
 * button and print panel are stored in fields, but this method attaches nothing to them.
 */
using System;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;
using CarpaServer.Proxy;

namespace CarpaClient.WMS.BaseSync
{
	public class WmsAcItemsForm : Form
	{

		internal CarpaClient.Controls.RFGrid grid;
		internal Galbenia.Windows.Controls.XWPrintButton btnPrint;
		internal Galbenia.Windows.Controls.HSpacer printPannel;
		internal Galbenia.Windows.Controls.Button btnSync;
		internal Galbenia.Windows.Controls.Button btnDelSync;
		internal Galbenia.Windows.Controls.Button btnShowAll;
		internal Galbenia.Windows.Controls.Button btnShowNotUpload;

		protected override void InitializeAction()
		{
			// grid is typed as CarpaClient.Controls.RFGrid, so the control registered under that
			// name must be an RFGrid.
			this.grid = base.GetControl<CarpaClient.Controls.RFGrid>("grid");
			this.btnPrint = base.GetControl<Galbenia.Windows.Controls.XWPrintButton>("btnPrint");
			this.printPannel = base.GetControl<Galbenia.Windows.Controls.HSpacer>("printPannel");
			this.btnSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnSync");
			this.btnDelSync = base.GetControl<Galbenia.Windows.Controls.Button>("btnDelSync");
			this.btnShowAll = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowAll");
			this.btnShowNotUpload = base.GetControl<Galbenia.Windows.Controls.Button>("btnShowNotUpload");
			// A wrong action type makes the cast throw before any subscription, which leaves all
			// four buttons without handlers.
			WmsAcItemsAction strongAction = (WmsAcItemsAction)this.Action;
			this.btnSync.Click += strongAction.doSync;
			this.btnDelSync.Click += strongAction.doDelSync;
			this.btnShowAll.Click += strongAction.doShowAll;
			this.btnShowNotUpload.Click += strongAction.doShowNotUpload;
		}
	}
}
