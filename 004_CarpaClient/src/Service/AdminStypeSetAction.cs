/*
 * Settings page for a branch's accounting mode and accounting unit. Initialize fills the parent id
 * from page params, defaulting to 00001, and the type id. It then raises change on calcMode and
 * accountUnit so their handlers run once. calcMode index 1 means independent accounting: the unit
 * box is hidden and branch selectors are keyed to the branch itself; otherwise they are keyed to
 * the chosen unit. doSaveAndExit validates the form and sends it to doSave.
 */
using System;
using System.Linq.Expressions;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
	/// <summary>
	/// 前台功能事件同步
	/// </summary>
	public class AdminStypeSetAction : PageAction<AdminStypeSetForm, AdminStypeSetServiceProxy>
	{
		/// <summary>
		/// Counts OnAccounUnitChange calls; while it is 0, the already-opened-unit confirmation is
		/// skipped.
		/// </summary>
		public int FirstLoad = 0;

		public override void Initialize()
		{
			base.Initialize();
			Form.edParId.Value = PageParams.GetValue("parid", "00001");
			Form.typeid.Value = PageParams.GetValue("typeid", "");
			Form.calcMode.RaiseChange();
			Form.accountUnit.RaiseChange();
		}

		public void AfterChange(object sender, EventArgs e)
		{
			bool independent = Form.calcMode.SelectedIndex == 1;

			// The visibility change is queued on the dispatcher rather than applied inside the
			// handler.
			Form.Dispatcher.BeginInvoke(() => {
				Form.accountUnit.IsVisible = !independent;
			});
		}

		/// <summary>
		/// 核算方式或记账单位改变时设置分支机构选择参数
		/// </summary>
		public void OnAccounUnitChange(object sender, EventArgs e)
		{
			string stypeid;
			bool independent = Form.calcMode.SelectedIndex == 1;

			if (independent)
			{
				var typeid = Form.typeid.Value as string;
				var parid = Form.edParId.Value as string;

				// Independent mode keys on the branch's own type id, falling back to the parent
				// id; a new branch with an empty typeid uses 00001.
				stypeid = string.IsNullOrEmpty(typeid) ? parid : typeid;
			}
			else
			{
				var acid = Form.accountUnit.Value as string;

				stypeid = acid ?? string.Empty;
				// When the chosen unit has already opened its accounts, the user must confirm, and
				// declining clears the unit selection.
				if (new StypeEditServiceProxy().IfOkInit(stypeid) && this.FirstLoad != 0)
				{
					string msg = "你选择的记账单位已经开帐，当前新增分支机构将自动将状态变为已开帐，将不能进行期初录入，是否继续?";
					MessageBox.Confirm(msg, p => { if (!p) { Form.accountUnit.SelectedIndex = -1; } });
				}
			}

			HashObject pageparams = new HashObject();
			pageparams["stypeid"] = stypeid;
			pageparams["isbill"] = "1";
			// Each control whose name has more than one character and starts with N gets its own
			// clone of the params, cast to XWSelectorEdit.
			foreach (IControl item in Form.Controls)
			{
				if ((item.Name).ToString().Length > 1 && (item.Name).ToString()[0] == 'N')
				{
					((XWSelectorEdit)item).SelectorPageParams = pageparams.Clone();
				}
			}

			FirstLoad++;
		}

		/// <summary>
		/// 保存并推出
		/// </summary>
		/// <param name="sender">发送者</param>
		/// <param name="e">事件参数</param>
		public void doSaveAndExit(object sender, EventArgs e)
		{
			var forminfo = Form.SaveData(true, true);

			// Both checks apply only when the accounting system is on; mode 0 also requires a
			// selected unit.
			UIUtils.CheckError(SysData.isuseacsystem && forminfo.GetValue<string>("calcfullname", "") == "", "核算名称不能为空！");
			UIUtils.CheckError(SysData.isuseacsystem && Form.calcMode.Value.ToString() == "0" && Form.accountUnit.SelectedIndex < 0, "记账单位不能为空！");

			Service.doSave(forminfo, result =>
			                         	{
			                         		string type = result["type"].ToString();
			                         		// A result type of ok shows a success dialog, error
			                         		// shows the server message, and any other type does
			                         		// nothing.
			                         		switch (type)
			                         		{
			                         			case "ok":
			                         				new ShowAlertMessage(1, "1", "核算设置保存成功").doShowMessageDelegateOkCancel(1, Form, true, false);
			                         				break;
			                         			case "error":
			                         				MessageBox.Show(result["message"].ToString());
			                         				break;
			                         		}
			                         	});
		}

		public AdminStypeSetAction(AdminStypeSetForm form) : base(form) { }
		public AdminStypeSetAction() { }
		protected override AdminStypeSetForm CreateForm()
		{
			return Galbenia.Windows.Gaml.GamlReader.LoadForm<AdminStypeSetForm>("Service/AdminStypeSet.gaml");
		}
	}
}
