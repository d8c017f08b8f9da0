/*
 * Edits automatic SMS sending settings in a grid. After every data bind, HideFillRow hides the
 * checkbox and disables the rows that run from the page-size index down to the row count. DoSave
 * sends all grid rows to the service and shows the returned text, or a failure message when that
 * text is empty or "null".
 */
using System;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service;
using Carpa.Collections;
using Galbenia.Windows.Common;

namespace CarpaClient.Service
{
	/// <summary>
	/// 客户端处理逻辑
	/// </summary>
	public class SMSAutoSendConfigAction : PageAction<SMSAutoSendConfigForm, CarpaServer.Service.Proxy.SMSAutoSendConfigServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
			// Hooked to every bind, so the rows are hidden again after each reload.
			Form.grid.AfterDataBind += (o, e) => HideFillRow(Form.grid);
			
		}

		#region 成语


		internal void DoSave(object sender, EventArgs e)
		{
			System.Collections.IList data = Form.grid.SaveData();
			Service.SaveAutoSMSConfig(data,(res) =>
			{
				// Any non-empty reply other than the text "null" is shown as it is.
				if(res!=null&& res!="" &&res!="null")
				{	
					MessageBox.Show(res);
				}
				else
					MessageBox.Show("保存失败！");
			});
			
		}
		#endregion
		#region 私有方法
	   /// <summary>
	   /// Walks down from index PagerPageSize while the index is at least RowCount, hiding the
	   /// selected checkbox and disabling each row. With a page size of 10 and 7 rows it touches
	   /// rows 10, 9, 8 and 7; with a page size of 20 and 25 rows it touches none.
	   /// </summary>
	   private void HideFillRow(XWGrid xGrid)
		{
		int i= xGrid.PagerPageSize;//从当前页的第几行开始
		Column c = xGrid.FindColumn("selected");
		while (i >= xGrid.RowCount)
		{
		 xGrid.SetRowCheckBoxVisible(i, c, false);
		 xGrid.SetRowEnabled(i--, false);
		}
	  }
		#endregion
		#region 构造函数

		/// <summary>
		/// 构造函数
		/// </summary>
		/// <param name="form">客户端窗体对象</param>
		public SMSAutoSendConfigAction(SMSAutoSendConfigForm form) : base(form) { }
		/// <summary>
		/// 构造函数
		/// </summary>
		public SMSAutoSendConfigAction() { }

		/// <summary>
		/// 创建客户端窗体对象
		/// </summary>
		protected override SMSAutoSendConfigForm CreateForm()
		{
			return GamlReader.LoadForm<SMSAutoSendConfigForm>("Service/SMSAutoSendConfig.gaml");
		}

		#endregion
		
	}
}
