/*
 * Wires a page form, loaded from a GAML layout, to its server service proxy through the generic
 * PageAction base. Apart from building the form it adds no behavior of its own.
 */
#pragma warning disable 1591
using System.Windows;
using System.Windows.Controls;
using System.Windows.Browser;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.SelectScheme;

namespace CarpaClient.Account 
{
    public class BillDzCxGcSpAction : Galbenia.Windows.Controls.PageAction<BillDzCxGcSpForm, CarpaServer.Account.Proxy.BillDzCxGcSpServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public BillDzCxGcSpAction(BillDzCxGcSpForm form)
            : base(form)
        {
        }

        public BillDzCxGcSpAction()
        {
        }

        protected override BillDzCxGcSpForm CreateForm()
        {
            // The layout is loaded by this relative resource path, so the path must stay in step
            // with where the GAML file lives.
            return GamlReader.LoadForm<BillDzCxGcSpForm>("Account/BillDzCxGcSp.gaml");
        }

    }
}
