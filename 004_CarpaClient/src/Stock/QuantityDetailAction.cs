/*
 * Builds the quantity detail page action. CreateForm loads its form from the
 * Stock/QuantityDetail.gaml layout, and the other constructor takes a form that is already built.
 * Initialize adds nothing beyond the base setup.
 */
using System.Windows.Controls;
using Carpa;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Stock.Proxy;
using Carpa.Net;
using CarpaClient.vch;
using CarpaClient.vch.Retail;
using CarpaServer.Proxy;
using System.Windows;
using Galbenia.Serialization;
using BelnoRel;
using CarpaServer.vch.Proxy;
using CarpaServer.vch;

namespace CarpaClient.Stock
{
    public class QuantityDetailAction : PageAction<QuantityDetailForm, QuantityDetailServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public QuantityDetailAction(QuantityDetailForm form)
            : base(form)
        { }

        public QuantityDetailAction()
        {
        }

        protected override QuantityDetailForm CreateForm()
        {
            return GamlReader.LoadForm<QuantityDetailForm>("Stock/QuantityDetail.gaml");
        }
    }
}
