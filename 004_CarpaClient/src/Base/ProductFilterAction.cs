/*
 * Drives a product filter page: the form is loaded from its Gaml layout, and on confirm the
 * entered values are saved, stored as the form's page parameters, and the form is closed with OK.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Base.Proxy;

namespace CarpaClient.Base
{
    public class ProductFilterAction : PageAction<ProductFilterForm, ProductFilterServiceProxy>
    {
        #region client

        public ProductFilterAction(ProductFilterForm form)
            : base(form)
        {
        }

        public ProductFilterAction()
        {
        }

        protected override ProductFilterForm CreateForm()
        {
            return GamlReader.LoadForm<ProductFilterForm>("Base/ProductFilter.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        public void doConfirm(object sender, EventArgs e)
        {
            // PageParams is assigned before DoOk, so the saved filter values are already on the
            // form when it is accepted.
            var p = Form.SaveData();
            Form.PageParams = p;
            Form.DoOk();
        }
        #endregion
    }
}
