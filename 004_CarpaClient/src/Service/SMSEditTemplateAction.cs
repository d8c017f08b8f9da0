/*
 * Drives an SMS template editing page. CreateForm loads the form from a GAML file, and DoLoad
 * fills it from the page parameters. TemplateChange enables or clears the bill-type selector to
 * match the template type. btnShowPram opens a modal page for the chosen bill type. btnSave
 * validates the form data and sends it to the service proxy, which updates or creates the record
 * depending on the "update" page parameter.
 */
using System;
using System.Linq;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;
using CarpaClient.Plug;
using Carpa.Collections;
using Galbenia.Windows.Common;



namespace CarpaClient.Service
{
    public class SMSEditTemplateAction : PageAction<SMSEditTemplateForm, SMSEditTemplateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void btnSave(object sender, EventArgs e)
        {
            // Each CheckError call gets a condition that is true when a field is empty or null,
            // plus the message to show for it.
            IHashObject ho = Form.SaveData();
            UIUtils.CheckError(ho.GetValue<string>("smstemplatecode") == "" || ho.GetValue<string>("smstemplatecode") == null, "请先填写模板编号！");
            UIUtils.CheckError(ho.GetValue<string>("smstemplatename") == "" || ho.GetValue<string>("smstemplatename") == null, "请先填写模板名称！");
            UIUtils.CheckError(ho.GetValue<string>("templatetype") == "" || ho.GetValue<string>("templatetype") == null, "请先选择模板类型！");
            // The bill type is only required when the template type is not "0". The type is read
            // from the combo's selected item, not from the saved data.
            if (((IHashObject)Form.SMSTemplateType.SelectedItem).GetValue<string>("templatetype") != "0")
                UIUtils.CheckError(ho.GetValue<string>("smsbilltype") == "" || ho.GetValue<string>("smsbilltype") == null, "请先选择单据类型！");
            UIUtils.CheckError(ho.GetValue<string>("smstemplatecontent") == "" || ho.GetValue<string>("smstemplatecontent") == null, "请先填写短信内容！");
            // The content must contain the @签名 marker, and the next check requires it at the very
            // start or end. For example, "@签名 hi" passes, while "hi @签名 there" fails the second
            // check.
            UIUtils.CheckError(!ho.GetValue<string>("smstemplatecontent").Contains("@签名"), "短信内容必须包含@签名！");
            UIUtils.CheckError(!ho.GetValue<string>("smstemplatecontent").StartsWith("@签名") && !ho.GetValue<string>("smstemplatecontent").EndsWith("@签名"), "短信内容@签名必须在内容开头或是结尾！");

            // Here "update" is read as an int, while DoLoad compares it as the string "1".
            if (PageParams.GetValue<int>("update") == 1)
            {

                // The id from the page parameters is added to the payload so the update targets
                // the existing record.
                ho["id"] = PageParams.GetValue<int>("id");
                Service.UpdateSMSTemplate(ho, res =>
                {
                    // Empty, null or the literal text "null" all count as failure. Any other reply
                    // is shown, but only the exact success text closes the form through DoOk.
                    if (res != null && res != "" && res != "null")
                    {
                        MessageBox.Show(res);
                        if (res == "修改短信模板成功！") Form.DoOk();
                    }
                    else
                    {
                        MessageBox.Show("修改失败！");
                    }
                });
            }
            else
            {
                
                // New templates go through SaveSMSTemplate, with the same reply handling as the
                // update path.
                Service.SaveSMSTemplate(ho, res =>
                { 
                    if (res != null && res != "" && res != "null")
                    {
                        MessageBox.Show(res);
                        if (res == "保存短信模板成功！") Form.DoOk();
                    }
                    else
                    {
                        MessageBox.Show("保存失败！");
                    }
                });
            }
        }

        internal void btnShowPram(object sender, EventArgs e)
        {
            UIUtils.CheckError(Form.SMSTemplateBillType.SelectedIndex == -1, "请先选择单据类型！");
            // The parameters page gets the selected item's bill-type code through its PageParams
            // before it is shown modally.
            PageAction action = ObjectFactory.Create<PageAction>(typeof(SMSShowParamsAction));
            action.PageParams["billtype"] = ((IHashObject)Form.SMSTemplateBillType.SelectedItem).GetValue<string>("smsbilltype");
            action.ExecuteModal();
        }
        internal void TemplateChange(object sender, EventArgs e)
        {
            // Template type "0" clears and disables the bill-type selector, matching the rule in
            // btnSave that skips that check.
            if (((IHashObject)Form.SMSTemplateType.SelectedItem).GetValue<string>("templatetype") == "0")
            {
                Form.SMSTemplateBillType.Value = null;
                Form.SMSTemplateBillType.Text = null;

                Form.SMSTemplateBillType.IsEnabled = false;
            }
            else Form.SMSTemplateBillType.IsEnabled = true;
     
        }

        internal void DoLoad(object sender, EventArgs e)
        {
            Form.SMSTemplateType.Value = PageParams.GetValue<string>("templatetype");
            // The bill type is only restored for non-"0" types; otherwise the selector starts
            // disabled.
            if (PageParams.GetValue<string>("templatetype") != "0") Form.SMSTemplateBillType.Value = PageParams.GetValue<string>("smsbilltype");
            else Form.SMSTemplateBillType.IsEnabled = false ;
            Form.SMSTemplateComment.Value = PageParams.GetValue<string>("smsbeizhu");
            Form.SMSTemplateContent.Value = PageParams.GetValue<string>("smstemplatecontent");
            // The code and name are only prefilled in update mode, so a new template starts with
            // them blank.
            if (PageParams.GetValue<string>("update") == "1")
            {
                Form.SMSTemplateUserCode.Value = PageParams.GetValue<string>("smstemplatecode");
                Form.SMSTemplateFullName.Value = PageParams.GetValue<string>("smstemplatename");
            }
        }



        public SMSEditTemplateAction(SMSEditTemplateForm form)
            : base(form)
        {

        }

        public SMSEditTemplateAction()
        { }

        protected override SMSEditTemplateForm CreateForm()
        {
            // The form layout comes from this GAML path, relative to the client's resources.
            return GamlReader.LoadForm<SMSEditTemplateForm>("Service/SMSEditTemplate.gaml");
        }




    }


}
