/*
 * Drives the edit page for assist-check items. The form is loaded from its gaml layout, and Ctrl+S
 * is bound to the OK button. On save, the code and name fields are checked, and the form data is
 * then sent to the service. The page parameter "type" decides what happens after a successful
 * save: with value 2 an alert is shown and nothing else changes; with any other value a message is
 * shown, the name is cleared and a fresh code is fetched from the service.
 */
using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Common.Internal;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;


namespace CarpaClient.Base
{
	/// <summary>
	/// AssistCheckItemsEditAction:辅助核算项目信息操作
	/// </summary>
	public class AssistCheckItemsEditAction : PageAction<AssistCheckItemsEditForm, AssistCheckItemsEditServiceProxy>
	{
		
		/// <summary>
		/// 构造函数
		/// </summary>		
		public AssistCheckItemsEditAction(AssistCheckItemsEditForm form)
			:base(form)
		{			
		}

		public AssistCheckItemsEditAction()
		{			
		}

		protected override AssistCheckItemsEditForm CreateForm()
		{
			return GamlReader.LoadForm<AssistCheckItemsEditForm>("Base/AssistCheckItemsEdit.gaml");
		}
		
		/// <summary>
		/// 初始显示界面内容
		/// </summary>
		public override void Initialize()		
		{		
			base.Initialize();
			// Ctrl+S goes through DoCtrlS, so the shortcut does nothing while the OK button is
			// disabled.
			CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, new HotKeyMethod(DoCtrlS));
		}

		private void DoCtrlS()
		{
			// The click is queued on the dispatcher rather than run inside the hot-key handler.
			if (this.Form.btnOK.IsEnabled)
				this.Form.Dispatcher.BeginInvoke(() => this.Form.btnOK.DoClick());
		}
		/// <summary>
		/// 保存按钮点击时触发的事件
		/// </summary>
		/// <param name="sender">触发者对象</param>
		/// <param name="e">e</param>
		internal void doSave(object sender, EventArgs e)
		{
			IHashObject sa = this.Form.SaveData(false, false);
			// CheckError stops the save when the code is empty, and the name is checked the same
			// way next; the service is only called once both pass.
			UIUtils.CheckError(sa.GetValue<string>("usercode") == "", "编号不能为空！");
			UIUtils.CheckError(sa.GetValue<string>("fullname") == "", "名称不能为空！");
			this.Service.Save(sa, delegate(bool result)
			{
				if (result)
				{
					if (PageParams.GetValue<int>("type")==2)
					{
						ShowAlertMessage sam = new ShowAlertMessage(1, "1", "信息修改成功!");
						sam.doShowMessageDelegateOkCancel(1, this.Form, true, false);
						return;
						
					} 
					else
					{
						MessageBox.Show("保存成功！");
						this.Form.FullName.Text = "";
						this.Form.UserCode.Text = Service.GetUserCode().GetValue<string>("usercode");
					}
				}
				else
					MessageBox.Show("保存失败！");
			});
		}		
	}	
}
