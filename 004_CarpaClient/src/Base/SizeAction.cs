/*
 * Drives a grid-based list page for size types. Add, edit and delete go through a BaseUtilsClient
 * using the flag "S". Up and down buttons swap adjacent grid rows on the client only, and
 * doSaveOrder sends the whole grid list to the service. The remaining public methods forward
 * straight to the service proxy. Initialize must run before any handler, because it is where
 * baseClient is created.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Collections;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Bill;
using CarpaClient.Selector;

namespace CarpaClient.Base
{
	/// <summary>层级代码表中相容大类型的处理</summary>
	public class SizeAction : PageAction<SizeForm, SizeServiceProxy>, BaseIntf
	{
		
		/// <summary>
		/// Assigned only in Initialize, so doAdd, doEdit and doDelete depend on Initialize having
		/// run first.
		/// </summary>
		private BaseUtilsClient baseClient;

		public SizeAction(SizeForm form)
			: base(form)
		{
		}

		public SizeAction()
		{
		}

		protected override SizeForm CreateForm()
		{
			return GamlReader.LoadForm<SizeForm>("Base/Size.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();
			baseClient = new BaseUtilsClient(this);
		}


		/// <summary>添加</summary>
		internal void doAdd(object sender, EventArgs e)
		{			
			// Uses the same "S" flag that doEdit and doSaveOrder pass.
			baseClient.doAdd(Form, "S", 0, "");
		}	

		/// <summary>编辑</summary>
		internal void doEdit(object sender, EventArgs e)
		{
			IHashObject row = Form.grid.SelectedRowData;
			// With no selected row nothing happens, so the editor is only opened for an existing
			// record.
			if (row == null)
				return;

			string id = row["pstypeid"].ToString();
			// The edit button's current enabled state is passed to the shared editor together with
			// the row's pstypeid.
			bool enabled = Form.btnEdit.IsEnabled;
			baseClient.doEdit(Form, "S", id,enabled, 0);
		}

		/// <summary>删除</summary>
		internal void doDelete(object sender, EventArgs e)
		{
			baseClient.doDelete(Form.grid, "size");
		}




		#region FZ_路径获取处理

		/// <summary>FZ方式显示路径</summary>
		/// <param name="sender">事件发送对象</param>
		/// <param name="e">事件</param>
		internal void doFzGetPath(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			// No selection resets the label to the bare prefix. A selected row whose name is empty
			// leaves the previous text in place.
			if (data == null)
			{
				this.Form.path.Text = "分类路径：";
			}
			else
			{
				string names = data.GetValue<string>("name", "");
				if (names != "")
				{
					this.Form.path.Text = "分类路径：" + names;
				}
			}
		}

		#endregion


		#region 下移处理

		/// <summary>保存顺序</summary>
		/// <param name="sender">事件发送对象</param>
		/// <param name="e">事件</param>
		internal void doSaveOrder(object sender, EventArgs e)
		{
			IList ds = Form.grid.DataSource;
			// An empty grid skips the service call, so no message appears.
			if (ds.Count == 0)
				return;
			string flag = "S";

			((WebServiceProxy)Service).AutoDisableOwningForm = true;
			Service.SaveOrder(ds, flag, re =>
			{
				// Only one of the two conditions can be true, so exactly one alert is raised: a
				// result of 0 reports success and any other value reports failure.
				UIUtils.CheckAlert(re == 0, "保存顺序成功");
				UIUtils.CheckAlert(re != 0, "顺序没有保存成功");
			});
		}


		/// <summary>上移处理</summary>
		/// <param name="sender">事件发送对象</param>
		/// <param name="e">事件</param>
		internal void doUp(object sender, EventArgs e)
		{
			int curIndex = this.Form.grid.SelectedRowIndex;
			int topIndex = curIndex - 1;
			// Example: the first row is selected (index 0), so topIndex is -1 and nothing moves.
			// With no selection the index is below zero as well and the method also returns.
			if (topIndex < 0 || topIndex >= this.Form.grid.RecordCount)
				return;
			// Both rows are read before either is overwritten; writing first would lose one of
			// them. The new order exists only in the grid until doSaveOrder sends it.
			IHashObject curRow = this.Form.grid.GetRowData(curIndex);
			IHashObject topRow = this.Form.grid.GetRowData(topIndex);
			this.Form.grid.ModifyRowData(curIndex, topRow, true);
			this.Form.grid.ModifyRowData(topIndex, curRow, true);
			// The selection follows the moved row, so repeated clicks keep moving the same record
			// upward.
			this.Form.grid.SelectedRowIndex = topIndex;
		}

		/// <summary>下移处理</summary>
		/// <param name="sender">事件发送对象</param>
		/// <param name="e">事件</param>
		internal void doDown(object sender, EventArgs e)
		{
			int curIndex = this.Form.grid.SelectedRowIndex;
			int bottomIndex = curIndex + 1;
			// Moving the last row down reaches RecordCount and does nothing, as does no selection.
			if (curIndex < 0 || bottomIndex < 0 || bottomIndex >= this.Form.grid.RecordCount)
				return;
			IHashObject curRow = this.Form.grid.GetRowData(curIndex);
			IHashObject bottomRow = this.Form.grid.GetRowData(bottomIndex);
			this.Form.grid.ModifyRowData(curIndex, bottomRow, true);
			this.Form.grid.ModifyRowData(bottomIndex, curRow, true);
			this.Form.grid.SelectedRowIndex = bottomIndex;
		}

		#endregion

		#region 鼠标移入修改修改编辑删除菜单
		/// <summary>鼠标进入行时处理</summary>
		internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			bool enabled = this.Form.btnEdit.IsEnabled;
			// A new traveler is built on every row entry and given the edit button's state.
			new SetTipBaseTraveler(enabled).SetTipBase(sender, e);
		}
		#endregion

		
		#region BaseUtils
		
		/// <summary>Fz层级目录路径获取</summary>
		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			Service.FzGetPath(mode, typeid, onSuccess);
		}

		/// <summary>删除</summary>
		public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			
			// Passes the pager id along with the row to the service delete call.
			Service.Delete(obj, pagerId, onSuccess);
		}

		public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
		{
		}

		public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
		}

		/// <summary>按tname从appini中取得限制内容</summary>
		/// <param name="parid">类型或品牌id</param>
		public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
		{

		}


		/// <summary>导入</summary>
		internal void doInport(object sender, EventArgs e)
		{
			// Runs the import with the size template, then asks the service to update base info;
			// the grid pager is refreshed only in that call's success callback.
			CommonUtils.RunImport(Form.acReport, "", "商品尺码模板.xml");
			Service.UpdateBaseInfo(delegate
			{
				this.Form.grid.Pager.Refresh();
			});
		}

		/// <summary>尺码默认分类更改</summary>
		public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			Service.BranchType(BaseType, typeid, onSuccess);
		}

		#endregion
	}
}
