/*
 * Drives a picker for saved query schemes. The form loads from SelectScheme/SelectScheme.gaml, and
 * double-clicking a row confirms the form. Deleting sends the selected row's schemeid to the
 * service.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.SelectScheme.Proxy;
namespace CarpaClient.SelectScheme
{
	public class SelectSchemeAction : PageAction<SelectSchemeForm,SelectSchemeServiceProxy>
	{
		#region Initialize 页面初始化
		public override void Initialize()
		{
			base.Initialize();
		}
		#endregion
		
		#region doDel 删除
		public void doDel(object sender,EventArgs e)
		{
			// Nothing happens when no row is selected. Only schemeid, converted to a string, goes
			// to the server.
			IHashObject rowdata = Form.grid.SelectedRowData;
			if (rowdata == null)
				return;
			IHashObject data = new HashObject();
			data["schemeid"] = rowdata["schemeid"].ToString();
			Service.ShowWaiting(Form, "请稍候...");
			// The grid row is removed only from inside the service callback, after the success
			// message box is closed.
			Service.DelData(data, delegate {
				MessageBox.Show("查询方案删除成功！", delegate {
					Form.grid.DeleteSelectedRow();
				});
			});
		}
		#endregion
		
		#region DoRowDouble 双击
		public void DoRowDouble(object sender,EventArgs e)
		{
			Form.DoOk();
		}
		#endregion
		
		public SelectSchemeAction(SelectSchemeForm form) : base(form)
		{
		}

		public SelectSchemeAction()
		{
		}
		#region CreateForm 创建窗口
		protected override SelectSchemeForm CreateForm()
		{
			return GamlReader.LoadForm<SelectSchemeForm>("SelectScheme/SelectScheme.gaml");
		}
		#endregion
	}
}
