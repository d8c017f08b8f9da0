using System;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;

namespace CarpaClient.Base
{
	/// <summary>
	///基础档案/银行账号/编辑--Action类
	/// <para>文件名	: Te_BankAccountEditAction.cs</para>
	///</summary>
	public class Te_BankAccountEditAction : PageAction<Te_BankAccountEditForm, CarpaServer.Base.Proxy.Te_BankAccountEditServiceProxy>
	{
		private IHashObject oldData;
		/// <summary>
		/// 加载逻辑变量
		/// <para>文件名	: Te_BankAccountEditAction.cs	函数名：Initialize</para>
		///</summary>
		public override void Initialize()
		{
			base.Initialize();
			// The data source is read during Initialize, but it is only assigned to oldData when
			// Loaded fires, and type 2 reuses it after a save.
			IHashObject data = (IHashObject)Form.DataSource;
			Form.Loaded += delegate(object sender, EventArgs e)
			{
				oldData = data;
			};
			CarpaBrowser.RegisterHotKeyMethod(Form, (Shortcut)131155, DoCtrlS);//Ctrl+S
			
		}
		/// <summary>
		///Ctrl+S快捷键
		/// </summary>
		private void DoCtrlS()
		{
			if (Form.btnOk.IsEnabled)
			{
				// BeginInvoke queues the click on the dispatcher instead of running it inside the
				// hot-key callback; the IsEnabled check means a read-only page ignores the
				// shortcut.
				Form.Dispatcher.BeginInvoke(new Action(() => Form.btnOk.DoClick()));
			}
		}
		/// <summary>
		/// 确定按钮点击响应事件
		/// <para>文件名	: Te_BankAccountEditAction.cs	函数名：doOk</para>
		///</summary>
		internal void doOk(object sender, EventArgs e)
		{

			IHashObject data = Form.SaveData(false, true);//保存表单数据，生成传送参数;
				
			//向控制器提交数据，以由控制器驱动数据库操作
			Service.Save(data, delegate(int result)
			{
				// Any result other than 1 produces no message and leaves the form unchanged.
				if (result == 1)
				{
					if (data.GetValue<int>("type") == 3)
                        new ShowAlertMessage(1, "1", "信息修改成功").doShowMessageDelegateOkCancel(1, Form, true, false);
					else
					{
						MessageBox.Show("信息添加成功!", delegate
						{
							if (data.GetValue<int>("type") == 1)
							{
								// AutoNumber derives the next code from the one just saved, so the
								// cleared form is ready for another entry.
								Form.userCode.Text = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
								Form.fullName.Text = "";
								Form.accountNumber.Text = "";
								Form.bankId.Text = "";
								Form.bankId.Value = "";
								Form.atypeId.Text = "";
								Form.atypeId.Value = "";
								Form.createDate.Text = DateTime.Now.ToShortDateString();
								Form.Cid.Text = "";
								Form.comment.Text = "";
							}
							if (data.GetValue<int>("type") == 2)
							{
								// olderdata refers to the same object as oldData, so setting
								// usercode here also changes oldData before it becomes the data
								// source again.
								IHashObject olderdata = oldData;
								olderdata["usercode"] = BaseUtilsClient.AutoNumber(data.GetValue<string>("usercode"));
								Form.DataSource = olderdata;
								Form.userCode.Focus();
							}
						});
					}
				}
			});
		}


		/// <summary>
		/// 加载时
		/// <para>文件名	: Te_BankAccountEditAction.cs	函数名：doLoaded</para>
		///</summary>
		internal void doLoaded(object sender, EventArgs e)
		{
			// Type 4 locks the page without a message; an in-use record shows the warning and then
			// locks the page.
			if (Form.IsUse.Value.ToString() == "1" || PageParams.GetValue<int>("type") == 4)
			{
				if (Form.IsUse.Value.ToString() == "1")
					MessageBox.Show("信息已被使用，不能编辑！");
				PageReadOnly();
			}
		}

		/// <summary>
		/// Makes the edit fields read-only and disables OK, which also blocks Ctrl+S because
		/// DoCtrlS checks btnOk.IsEnabled.
		/// </summary>
		private void PageReadOnly()
		{
			Form.userCode.IsReadOnly = true;
			Form.fullName.IsReadOnly = true;
			Form.accountNumber.IsReadOnly = true;
			Form.sTypeId.IsReadOnly = true;
			Form.bankId.IsReadOnly = true;
			Form.atypeId.IsReadOnly = true;
			Form.createDate.IsReadOnly = true;
			Form.comment.IsReadOnly = true;
			Form.btnOk.IsEnabled = false;
		}

		internal void doStypeChange(object sender, EventArgs e)
		{
			// Changing the branch clears both text and value of the account type, so a choice made
			// under the previous branch is not kept.
			Form.atypeId.Text = "";
			Form.atypeId.Value = "";
		}

		internal void doAtypeSelected(object sender, SelectorSelectedEventArgs e)
		{
			// The currency text is taken from the selector action's ReturnValue under cidfullname.
			Te_BankATypeSelectorAction action = e.Form.Action as Te_BankATypeSelectorAction;
			Form.Cid.Text = action.ReturnValue.GetValue<string>("cidfullname");
		}

		#region 构造
		public Te_BankAccountEditAction(Te_BankAccountEditForm form)
			: base(form)
		{
		}

		public Te_BankAccountEditAction()
			: base()
		{
		}

		protected override Te_BankAccountEditForm CreateForm()
		{
			return GamlReader.LoadForm<Te_BankAccountEditForm>("Base/Te_BankAccountEdit.gaml");
		}
		#endregion
	}
}
