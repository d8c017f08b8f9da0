/*
 * Builds the VIP card type choice page from its GAML layout and adds nothing to the base page's
 * initialization, so its behaviour comes from PageAction and the loaded form.
 */
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaServer.QP.Nvip.Proxy;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;


namespace CarpaClient.QP.Nvip
{
    public class VipCardChooseTypeAction : PageAction<VipCardChooseTypeForm, VipCardChooseTypeServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }
        #region initialize
        public VipCardChooseTypeAction(VipCardChooseTypeForm form) : base(form) { }
        public VipCardChooseTypeAction() { }
        protected override VipCardChooseTypeForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardChooseTypeForm>("QP/Nvip/VipCardChooseType.gaml");
        }
        #endregion
    }
}
