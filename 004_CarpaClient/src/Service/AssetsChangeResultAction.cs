/*
 * Page action for the asset change result form: it loads the layout from its gaml file and, on
 * initialization, shows the stype control only when SysData.IfSType is true.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class AssetsChangeResultAction : PageAction<AssetsChangeResultForm, AssetsChangeResultServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            Form.stype.IsVisible = SysData.IfSType;
        }

        public AssetsChangeResultAction(AssetsChangeResultForm form) : base(form) { }

        public AssetsChangeResultAction() { }

        protected override AssetsChangeResultForm CreateForm()
        {
            return GamlReader.LoadForm<AssetsChangeResultForm>("Service/AssetsChangeResult.gaml");
        }
    }
}
