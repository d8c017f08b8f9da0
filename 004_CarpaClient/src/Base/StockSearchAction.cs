/*
 * Runs a stock (仓库) search list whose edit, delete, confirm and path-picking work is handed to a
 * BaseUtilsClient built from this action in Initialize. Each grid handler reads the selected row,
 * or the pager's query params, and forwards typeid with the "K" code to that helper. The public
 * wrapper methods pass calls such as Delete, FzGetPath and BranchType to the service proxy.
 * Handlers that use baseClient need Initialize to have run first.
 */
using System;

using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.BillCenter;
namespace CarpaClient.Base
{
	public class StockSearchAction : PageAction<StockSearchForm, StockSearchServiceProxy>, BaseIntf, BaseFzPathIntf
	{
		/// <summary>
		/// Built in Initialize from this action; doEdit, doDelete, doConfirm and doFzGetPath call
		/// it, and it stays null before Initialize.
		/// </summary>
		BaseUtilsClient baseClient;
		public StockSearchAction()
			: base()
		{
		}

		public StockSearchAction(StockSearchForm form)
			: base(form)
		{
		}

		public override void Initialize()
		{
			base.Initialize();
			baseClient = new BaseUtilsClient(this);
		}


		#region grid事件

		/// <summary>
		/// With no selected row nothing happens; otherwise the row's typeid and whether the Edit
		/// button is enabled go to baseClient with the "K" code and 0.
		/// </summary>
		internal void doEdit(object sender, EventArgs e)
		{
			IHashObject detail = base.Form.grid.SelectedRowData;
			if (detail == null) return;
			string typeid = detail["typeid"].ToString();
			bool enabled = base.Form.btnEdit.IsEnabled;
			baseClient.doEdit(base.Form, "K", typeid, enabled, 0);
		}


		internal void doDelete(object sender, EventArgs e)
		{
			IHashObject detail = base.Form.grid.SelectedRowData;
			if (detail == null) return;
			string typeid = detail["typeid"].ToString();
			// CheckError is given the test for typeid "00001", with the message that this system
			// record cannot be deleted, before the delete goes to baseClient under the "stock"
			// name.
			UIUtils.CheckError(typeid == "00001", "系统记录，不能删除");
			baseClient.doDelete(base.Form.grid, "stock");



		}


		internal void doConfirm(object sender, EventArgs e)
		{
			IHashObject rdata = base.Form.SaveData();
			baseClient.doConfirm1(base.Form);
		}

		#endregion

		#region 获取路径的服务器端方法的外包方法
		/// <param name="mode">选择模式，是多选还是单选</param>
		/// <param name="typeid">类别</param>
		/// <param name="onSuccess">回调函数</param>
		public void FzGetPath(string mode, string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
			this.Service.FzGetPath(mode, typeid, onSuccess);
		}
		#endregion
		/// <summary>
		/// Uses the selected row's typeid and fullname; with no selection it falls back to the
		/// typeid in the pager's query params and an empty fullname.
		/// </summary>
		internal void doFzGetPath(object sender, EventArgs e)
		{
			IHashObject currNode = base.Form.grid.SelectedRowData;
			IHashObject rdata = base.Form.grid.Pager.QueryParams;
			string typeid = rdata.GetValue<string>("typeid");
			string curr_typeid = "";
			string fullname = "";
			if (currNode != null)
			{
				curr_typeid = currNode.GetValue<string>("typeid", "");
				fullname = currNode.GetValue<string>("fullname", "");
			}
			else
			{
				curr_typeid = typeid;
			}
			baseClient.FzGetPath(base.Form, "K", curr_typeid, fullname, "仓库");
		}

		/// <summary>
		/// 设置鼠标移动
		/// </summary>
		internal void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			// enableEdit.Value must hold a bool, since the unboxing cast fails on null or on any
			// other type.
			bool enableEdit = (bool)base.Form.enableEdit.Value;
			new SetTipBaseTraveler(enableEdit).SetTipBase(sender, e);
		}

		#region 类别管理的服务器端方法的外包方法
		public void BaseDelete(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Service.Delete(obj, pagerId, onSuccess);
		}
		public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
		{
		}

		public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
		}

		public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
		{

		}
		public void BranchType(string BaseType, string typeid, WebServiceSucceedEventHandler<bool> onSuccess)
		{
			this.Service.BranchType(BaseType, typeid, onSuccess);
		}
		#endregion


		#region 实现方法
		protected override StockSearchForm CreateForm()
		{
			return GamlReader.LoadForm<StockSearchForm>("Base/StockSearch.gaml");
		}
		#endregion

	}
}
