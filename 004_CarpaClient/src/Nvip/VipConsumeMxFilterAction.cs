/*
 * Hosts a modal filter page whose form is loaded from its GAML file. The calling report reads the
 * entered criteria with Form.SaveData when the page's Ok fires, so no logic of its own lives here.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Nvip.Proxy;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using CarpaServer;
using CarpaClient.Utils;

namespace CarpaClient.Nvip
{
    public class VipConsumeMxFilterAction : PageAction<VipConsumeMxFilterForm, VipConsumeMxFilterServiceProxy>
    {
        #region 控件联动或初始化
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        #region Constructors
        public VipConsumeMxFilterAction(VipConsumeMxFilterForm form)
            : base(form)
        { 
        }

        public VipConsumeMxFilterAction()
        {
        }
        #endregion
        protected override VipConsumeMxFilterForm CreateForm()
        {
            // The field names in this layout become the keys that SaveData returns, such as
            // billtype.
            return GamlReader.LoadForm<VipConsumeMxFilterForm>("Nvip/VipConsumeMxFilter.gaml");
        }
    }
}
