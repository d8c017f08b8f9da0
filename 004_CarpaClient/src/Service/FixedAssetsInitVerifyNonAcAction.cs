/*
 * Page action for the FixedAssetsInitVerifyNonAc form. Initialize only runs the base
 * initialization, and CreateForm loads the layout from Service/FixedAssetsInitVerifyNonAc.gaml.
 */
using Carpa.Net;
using Galbenia.Windows.Controls;
using CarpaServer.Service.Proxy;

namespace CarpaClient.Service
{
    public class FixedAssetsInitVerifyNonAcAction : PageAction<FixedAssetsInitVerifyNonAcForm,FixedAssetsInitVerifyNonAcServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
        }


        public FixedAssetsInitVerifyNonAcAction(FixedAssetsInitVerifyNonAcForm form) : base(form)
        {

        }

        public FixedAssetsInitVerifyNonAcAction()
        {

        }


        /// <summary>
        /// The form type and the gaml path are the only page-specific parts of this action.
        /// </summary>
        protected override FixedAssetsInitVerifyNonAcForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FixedAssetsInitVerifyNonAcForm>("Service/FixedAssetsInitVerifyNonAc.gaml");
        }
    }
}
