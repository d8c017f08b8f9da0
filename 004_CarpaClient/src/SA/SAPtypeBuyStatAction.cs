using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;
using CommonAttribute;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using Carpa.Net;
using Carpa.Collections; 
namespace CarpaClient.SA
{
	/// <summary>
	/// 仕入集計 by goods (SA_PtypeBuyStat) or by customer (SA_BtypeBuyStat), opened by its
	/// condition screen; it drills through the levels as the sales summary (GoodsSellStatAction)
	/// does, and asks its conditions again with notre set, which that screen hands back on OK.
	/// </summary>
	public class SAPtypeBuyStatAction : ReportBasePager<SAPtypeBuyStatForm,CarpaServer.SA.Proxy.SAPtypeBuyStatServiceProxy>
	{
		
		/// <summary>
		/// The two stacks are pushed and popped together, one entry for each drill-down level, so
		/// their counts always match.
		/// </summary>
		System.Collections.Stack _pageIndexStack = new System.Collections.Stack();
		System.Collections.Stack _pageParamStack = new System.Collections.Stack();
		/// <summary>
		/// Drill parameters are filtered by product id, or by customer id for the customer report.
		/// </summary>
		string typeidType = "ptypeid";
		
		public override void Initialize()
		{
			base.Initialize();
			base.Form.lbldata.Text="("+base.PageParams.GetValue<string>("startdate","")+"至"+base.PageParams.GetValue<string>("enddate","")+")";
			if (base.PageParams.GetValue<string>("reportname") == "SA_BtypeBuyStat")
				typeidType = "dealbtypeid";
		}
		
		/// <summary>
		/// 导出权限
		/// </summary>
		/// <returns></returns>
		public override bool ExportLimit()
		{
			// Any report name other than the goods report uses the customer rights.
			if(base.PageParams.GetValue<string>("reportname")=="SA_PtypeBuyStat"){
				return Limit.LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_EXPORT;
			}else{
				return Limit.LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_EXPORT;
			}
			
		}
		/// <summary>
		/// 打印权限
		/// </summary>
		/// <returns></returns>
		public override bool PrintLimit()
		{
			// Any report name other than the goods report uses the customer rights.
			if(base.PageParams.GetValue<string>("reportname")=="SA_PtypeBuyStat"){
				return Limit.LIMIT_CROSSACCOUNT_PTYPEBUYCOUNT_PRINT;
			}else{
				return Limit.LIMIT_CROSSACCOUNT_BTYPEBUYCOUNT_PRINT;
			}
		}
		
		internal void doGridPagerRefresh(object sender, EventArgs e) {
			PageAction action = CarpaClient.Plug.ObjectFactory.Create<PageAction>(typeof (SAPtypeBuyStatInputAction));
			action.PageParams["reportname"] = base.PageParams["reportname"];
			action.PageParams["notre"] = 1;
			action.ExecuteModal();
			// The Ok handler is attached after ExecuteModal returns.
			action.Form.Ok+=delegate (object sender1, CancelEventArgs e1) {
				IHashObject Hashparams = action.Form.SaveData();
				// New query values overwrite this page's parameters so later actions use them.
				Hashparams.CopyTo(base.PageParams);
				GridPagerRefresh.doGridPagerRefresh(Hashparams, null, null,base.Form.grid);
			};   
		}
		
		internal void doPre(object sender,EventArgs e)
		{
			// At the top level nothing is popped, so going back does nothing.
			if (_pageParamStack.Count == 0) return;
			string typeid = (string)_pageParamStack.Pop();
			int pageIndex = (int)_pageIndexStack.Pop();
			IHashObject Hashparams = new HashObject();
			Hashparams[typeidType] = typeid;
			// Going back reloads the parent's level at the page index saved when the user drilled
			// in.
			base.Form.grid.Pager.RefreshPage(Hashparams,pageIndex);
		}
		
		internal void doNext(object sender,EventArgs e)
		{
			IHashObject rowdata = base.Form.grid.SelectedRowData;
			if(rowdata==null) return;
			// Rows with no children cannot be drilled into, so nothing is pushed.
			if (rowdata.GetValue<int>("sonnum")==0) return;
			_pageIndexStack.Push(base.Form.grid.Pager.PageIndex);
			_pageParamStack.Push(rowdata.GetValue<string>("parid"));
			IHashObject Hashparams = new HashObject();
			Hashparams[typeidType] = rowdata.GetValue<string>("typeid");
			base.Form.grid.Pager.Refresh(Hashparams);
		}
		
		internal void doChange(object sender,EventArgs e)
		{
			IHashObject rowdata = base.Form.grid.SelectedRowData;
			if(rowdata==null) return;
			if (rowdata.GetValue<int>("sonnum")==0)
				base.Form.btnNext.IsEnabled = false;
			else
				base.Form.btnNext.IsEnabled = true;
		}
		
		internal void doAfterBind(object sender,EventArgs e)
		{
			// Going back is only enabled while a drill-down level is saved.
			if (_pageParamStack.Count == 0)
				base.Form.btnPre.IsEnabled = false;
			else 
				base.Form.btnPre.IsEnabled = true;
		}
		
		internal void doLagerChanging(object sender,XWGridLayerChangingEventArgs e)
		{
			// The grid's own layer changes are always cancelled, so only the Next and Back buttons
			// change levels.
			e.Cancel = true;
		}
		
		internal void doRowKeyDown(object sender,DataGridRowKeyDownEventArgs e)
        {
			// The Left arrow goes back a level and the Right arrow drills down.
			if(e.Key==Key.Left) doPre(sender,e);
			if(e.Key==Key.Right) doNext(sender,e);
        }
		
		public SAPtypeBuyStatAction(SAPtypeBuyStatForm form) : base(form)
		{
		}
		
		public SAPtypeBuyStatAction()
		{
		}
		
		protected override SAPtypeBuyStatForm CreateForm()
		{
			return GamlReader.LoadForm<SAPtypeBuyStatForm>("SA/SAPtypeBuyStat.gaml");
		}
	}
}
