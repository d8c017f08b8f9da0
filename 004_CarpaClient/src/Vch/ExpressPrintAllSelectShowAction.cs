/*
 * Confirms batch express printing. doYes checks that the print manager is installed and current,
 * opens express template selection as a modal with "flag" set to "1" and the caller's btypeList,
 * and then confirms this page.
 */
namespace CarpaClient.Vch
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using CarpaClient.Plug;
    using CarpaClient.Print;
    using CarpaServer.Vch.Proxy;
    using System;

    public class ExpressPrintAllSelectShowAction : PageAction<ExpressPrintAllSelectShowForm, ExpressPrintAllSelectShowServiceProxy>
    {
        public ExpressPrintAllSelectShowAction()
        {
        }

        public ExpressPrintAllSelectShowAction(ExpressPrintAllSelectShowForm form) : base(form)
        {
        }

        protected override ExpressPrintAllSelectShowForm CreateForm()
        {
            return GamlReader.LoadForm<ExpressPrintAllSelectShowForm>("Vch/ExpressPrintAllSelectShow.gaml");
        }

        internal void doYes(object sender, EventArgs e)
        {
            // The install check comes before the update check, so a missing print manager is
            // reported first.
            UIUtils.CheckError(!PrintUpdateHelper.IsSetupPrint(), "检测到打印管理器没有安装!请下载安装最新的打印管理器");
            UIUtils.CheckError(PrintUpdateHelper.IsRepotNeedUpdate(), "检测到打印管理器有新版本!请及时更新以保证快递单打印功能正常使用");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(ExpressModelSelectAction), new object[0]);
            action.PageParams["flag"] = "1";
            // The btypeList page param is handed on unchanged to the selection page.
            action.PageParams["btypeList"] = base.PageParams.GetValue<System.Collections.IList>("btypeList");
            action.ExecuteModal();
            // This page is confirmed only after the modal selection has been started.
            base.Form.DoOk();
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
