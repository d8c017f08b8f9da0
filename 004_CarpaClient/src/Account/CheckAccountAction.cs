/*
 * Collects the check-account query conditions and opens the report page with them as a modal
 * window; the business-type panel shows only when SysData.IfSType is set.
 */
using System;
using CarpaClient.SelectScheme;
using Galbenia.Windows.Controls;
using CarpaServer.Account.Proxy;
using CarpaClient.Plug;

namespace CarpaClient.Account
{
    public class CheckAccountAction : ReportBasePager<CheckAccountForm, CheckAccountServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            Form.stypePanel.IsVisible = SysData.IfSType; //经营类型
        }

        protected override void doBeforeSchemeDataBind(SchemeAppEventArgs e)
        {
            base.doBeforeSchemeDataBind(e);
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // SaveData's result becomes the report page's PageParams. When the user setting
            // saveinput is on, the inputs are first registered as the default scheme.
            var para = Form.SaveData(false, true);
            if (UserConfig.saveinput) schemeEvent.DefaultSchemeRegClick(true);
            FormParams.Clear();//打开下一个界面的时将form的参数清除
            // The report action is created through ObjectFactory and receives the saved parameters
            // before it opens modally.
            PageAction pa=ObjectFactory.Create<PageAction>(typeof(CheckAccountReportAction));
            pa.PageParams = para;
            pa.ExecuteModal();
        }

        public CheckAccountAction(CheckAccountForm form)
            : base(form)
        {

        }

        public CheckAccountAction()
        {
        }

        protected override CheckAccountForm CreateForm()
        {
            //如果是用gaml文件生成界面则使用如下方法
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CheckAccountForm>("Account/CheckAccount.gaml");
        }

    }
}
