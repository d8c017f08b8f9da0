/*
 * Runs the contact form as a paged report page that can add or edit one contact. The "type" page
 * parameter chooses the mode: 0 adds and 1 edits. The form's hidden "changed" flag tells the
 * caller whether anything was saved.
 */
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.SA;
using CarpaServer.Crm.Proxy;
using System;

namespace CarpaClient.Crm
{
    /// <summary>
    /// 联系人管理界面
    /// </summary>
    public class ContactAction : ReportBasePager<ContactForm,ContactServiceProxy>
    {
        public ContactAction(ContactForm form) : base(form)
        {
        }

        public ContactAction()
        {
        }

        protected override ContactForm CreateForm()
        {
            return GamlReader.LoadForm<ContactForm>("Crm/Contact.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
            // Ctrl+S triggers the same save as the confirm button.
            CarpaBrowser.RegisterHotKeyMethod(this.Form, Shortcut.CtrlS, new Galbenia.Windows.Common.Internal.HotKeyMethod(this.DoCtrlS)); 
        }

        public override bool ExportLimit()
        {
            return Limit.LIMIT_CRM_LINKMAN_MANAGE_EXPORT;
        }
        public override bool PrintLimit()
        {
            return Limit.LIMIT_CRM_LINKMAN_MANAGE_PRINT;
        }

        private void DoCtrlS()
        {
            // btnConfirm is passed as the sender so that a shortcut save goes through the same
            // path as a click.
            this.doSave(this.Form.btnConfirm, null);
        }

        public void doSave(object sender, EventArgs e)
        {
            IHashObject data = this.Form.SaveData();
            string type = this.PageParams["type"].ToString();
            // A blank or whitespace-only "linkman" stops the save before any service call.
            if (data["linkman"].ToString().Trim() == "")//验证必填项
            {
                MessageBox.Show("姓名必须填写！");
                return;
            }
            //单击新增保存按钮，增加数据，供新增使用
            if (Convert.ToInt32(type) == 0)
            {
               // After an add, the form is cleared, the sex selector is reset to its first item
               // and focus returns to the name box, ready for another entry. "changed" is set so
               // that doClose later reports success.
               Service.Add(data, delegate() { MessageBox.Show("基本信息保存成功！", delegate() { this.Form.changed.Value = true; this.Form.DataSource = null; this.Form.sex.SelectedIndex = 0; this.Form.name.Focus(); });});
            }
            //单击修改保存按钮，修改数据，供修改使用
            if (Convert.ToInt32(type) == 1)
            {
                // After an edit the form closes with DoOk straight away. A "type" other than 0 or
                // 1 saves nothing.
                Service.Edit(data, delegate() {MessageBox.Show("基本信息修改成功！", delegate() { this.Form.DoOk(); });});
            }
        }
        public void doClose(object sender, EventArgs e)
        {
            // Closing with DoOk when at least one add succeeded lets the caller tell a save apart
            // from a plain cancel.
            if (Convert.ToBoolean(this.Form.changed.Value))
                this.Form.DoOk();
            else
                this.Form.DoCancel();
        }
    }
}
