/*
 * Handles the OK button of the product class edit form. It requires a non-empty code and name,
 * collects the form data and sends it to the service's Save. It then shows a result message
 * through a call that differs between add mode and every other mode.
 */
using System;
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Base.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Base
{
    public class OM_PtypeClassEditAction : PageAction<OM_PtypeClassEditForm,OM_PtypeClasEditServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doOk(Object sender, EventArgs e)
        {
            CheckDataBeforSave();
            var o = Form.SaveData();
            if (o == null) return;
            // controltype decides the third argument passed to doShowMessageDelegateOkCancel:
            // false for "add" and true for every other value.
            var action = o.GetValue<string>("controltype");
            if (action == "add")
                Service.Save(o, result => new ShowAlertMessage(result, "0", "操作成功").doShowMessageDelegateOkCancel(0, Form,false,false));
            else
                Service.Save(o, result => new ShowAlertMessage(result, "0", "操作成功").doShowMessageDelegateOkCancel(0, Form, true, false));
        } 
        private void CheckDataBeforSave()
        {
            // Empty means exactly the empty string, so text made only of spaces passes both
            // checks.
            UIUtils.CheckError(Form.edUserCode.Text == "", "编号不能为空");
            UIUtils.CheckError(Form.edFullName.Text == "", "名称不能为空");
        }

        public OM_PtypeClassEditAction(OM_PtypeClassEditForm form) : base(form)
        {

        }

        public OM_PtypeClassEditAction()
        {

        }


        protected override OM_PtypeClassEditForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<OM_PtypeClassEditForm>("Base/OM_PtypeClassEdit.gaml");
        }
    }
}
