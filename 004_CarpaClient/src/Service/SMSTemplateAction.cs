/*
 * Manages the list of SMS templates. Add, copy and edit all open the same modal template editor,
 * and the list refreshes when the editor closes with OK. Delete asks for confirmation, then calls
 * the server with the selected row's id.
 */
using System;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
	public class SMSTemplateAction:PageAction<SMSTemplateForm,SMSTemplateServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
		}

		#region 事件处理
		internal void  doAdd(object sender, EventArgs e)
		{
			var action = ObjectFactory.Create<PageAction>(typeof(SMSEditTemplateAction));
            // The OK handler is attached before the modal page runs, so the list refreshes
            // whenever the editor is accepted.
            action.Form.Ok += (sender1,e1) => {
                Form.Refresh();   
            };
			action.ExecuteModal();
		}

		internal void  doReplicate(object sender, EventArgs e)
		{
			UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一行数据！");
            var action = ObjectFactory.Create<PageAction>(typeof(SMSEditTemplateAction));
            action.Form.Ok += (sender1, e1) => {
                Form.Refresh();
            };
            // Copying hands the selected row itself to the editor without the update flag, which
            // is what sets it apart from editing.
            action.PageParams = Form.grid.SelectedRowData;
            action.ExecuteModal(); 
		}

		internal void  doEdit(object sender, EventArgs e)
		{
			UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一行数据！");
			var action = ObjectFactory.Create<PageAction>(typeof(SMSEditTemplateAction));
			action.Form.Ok += (sender1,e1) => {
                Form.Refresh();   
            };

			//编辑传递UPTAG
			IHashObject dict = Form.grid.SelectedRowData.Clone();
			// The editor receives the result of Clone() with update set to 1, rather than the grid
			// row itself.
			dict["update"] = 1;
			action.PageParams = dict;
			action.ExecuteModal();
		}

		internal void  doDelete(object sender, EventArgs e)
		{
			UIUtils.CheckError(Form.grid.SelectedRowData == null, "请先选择一行数据！");
			MessageBox.Confirm("即将删除选中短信模板，是否继续？", 
			result => {
                if (!result)
                    return;
                // The id is read from the selection when the user confirms, not when the delete
                // button was pressed.
                Service.DeleteSMSTemplate(
			    Form.grid.SelectedRowData.GetValue<int>("id"),
			    res => {
			        // A null, empty or literal "null" reply counts as failure. Any other reply is
			        // shown, and the list refreshes only when the reply equals the exact success
			        // text.
			        if(res != null && res != "" && res != "null"){
						MessageBox.Show(res);
						if (res == "删除短信模板成功！")
							Form.Refresh();
					} else 
					    MessageBox.Show("删除失败！");
				}
				);
            });
            
		}

		#endregion

		#region 私有方法
		public SMSTemplateAction(SMSTemplateForm form):base(form)
		{

		}


		public SMSTemplateAction()
		{
			
		}

		protected override SMSTemplateForm CreateForm()
		{
			return GamlReader.LoadForm<SMSTemplateForm>("Service/SMSTemplate.gaml");
		}
		#endregion

		#region 我的代码
		private void 	onSave1(object sender1, CancelEventArgs e1){
					Form.Refresh();
				}
		private void 	onSave2(object sender1, CancelEventArgs e1){
					Form.Refresh();
				}
		private void onSave3(object sender1, CancelEventArgs e1){
					Form.Refresh();
				}
		private void onDelEnsured(bool result){
			if (!result)
	            				return;
			Service.DeleteSMSTemplate(
				    Form.grid.SelectedRowData.GetValue<int>("id"),
				    res => {
				        if(res != null && res != "" && res != "null"){
							MessageBox.Show(res);
							if (res == "删除短信模板成功！")
								Form.Refresh();
						}
						else 
						    MessageBox.Show("删除失败！");
						}
					);
					
		}
		private void res_func2(string res) {
			 if(res != null && res != "" && res != "null"){
						MessageBox.Show(res);
						if (res == "删除短信模板成功！")
							Form.Refresh();
					} else 
					    MessageBox.Show("删除失败！");
			}
		#endregion
	}
}
