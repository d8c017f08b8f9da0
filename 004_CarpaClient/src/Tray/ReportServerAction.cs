/*
 * Manages which server each report of an account set uses. Initialize fills the "s" dropdown
 * column from ServerContext["item"]. Editing that column calls ChangeServer, which sends the row's
 * rid and s to SetReport for the current Db. AddServerClick opens AddServerAction modally and,
 * once it closes, fetches the server list again and rebuilds the column.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CommonAttribute;
using System.Collections.Generic;

namespace CarpaClient.Tray
{
	/// <summary>
	/// 报表参数配置窗体代理类.
	/// </summary>
	[ExtendMap(typeof(TrayClientExtendMap))]
	public class ReportServerAction : PageAction<ReportServerForm, CarpaServer.Tray.Proxy.ReportServerServiceProxy>
	{
		string db;
		
		/// <summary>
		/// 帐套ID.
		/// </summary>
		public string Db {
			get {
				return db;
			}
			set {
				db = value;
				// The setter writes to Form, so the form must already exist when Db is set.
				this.Form.dbLabel.Text = db + "【报表配置列表】";
			}
		}

		/// <summary>
		/// 初始化输入操作
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			
			(Form.grid.FindColumn("s") as DropDownColumn).ListItems = ServerContext["item"].ToString();
		}
		
		public void ChangeServer(object sender, ColumnChangeEventArgs e) {
			// Changes are ignored until Db holds a non-empty value.
			if (string.IsNullOrEmpty(db)) return;
			var rd = this.Form.grid.SelectedRowData;
			Int32 rid = rd.GetValue<Int32>("rid");
			Int32 s = rd.GetValue<Int32>("s");
			Service.SetReport(db, rid, s,
	                  (v)=>{
	                  	if (!v)
	                  		MessageBox.Show("修改失败");
						// The selected index is captured before the page reloads and restored in
						// the refresh callback, keeping the selection at the same row position.
						int i = Form.grid.SelectedRowIndex;
						this.Form.grid.Pager.RefreshPage(() => Form.grid.SelectedRowIndex = i);
	                  });
		}
		
		/// <summary>
		/// 添加服务器操作.
		/// </summary>
		/// <param name="sender">参数.</param>
		/// <param name="e">参数.</param>
		public void AddServerClick(object sender, EventArgs e) {
			AddServerAction action = ObjectFactory.Create<AddServerAction>(typeof(AddServerAction));
			action.CurDb = db;
			// The Closed handler is attached before ExecuteModal, so the server list reloads when
			// the add dialog closes.
			action.Form.Closed += (ss, ee) => {
				Service.Servers(db, (v) => {
	                  (Form.grid.FindColumn("s") as DropDownColumn).ListItems = v;
	                  // The old "s" column is removed. A new one with the same list and the
	                  // ChangeServer handler is appended, and then the pager reloads.
	                  Form.grid.Columns.Remove(Form.grid.FindColumn("s") as DropDownColumn);
	                  DropDownColumn col = new DropDownColumn();
	                  col.Caption = "服务器";
	                  col.DataField = "s";
	                  col.ListItems = v;
	                  col.Change += ChangeServer;
	                  Form.grid.Columns.Add(col);
                      	this.Form.grid.Pager.Refresh();
				});
			};
			action.ExecuteModal();
		}

		/// <summary>
		/// 构建一个UIAction代理类.
		/// </summary>
		/// <param name="form">报表服务器配置界面.</param>
		public ReportServerAction(ReportServerForm form) : base(form)
		{
		}

		/// <summary>
		/// 构建一个空的UIAction代理类.
		/// </summary>
		public ReportServerAction()
		{
		}

		/// <summary>
		/// 创建界面.
		/// </summary>
		/// <returns>界面实例.</returns>
		protected override ReportServerForm CreateForm()
		{
			return GamlReader.LoadForm<ReportServerForm>("Tray/ReportServer.gaml");
		}
	}
}
