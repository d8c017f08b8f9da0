/*
 * Handles an operator picker dialog whose grid lists operators. Confirming by button, double-click
 * or Enter copies typeid, usercode and fullname of the selected row into the public RowData and
 * then calls Form.DoOk(). Page parameters steer it: ismore shows the selected checkbox column,
 * optype picks the filter type, and selectortype sets the typeid column's base-info type and the
 * form's ConfigID. The incoming filter, and later the typed filter, decide whether the
 * previous/next buttons show.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaServer.Common;
using CarpaClient.Plug;
using CarpaClient.ReportSelectorBase;
using Galbenia.Windows.Common;

namespace CarpaClient.Common
{
	public class SearchOperatorAction : PageAction<SearchOperatorForm, CarpaServer.Common.Proxy.SearchOperatorServiceProxy>
	{
		private bool isHeaderCheckBox = false;
		private IDictionary<string, string> dic = new Dictionary<string, string>();
		public IHashObject RowData { get; set; }

		#region 构造、初始化
		/// <summary>
		/// 初始化
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			// When ismore is set, the selected checkbox column is made visible; otherwise it keeps
			// the visibility set in the layout.
			if(PageParams.GetValue<bool>("ismore"))
				Form.grid.FindColumn("selected").IsVisible = true;
			// Starts as an empty object so that doConfirm can call Clear() without a null check.
			this.RowData = new HashObject();

		}
		#endregion

		/// <summary>
		/// 选择
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doConfirm(object sender, EventArgs e)
		{
			// Cleared first, so with no selected row RowData is left empty and the return below
			// skips DoOk, leaving the dialog open.
			RowData.Clear();
			IHashObject row = Form.grid.SelectedRowData;
			if(row == null) return;
			// RowData is a separate object holding copies of the row's values.
			RowData = new HashObject();
			RowData["typeid"] = row["typeid"];
			RowData["usercode"] = row["usercode"];
			RowData["fullname"] = row["fullname"];
			Form.DoOk();
		}

		/// <summary>
		/// Enter in the grid takes the same path as a double-click, which ends in doConfirm.
		/// </summary>
		internal void doEnterPress(object sender, System.ComponentModel.CancelEventArgs e)
		{
			doRowDbClick(sender, e);
		}

		internal void doRowDbClick(object sender, System.EventArgs e)
		{
			doConfirm(sender, e);
		}

		/// <summary>
		/// 显示过滤对话框
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		public void showFilter(object sender, System.EventArgs e)
		{
			// An optype equal to the ERP operator label gives filter type "1"; any other value
			// gives "2", so the traveler is built with "loginuser,2".
			string filtertype = PageParams.GetValue<string>("optype") == "ERP操作员" ? "1" : "2";
			new FilterTraveler("loginuser," + filtertype).FilterLoginuser(Form.grid);
		}

		/// <summary>
		/// 窗体加载控件事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doFormLoading(object sender, System.EventArgs e)
		{
			try
			{
				// Any exception in this block, such as a typeid column of another type, is
				// discarded, so the column and ConfigID keep the values from the layout.
				XWBaseInfoColumn column = (XWBaseInfoColumn)Form.grid.Columns["typeid"];
				column.TypeName = RsUtilsClient.GetXwBaseTypeName(PageParams.GetValue<string>("selectortype"));
				Form.ConfigID = RsUtilsClient.GetXwBaseTypeConfigID(PageParams.GetValue<string>("selectortype"));
			}
			catch
			{
			}
		}
		/// <summary>
		/// 加载控件事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doFormLoaded(object sender, System.EventArgs e)
		{
			// The buttons show only when the incoming filter string is empty; ToString() needs a
			// filter entry to be present in PageParams.
			_SetBtnIsVisible(string.IsNullOrEmpty(PageParams["filter"].ToString()));
		}
		/// <summary>
		/// 过滤事件
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		internal void doFilter(object sender, System.EventArgs e)
		{
			string filterdata = Convert.ToString(Form.filter.Value);
			// Convert.ToString turns a null value into an empty string; typing "a" hides the
			// buttons and clearing the box shows them again.
			_SetBtnIsVisible(string.IsNullOrEmpty(filterdata));
			IHashObject parm = new HashObject();
			parm["filter"] = filterdata;
			// The pager reloads with a fresh parameter object that holds just the filter text.
			Form.grid.Pager.Refresh(parm);
		}

		/// <summary>
		/// 设置上一笔 下一笔按钮的显示状态
		/// </summary>
		/// <param name="flag"></param>
		private void _SetBtnIsVisible(bool flag)
		{
			Form.btnPre.IsVisible = flag;
			Form.btnNext.IsVisible = flag;
		}

		#region 构造、创建
		/// <summary>
		/// 构造
		/// </summary>
		/// <param name="form"></param>
		public SearchOperatorAction(SearchOperatorForm form)
			: base(form)
		{
		}
		/// <summary>
		/// 构造
		/// </summary>
		public SearchOperatorAction()
		{
		}

		/// <summary>
		/// 创建窗体对象
		/// </summary>
		/// <returns></returns>
		protected override SearchOperatorForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<SearchOperatorForm>("Common/SearchOperator.gaml");
		}
		#endregion
	}
}
