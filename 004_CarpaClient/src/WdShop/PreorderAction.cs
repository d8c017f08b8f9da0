/*
 * Opens the preorder page from its GAML layout; it adds no handlers or setup beyond what the base
 * page and the layout provide.
 */
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.WdShop;
using CarpaServer.WdShop.Proxy;
using Carpa.Collections;
using CarpaClient.Plug;
using CarpaClient.WdShop;
using CarpaClient.Base;

namespace CarpaClient.WdShop
{
    public class PreorderAction : PageAction<PreorderForm, PreorderServiceProxy>
    {
        /// <summary>
        /// Initialize only delegates to the base, so all page content comes from the layout.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            

        }

        public PreorderAction(PreorderForm form)
            : base(form)
        {
        }

        public PreorderAction()
        {
        }

        protected override PreorderForm CreateForm()
        {
            return GamlReader.LoadForm<PreorderForm>("WdShop/Preorder.gaml");
        }
    }
}
