/*
 * Input page for the department payable query: confirm takes the form's data, marks it with ntype
 * "2" and opens the list page through ActionFormEvent.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using Carpa.Collections;
using System.Windows.Controls;
using System.Windows;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.AC;

namespace CarpaClient.Account
{
    public class DepYfCxInputAction : PageAction<DepYfCxInputForm, DepYfCxInputServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType;
        }

        public void doConfirm(object sender, EventArgs e)
        {
            //获取表单的模型数据
            IHashObject parms = Form.SaveData();
            // ntype is fixed to "2" here, and the list page receives it along with all the other
            // form values.
            parms["ntype"] = "2";
            // The list action, the parameters and this form are passed together to
            // doExecuteMdiClose.
            new ActionFormEvent().doExecuteMdiClose(ObjectFactory.Create<PageAction>(typeof(DepYfCxListAction)), parms, Form);
        }

        public DepYfCxInputAction(DepYfCxInputForm form)
            : base(form)
        {

        }

        public DepYfCxInputAction()
        {
        }

        protected override DepYfCxInputForm CreateForm()
        {
            //如果是用gaml文件生成界面则使用如下方法
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<DepYfCxInputForm>("Account/DepYfCxInput.gaml");
        }

    }

}
