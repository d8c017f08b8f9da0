/*
 * Runs a salesman picker over a tree-structured grid, in single or multiple selection mode as set
 * by isMult in ServerContext. Double-click, Enter and the select button all go through
 * doRowDblClick, which stores the chosen rows, reduces each one to an id, code and name, and
 * confirms the form; callers read the result through GetReturnRowData. The filter handler reloads
 * the grid from the root, and the XWGrid, ParentIdParam and TypeName members expose the grid to
 * the base-info selector interface.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Browser;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Carpa.Net;

using CarpaClient.QP.QPSelector;
using CarpaClient.Plug;


namespace CarpaClient.QP.Base
{
	public class SaleManSelectorColumnAction : PageAction<SaleManSelectorColumnForm, CarpaServer.QP.Base.Proxy.SaleManSelectorColumnServiceProxy>,IQP_Selector_Action,Galbenia.Windows.Controls.IXWBaseInfoSelectorPage
	{
		private System.Collections.IList ReturnRowData {get;set;}
		private bool IsMult {get;set;}
		public override void Initialize()
		{
			base.Initialize();
			ReturnRowData = null;
			// Unboxing cast: isMult must be present in ServerContext as a bool, or this line
			// throws.
			this.IsMult = (bool)ServerContext["isMult"];
		}
		#region IQP_Selector_Action 成员

		public IList GetReturnRowData()
		{
			return ReturnRowData;
		}

		#endregion
		public void doBtnSelectClick(object sender, EventArgs e) 
		{
			this.doRowDblClick(sender,e);
		}
		public void doCheckSelect(object sender, ColumnChangeEventArgs e) 
		{   
			if((bool)e.Value && this.IsMult)
			{
				var grid = Form.grid;
				IList list=grid.SequenceSelectedItems;
				// In multi-select, checking another box is cancelled when the selected list holds
				// more than 50 items.
				if(list.Count>50)
				{
					Galbenia.Windows.Common.MessageBox.Show("只能选择最多50条记录");
					e.Cancel=true;
				}
			}
		}
		public virtual void doRowDblClick(object sender, EventArgs e)
		{

			if(IsMult){
				if(Form.grid.SequenceSelectedItems!=null&&Form.grid.SequenceSelectedItems.Count!=0){
					ReturnRowData=Form.grid.SequenceSelectedItems;
					RemoveRedundantValue();
					Form.DoOk();

				}
			}else{
				IHashObject rowData=Form.grid.SelectedRowData;
				if(rowData==null){
					ReturnRowData = null;
				}else if(rowData.GetValue<int>("sonnum") <= 0)
				{
					if(ReturnRowData == null) ReturnRowData = new HashObjectList();
					ReturnRowData.Add(rowData);
					RemoveRedundantValue();
					Form.DoOk();
				}
				else Form.btnNext.DoClick();
			}
		}
		/// <summary>
		/// 移除多余的属性
		/// </summary>
		private void RemoveRedundantValue() {
			if (ReturnRowData == null)
				return;
			var list=new HashObjectList();
			foreach (var obj in ReturnRowData )
			{
				var iho=obj as IHashObject;
				var myho=new HashObject();
				// The source typeid is stored under etypeid, so callers see only etypeid,
				// eusercode and efullname, and any missing key becomes an empty string.
				myho["etypeid"]=iho.GetValue<String>("typeid",string.Empty);
				myho["eusercode"]=iho.GetValue<String>("eusercode",string.Empty);
				myho["efullname"]=iho.GetValue<String>("efullname",string.Empty);
				list.Add(myho);
			}
			ReturnRowData=list;
		}
		public void doRowEnterPress(object sender, CancelEventArgs e) {
			this.doRowDblClick(sender,e);
		}

		public void doFilter(object sender,EventArgs e) {
			var filter = Convert.ToString(Form.filter.Value);
			var btnPre=Form.btnPre;
			var btnNext=Form.btnNext;
			// Paging buttons show only when the filter is empty, because a filtered search reloads
			// from an empty parid rather than the current tree level.
			btnNext.IsVisible= btnPre.IsVisible = string.IsNullOrEmpty(filter);
			var hiOption =new HashObject();
			hiOption["parid"]=string.Empty;
			hiOption["filter"]=filter;
			Form.grid.Pager.Refresh(hiOption);
			Form.grid.ClearLayer();
		}
		#region IXWBaseInfoSelectorPage 成员

		public Galbenia.Windows.Controls.XWGrid XWGrid
		{
			get 
			{
				return Form.grid;
			}
		}

		public string ParentIdParam
		{
			get{
				return Form.grid.ParentIdParam;
			}
		}

		public string TypeName
		{
			get 
			{
				return "salemancolumn";
			}
		}

		public bool HasSearched
		{
			get 
			{ 
				return false;
			}
		}

		#endregion


		#region override pageaction

		public SaleManSelectorColumnAction(SaleManSelectorColumnForm form) : base(form)
		{
		}
		public SaleManSelectorColumnAction()
		{
		}
		protected override SaleManSelectorColumnForm CreateForm()
		{
			return GamlReader.LoadForm<SaleManSelectorColumnForm>("QP/Base/SaleManSelectorColumn.gaml");
		}
		
		#endregion
	}
}
