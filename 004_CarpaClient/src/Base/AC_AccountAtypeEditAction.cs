/*
 * Saves the account transaction types ticked in the grid: after the user confirms, the selected
 * rows' typeids are joined into a comma-separated list and sent with the etypeid and stypeid page
 * parameters; on success a message is shown and Form.DoOk is called.
 */
using System;
using System.Collections;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
	/// <summary>
	/// AC_AccountAtypeEditAction 控制器类代码:
	/// 系统设置-账户管理-账户交易分类
	/// </summary>
	public class AC_AccountAtypeEditAction : PageAction<AC_AccountAtypeEditForm, AC_AccountAtypeEditServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		internal void doOk(object sender, EventArgs e)
		{
			MessageBox.Confirm("确定保存？", delegate(bool cresult) { dodok(cresult); });
		}

		public AC_AccountAtypeEditAction(AC_AccountAtypeEditForm form) : base(form) {}
		public AC_AccountAtypeEditAction() {}

		protected override AC_AccountAtypeEditForm CreateForm()
		{
			return GamlReader.LoadForm<AC_AccountAtypeEditForm>("Base/AC_AccountAtypeEdit.gaml");
		}

		private void dodok(bool cresult)
		{
			if (cresult)
			{
				string typeids = string.Empty;
				foreach (IHashObject dr in (IEnumerable)((DataGrid)Form.grid).DataSource)
				{
					// A row counts when its selected value converts to 1; for example, with
					// typeids 3 and 7 selected the string becomes "3,7,".
					if (Convert.ToInt32(dr["selected"]) == 1) typeids += dr["typeid"].ToString() + ",";
				}
				// Drops the trailing comma, so "3,7," becomes "3,7"; with nothing selected the
				// empty string is sent unchanged.
				typeids = typeids.Length > 0 ? typeids.Substring(0, typeids.Length - 1) : typeids;
				Service.SaveAccountAtype(PageParams["etypeid"].ToString(), PageParams["stypeid"].ToString(), typeids, delegate(bool result){ if(result){ MessageBox.Show("操作已完成！");Form.DoOk();}});
			}
		}

		private void dom(bool result)
		{
			if(result){ MessageBox.Show("操作已完成！");Form.DoOk();}
		}
	}
}
