/*
 * Drives a paged list page for stock records whose form is loaded from a GAML layout. Initialize
 * copies the "parid" page parameter into the form and then sets the edit, view and delete buttons
 * from permission flags. The view, edit and double-click handlers read the selected row's typeid
 * and pass it to a BaseUtilsClient helper. Delete goes through the same helper and then resets
 * parid. Because that helper is created in Initialize, every row handler depends on Initialize
 * having run first. BaseDelete forwards to the service proxy's Delete.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
	public class StockLineAction : ReportBasePager<StockLineForm, StockLineServiceProxy>, BaseIntf
	{
		/// <summary>
		/// Created in Initialize; doView, doEdit and doDelete all call through it.
		/// </summary>
		private BaseUtilsClient baseClient;

		public StockLineAction(StockLineForm form)
			: base(form)
		{
		}

		public StockLineAction()
		{
		}

		protected override StockLineForm CreateForm()
		{
			return GamlReader.LoadForm<StockLineForm>("Base/StockLine.gaml");
		}

		public override void Initialize()
		{
			base.Initialize();

			baseClient = new BaseUtilsClient(this);

			// The parent id arrives as a page parameter and is written to the form's parid field
			// before permissions are applied.
			Form.parid.Value = PageParams.GetValue<string>("parid");
			CheckLimit();
		}

		private void CheckLimit()
		{
			// The edit permission sets both the button state and the form's enableEdit value, so
			// the two always agree.
			Form.btnEdit.IsEnabled = Limit.LIMIT_STOCK_BASE_EDIT;
			Form.enableEdit.Value = Limit.LIMIT_STOCK_BASE_EDIT;

			Form.btnView.IsEnabled = Limit.LIMIT_STOCK_BASE;
			Form.btnDelete.IsEnabled = Limit.LIMIT_STOCK_BASE_DELETE;
		}

		public override bool ExportLimit()
		{
			return Limit.LIMIT_STOCK_BASE_EXPORT;
		}

		public override bool PrintLimit()
		{
			return Limit.LIMIT_STOCK_BASE_PRINT;
		}

		public void doView(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			// With no selected row nothing opens.
			if (data == null) return;
			string selected = data["typeid"].ToString();
			baseClient.doEdit(Form, "K", selected, false, "", "3"); //只读模式
		}

		public void doEdit(object sender, EventArgs e)
		{
			IHashObject data = Form.grid.SelectedRowData;
			if (data == null) return;
			string selected = data["typeid"].ToString();
			// Same call as doView, but with the editable flag true and an empty last argument, so
			// the record opens for editing.
			baseClient.doEdit(Form, "K", selected, true, "", "");
		}

		public void doDelete(object sender, EventArgs e)
		{
			baseClient.doDelete(Form.grid);
			// After deletion, if a row is still selected, parid takes the first row's parid, or
			// the fixed "00000" when the grid is now empty.
			if (Form.grid.SelectedRowData != null)
			{
				Form.parid.Value = Form.grid.RowCount != 0 ? Form.grid.FindRowData(0)["parid"].ToString() : "00000";
			}
		}

		public void doRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
		{
			bool ifhavestop = false;
			if (!(e.RowData as IHashObject).ContainsKey("ifhavestop"))
				(e.RowData as IHashObject).Add("ifhavestop", "false");
			SetTipBaseTraveler stb = new SetTipBaseTraveler(ifhavestop);
			stb.SetTipBase(sender, e);
		}

		public void doRending(object sender, DataGridRowRenderingEventArgs e)
		{
			// Only rows whose deleted field equals 1 get the stop colour; other rows keep the
			// default text colour.
			if ((e.RowData as IHashObject).GetValue<int>("deleted") == 1)
			{
				e.TextColor = BaseUtilsClient.stopColor();
			}
		}

		public void doRowDbClick(object sender, EventArgs e)
		{
			// Double-click reuses the view path rather than the edit path.
			doView(sender, e);
		}
		#region 树节点
		public void GetPath(string typeid, WebServiceSucceedEventHandler<string> onSuccess)
		{
		}

		#endregion
		#region BaseIntf 

		public void BaseDelete(IHashObject obj, string pagerId, Carpa.Net.WebServiceSucceedEventHandler<bool> onSuccess)
		{
			// The boolean result of the proxy's Delete comes back through onSuccess.
			Service.Delete(obj, pagerId, onSuccess);
		}

		public void BaseStop(IHashObject obj, string pagerId, bool showStopped, WebServiceSucceedEventHandler<bool> onSuccess)
		{
		}

		public void BaseStart(IHashObject obj, string pagerId, WebServiceSucceedEventHandler<bool> onSuccess)
		{
		}

		/// <summary>
		/// 获取权限根据于树节点的typeid
		/// </summary>
		/// <param name="parid">树节点的typeid</param>
		/// <param name="type">该权限的类型E:员工档案R:仓库,L;库位,A库区,C客户，S供应，O客户供应商,O可用参数,K物品</param>
		/// <param name="result">回调方法</param>
		public void getAtypesLimits(string parid, string type, WebServiceSucceedEventHandler<IHashObject> result)
		{

		}
		#endregion
	}
}
