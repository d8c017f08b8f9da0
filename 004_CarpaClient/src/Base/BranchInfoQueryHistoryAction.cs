/*
 * Lists a branch's history records. Double-clicking or viewing a row opens the same edit page as
 * the branch list with flag 3, passing the row's branchid and whether it is stopped. When that
 * page closes, this grid's current page is refreshed. Rows in the stopped state are drawn in red,
 * as on the branch list.
 */
using CarpaClient.Plug;
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using System.Windows.Browser;					   

namespace CarpaClient.Base
{
	public class BranchInfoQueryHistoryAction : PageAction<BranchInfoQueryHistoryForm, BranchInfoQueryHistoryServiceProxy>
	{
		
		public override void Initialize()
		{
			base.Initialize();
		}
		
		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			bool flag = false;
			// Passes false to the tip helper, whereas the branch list passes true.
			new SetTipBaseTraveler(flag).SetTipBase(sender, e);
		}

		public void doRowDbClick(object sender, EventArgs e)
		{
			doView(sender,e);
		}
		
		public void doRending(object sender, DataGridRowRenderingEventArgs e)
		{
			if ((e.RowData as IHashObject).GetValue<string>("state") == "停用")
			{
				e.TextColor = "#FF0000";
			}
		}
		
		/// <summary>
		/// Flag 3 opens the edit page for viewing. Unlike the list's helper, usercode is not
		/// passed, and isstop is 1 only for rows in the stopped state.
		/// </summary>
		public void doView(object sender , EventArgs e)
		{
			DataGrid grid =  Form.GetControl<DataGrid>("grid");
			IHashObject result = grid.SelectedRowData;		
			if (result == null) return;
		
			PageAction page = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof(BranchInfoEditAction));
			page.PageParams["flag"] = 3;
			page.PageParams["branchid"] = result.GetValue<string>("branchid");		
			page.PageParams["isstop"] = result.GetValue<string>("state") == "停用" ? 1 : 0;		
		
			page.ExecuteModal();
			page.Form.Closed += delegate(object s,EventArgs arg)
			{
				Form.grid.Pager.RefreshPage();
			};
		}
		public BranchInfoQueryHistoryAction(BranchInfoQueryHistoryForm form) : base(form) { }

		public BranchInfoQueryHistoryAction()	{   }

		protected override BranchInfoQueryHistoryForm CreateForm()
		{
			// Builds the form from the Base/BranchInfoQueryHistory.gaml layout.
			return GamlReader.LoadForm<BranchInfoQueryHistoryForm>("Base/BranchInfoQueryHistory.gaml");		   
		}
		
		void RefreshOnClosed(object o,EventArgs arg)
		{
			Form.grid.Pager.RefreshPage();
		}

	}
}
