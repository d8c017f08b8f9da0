/*
 * Page action for a list form loaded from WebShop/ProductAssociateErrorList.gaml. It defines no
 * event handlers, and its Initialize only runs the base setup.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.WebShop.Proxy;

namespace CarpaClient.WebShop
{
    public class ProductAssociateErrorListAction : PageAction<ProductAssociateErrorListForm, ProductAssociateErrorListServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public ProductAssociateErrorListAction(ProductAssociateErrorListForm form) : base(form) { }

        public ProductAssociateErrorListAction() { }

        protected override ProductAssociateErrorListForm CreateForm()
        {
            return GamlReader.LoadForm<ProductAssociateErrorListForm>("WebShop/ProductAssociateErrorList.gaml");
        }
    }
}
