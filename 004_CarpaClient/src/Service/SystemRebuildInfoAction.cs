/*
 * Page action for the system information view. It adds nothing to the base setup, and CreateForm
 * supplies its layout from Service/SystemRebuildInfo.gaml. One constructor takes an existing form
 * and the other takes none.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    /// <summary>
    /// 系统信息查看
    /// </summary>
    public class SystemRebuildInfoAction : PageAction<SystemRebuildInfoForm, SystemRebuildInfoServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }

        public SystemRebuildInfoAction(SystemRebuildInfoForm form)
            : base(form)
        {
        }

        public SystemRebuildInfoAction()
        {
        }

        protected override SystemRebuildInfoForm CreateForm()
        {
            return GamlReader.LoadForm<SystemRebuildInfoForm>("Service/SystemRebuildInfo.gaml");
        }

    }
}
