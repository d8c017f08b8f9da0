/*
 * Ties a form loaded from its gaml layout to its service proxy; Initialize adds nothing to the
 * base setup and the class defines no handlers.
 */
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;

using CarpaServer;
using CarpaServer.SaleSystem.Proxy;

namespace CarpaClient.SaleSystem
{
    public class UQryUnsalableGoodsCSMXAction : PageAction<UQryUnsalableGoodsCSMXForm, UQryUnsalableGoodsCSMXServiceProxy>
    {
        #region 重载方法
        public override void Initialize()
        {
            base.Initialize();
        }
        #endregion

        public UQryUnsalableGoodsCSMXAction(UQryUnsalableGoodsCSMXForm form)
            : base(form)
        { }

        public UQryUnsalableGoodsCSMXAction()
        {}
       
        #region 重载方法
        /// <summary>
        /// Supplies the page's form by loading the named gaml layout.
        /// </summary>
        protected override UQryUnsalableGoodsCSMXForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<UQryUnsalableGoodsCSMXForm>("SaleSystem/UQryUnsalableGoodsCSMX.gaml");
        }
        #endregion
    }
}
