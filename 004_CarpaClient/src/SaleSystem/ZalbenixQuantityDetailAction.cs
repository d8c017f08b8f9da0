/*
 * Opens the quantity-detail page with no logic of its own: Initialize only runs the base setup,
 * and CreateForm loads the form from its gaml file under SaleSystem. There are two constructors,
 * one taking an existing form and one with no parameters.
 */
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.SaleSystem.Proxy;
using CarpaClient;

namespace CarpaClient.SaleSystem
{
    public class ZalbenixQuantityDetailAction : PageAction<ZalbenixQuantityDetailForm, ZalbenixQuantityDetailServiceProxy>
    {
        #region Initialize override
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion
        #region constructor
        public ZalbenixQuantityDetailAction(ZalbenixQuantityDetailForm form) : base(form) { }
        public ZalbenixQuantityDetailAction() { }
        #endregion
        #region  method CreateForm
        protected override ZalbenixQuantityDetailForm CreateForm()
        {
            return GamlReader.LoadForm<ZalbenixQuantityDetailForm>(@"SaleSystem/ZalbenixQuantityDetail.gaml");
        }
        #endregion
    }
}
