/*
 * Lists SMS message templates in a grid and offers two actions on the selected row: restoring it
 * to the system default template after the user confirms, and editing it in a modal dialog. Each
 * action does nothing without a selected row. Afterwards the grid shows the change, either by
 * putting the server's returned record in place of the row or by reloading the current page.
 */
using System;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class VipSMSTemplateListAction : PageAction<VipSMSTemplateListForm, VipSMSTemplateListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The server call runs only from the confirm dialog's OK callback, so pressing cancel
        /// leaves the template untouched.
        /// </summary>
        internal void doSetDefault(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null)
                return;
            MessageBoxConfirm.ConfirmOk("请慎重确认是否把【" + item["tempname"] + "】的短信模板恢复成系统默认模板\n\n[ 确定 ]即恢复  [ 取消 ] 即放弃恢复", delegate()
            {
                // The template is found by its integer "smsid", and the returned record overwrites
                // the selected row in place, so no page reload is needed.
                Service.doSetDefaultBySmsId(item.GetValue<int>("smsid"), delegate(IHashObject result)
                {
                    Form.grid.ModifySelectedRowData(result);
                });
            });
        }

        internal void doEdit(object sender, EventArgs e)
        {
            IHashObject item = Form.grid.SelectedRowData;
            if (item == null)
                return;
            // The selected row's data becomes the editor's page parameters. When the editor's form
            // raises Ok, the grid's current page is reloaded so that saved changes appear.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(VipSMSTemplateEditAction));
            action.PageParams = item;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
            {
                Form.grid.Pager.RefreshPage();
            };
        }

        public VipSMSTemplateListAction(VipSMSTemplateListForm form)
            : base(form)
        {
        }

        public VipSMSTemplateListAction()
        {
        }

        protected override VipSMSTemplateListForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<VipSMSTemplateListForm>("Service/VipSMSTemplateList.gaml");
        }

        /// <summary>
        /// Repeats the refresh done by the Ok handler in doEdit, and has the same parameter types
        /// as that handler.
        /// </summary>
        [CarpaClient.Plug.PageActionPart(SysFileName = "Service/VipSMSTemplateList.gaml,doEdit,optimize,updatetemplatename", ModifyDateTime = "2014-12-25 18:02:12")]
		private void optimize_updatetemplatename(object sender1, System.ComponentModel.CancelEventArgs e1)
		{
        	Form.grid.Pager.RefreshPage();
		}
		
    }
}
