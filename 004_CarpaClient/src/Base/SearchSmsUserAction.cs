/*
 * Searches people and returns the chosen ones through the public selectedData. DoSelect stores the
 * trimmed search text as the "filter" page parameter and reloads the list with all page
 * parameters. doOk requires at least one multi-selected row and takes that selection. It also adds
 * the focused row when that row is not itself marked selected, and then closes with OK.
 */
using System.Windows.Controls;
using CarpaClient.Plug;
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;
using Carpa.Collections;
using System.Windows.Browser;


namespace CarpaClient.Base
{
	public class SearchSmsUserAction : PageAction<SearchSmsUserForm, SearchSmsUserServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}
		                                                   
		internal void DoSelect(object sender, EventArgs e)
		{
			// The old value is removed before Add, so Add never meets an existing "filter" key. A
			// search with blank text still sends an empty filter.
			if ( (PageParams.ContainsKey("filter")) )
			{
				PageParams.Remove("filter"); 
				PageParams.Add("filter", Form.txtSearch.Text.Trim());  	  
			}
			else
			PageParams.Add("filter", Form.txtSearch.Text.Trim());  	  
			Form.List.Pager.Refresh(PageParams);
		}
		                                                                  
		internal void doOk(object sender , EventArgs e)
		{
			// Returns when CheckAlert reports true for an empty multi-selection.
			if ( UIUtils.CheckAlert( Form.List.SequenceSelectedItems.Count == 0, "请选择人员信息！") )
			return;
			if ( Form.List.SequenceSelectedItems != null && Form.List.SequenceSelectedItems.Count != 0 )
			{			   	   
				// This replaces the initial empty list with the list's sequence selection.
				selectedData = Form.List.SequenceSelectedItems;				   
			}

			// The focused row is appended when its own selection flag is false, so it is returned
			// as well.
			if (!Form.List.SelectedRowSelected  )
			{				      	 
				selectedData.Add(Form.List.SelectedRowData);				 
				
			}
			Form.DoOk();   
		}																	  

		/// <summary>
		/// Holds the chosen rows for the opener to read after OK.
		/// </summary>
		public IList selectedData = new HashObjectList();

        public SearchSmsUserAction(SearchSmsUserForm form) : base(form) { }

		public SearchSmsUserAction()	{   }

		protected override SearchSmsUserForm CreateForm()
		{
			return GamlReader.LoadForm<SearchSmsUserForm>("Base/SearchSmsUser.gaml");  
			 
		   
		}
		
		
	
		

	}
}
