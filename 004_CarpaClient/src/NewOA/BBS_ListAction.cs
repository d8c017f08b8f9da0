/*
 * Drives a bulletin-board list page: a grid of articles for the column held in the form's
 * catalogid field, plus buttons that open dialogs for reading, posting, searching and column notes
 * or rights. Actions that depend on the column first call Service.CheckCol asynchronously and go
 * on only when it reports true; otherwise they show a refresh prompt. Dialogs that can change
 * articles refresh the grid's pager when they close. The search dialog's answers are turned into a
 * SQL filter fragment and sent back to the pager.
 */
using System;
using System.Windows;
using Galbenia.Windows.Controls;

namespace CarpaClient.NewOA
{
	public class BBS_ListAction: PageAction<BBS_ListForm, CarpaServer.NewOA.Proxy.BBS_ListServiceProxy>
	{  
		public override void Initialize()
		{
			base.Initialize();
			
		}
		
		/// <summary>
		/// 显示详情
		/// </summary>
		public void DoShow(object sender, EventArgs e)
		{
			var dataRow = Form.grid.SelectedRowData;
			var action = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_ArticleDetailAction));
			
			// The detail action has already been created when no row is selected; the method
			// simply returns in that case.
			if(dataRow == null)
				return ;
			
			action.PageParams["id"] = dataRow["id"];
			action.Form.Height =Galbenia.Windows.Common.UIUtils.ApplicationHostSize.Height;
			action.ExecuteModal();  
			// Closing the detail dialog reloads the grid's current page, so changes made there
			// appear.
			action.Form.Closed += (sender1,e1) => 
			{ 
				Form.grid.Pager.Refresh();
			};
			
		}
		
		public void doComment(object sender,EventArgs e)
		{
			Carpa.Collections.IHashObject pars = new Carpa.Collections.HashObject();
			pars["typeid"]=Form.catalogid.Value;
			// CheckCol answers through a callback, and the notes dialog opens only when the result
			// is true.
			Service.CheckCol(pars, result=>{
				if(result)
				{
					PageAction pageact = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_ColExplainAction));
					pageact.Form.PageParams.Add("id",Form.catalogid.Value);
					pageact.ExecuteModal();
				}
				else
				{
					Galbenia.Windows.Common.MessageBox.Show("栏目已删除或变更，请刷新重试");
				}
			});
		}
		
		public void doLeaveal(object sender,EventArgs e)
		{
			Carpa.Collections.IHashObject pars = new Carpa.Collections.HashObject();
			pars["s"] = Form.catalogid.Value;
		}
		
		public void doCompanyDeskTop(object sender,EventArgs e)
		{
			Carpa.Collections.IHashObject pars = Form.PageParams;
			// The page reloads itself with the company desktop layout and reuses its own
			// PageParams object.
			Form.Refresh("~/NewOA/BBS_CompanyDesktop.gaml",pars);
			
		}
		
		public void doNewTitle(object sender,EventArgs e)
		{
			Carpa.Collections.IHashObject pars = new Carpa.Collections.HashObject();
			pars["typeid"]=Form.catalogid.Value;
			Service.CheckCol(pars, result=>{
				if( result)
				{
					PageAction pageact = Plug.ObjectFactory.Create<PageAction>(typeof(BBS_AddArticleAction));
					pageact.Form.PageParams.Add("name",Form.colname.Text);
					pageact.Form.PageParams.Add("catalogid",Form.catalogid.Value);
					pageact.Form.PageParams.Add("C",Form.C.Value);
					pageact.ExecuteModal();
					pageact.Form.Closed +=(sender1,e1)=>{ 
						this.Form.grid.Pager.Refresh();
					 };
				}
				else 
				{
					Galbenia.Windows.Common.MessageBox.Show("栏目已删除或变更，请刷新重试");
				}
			} );
		}
		
		public void doSearch(object sender,EventArgs e)
		{
			PageAction action = Plug.ObjectFactory.Create<PageAction>(typeof(BBS_NewsSearchAction));
			action.PageParams.Add("title" , Form.desktitle.Text );
			action.ExecuteModal();
			action.Form.Ok += (sender1,e1)=>{ 
				string filt="";
				var data=action.Form.SaveData();
				// Single quotes are doubled so the keyword stays inside the quoted LIKE literals.
				// Example: with title and content ticked, keyword a'b and daterange 7, the title
				// and content LIKE terms on '%a''b%' are joined by or and wrapped in parentheses.
				// ' AND DATEDIFF(...) <= 7' is then added, and the whole is wrapped again as 'and
				// (...)'.
				string keyword = data["keyword"].ToString().Replace("'", "''");
				if(data["scope_title"].ToString().ToLower()=="true")
				{
					if(filt !="")
						filt +="or A.title like '%"+keyword+"%'";
					else
						filt +="A.title like '%"+keyword+"%'";
				}
				if(data["scope_content"].ToString().ToLower()=="true")
				{
					
					if(filt !="")
						filt +="or A.content like '%"+keyword+"%'";
					else
						filt +="A.content like '%"+keyword+"%'";
				}
				
				if(data["scope_author"].ToString().ToLower()=="true")
				{
					if(filt !="")
						filt +="or B.fullname like '%"+keyword+"%'";
					else
						filt +="B.fullname like '%"+keyword+"%'";
				}
				if(filt != "")
					filt = "("+filt+")";
				// A missing daterange adds no date limit; otherwise it is converted to an integer
				// count of days.
				if(data["daterange"] != null)
				{
					if(filt !="")
						filt +=" AND DATEDIFF(DY,A.[CreateDate],GETDATE()) <= "+Convert.ToInt32(data["daterange"]);
					else
						filt +="DATEDIFF(DY,A.[CreateDate],GETDATE()) <="+Convert.ToInt32(data["daterange"]);
				}
				// With no option chosen the filter stays empty, and the pager is refreshed with an
				// empty filt.
				if(filt != "")
				{
					filt = "and ("+filt+")";
				}
				Carpa.Collections.IHashObject pars = new Carpa.Collections.HashObject();
				pars["filt"]=filt;
				Form.grid.Pager.Refresh(pars);
			};
		}
		public void doRights(object sender,EventArgs e)
		{
			Carpa.Collections.IHashObject pars = new Carpa.Collections.HashObject();
			pars["typeid"]=Form.catalogid.Value;
			Service.CheckCol(pars, result=>{
				if( result)
				{
					PageAction pageact = Plug.ObjectFactory.Create<PageAction>(typeof(CarpaClient.NewOA.BBS_ColRightAction));
					pageact.PageParams["c"]=Form.C.Value;
					// The s parameter is always the fixed code 001001 here, and the rights page
					// opens as an MDI page rather than modally.
					pageact.PageParams["s"] = "001001";
					pageact.PageParams["typeid"]=Form.catalogid.Value;
					pageact.PageParams["menuname"]=Form.colname.Text;
					pageact.ExecuteMDI();
				}else
				{
					Galbenia.Windows.Common.MessageBox.Show("栏目已删除或变更，请刷新重试");
				}
			});
			
		}
		public void DoOnRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			SetTipCustomerTraveler traveler = new SetTipCustomerTraveler("鼠标双击查看文章详情");
			traveler.SetTipCustomer(sender,e);
		}
		
		public void DoOnCellRendering(object sender, DataGridCellRenderingEventArgs e)
		{
			Carpa.Collections.IHashObject pars = (Carpa.Collections.IHashObject)e.RowData;
			// Convert.ToInt32 maps a null emulate value to 0, so only rows whose emulate is
			// exactly 1 get blue text.
			int emulate = Convert.ToInt32(pars["emulate"]);
			if(emulate == 1)
			{
				e.TextColor = "Blue";
			}
		}
		
		public BBS_ListAction(BBS_ListForm form) : base(form) { }
		public BBS_ListAction() { }
		
		protected override BBS_ListForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<CarpaClient.NewOA.BBS_ListForm>("NewOA/BBS_List.gaml");
		}
	}
}
