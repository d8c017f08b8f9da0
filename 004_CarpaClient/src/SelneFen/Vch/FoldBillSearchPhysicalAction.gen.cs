/*
 * Binds FoldBillSearchPhysicalAction to its form and to the Vch
 * FoldBillSearchPhysicalServiceProxy, and creates the form from the
 * Vch/FoldBillSearchPhysical.gaml layout. Two constructors are provided: one wraps a given form
 * and one takes none.
 */
using CarpaClient.Vch;
#pragma warning disable 0169
#pragma warning disable 1591
namespace SelneFen.Vch
{
    using Galbenia;
    using SelneFen;
    using Carpa.Collections;
    using Galbenia.Windows.Gaml;
    using System.Windows;
    using SelneFen;
    using Galbenia.Windows;
    using Galbenia.Windows.Common;
    using CarpaClientScheme.Input;
    using Galbenia.Windows.Controls;
    using CarpaClientScheme.Report;
    using CarpaClient.Tc;
    using SelneFen.Common;
    using Galbenia.Windows.Controls.Primitives;
    using System.Windows.Browser;
    using CarpaServer.Common.Proxy;
    using SelneFen.Report;
    using SelneFen.Common;
    using CarpaServer.Proxy;
    using CarpaServer.Vch.Proxy;

    public partial class FoldBillSearchPhysicalAction : Galbenia.Windows.Controls.PageAction<FoldBillSearchPhysicalForm, CarpaServer.Vch.Proxy.FoldBillSearchPhysicalServiceProxy>
    {
        public FoldBillSearchPhysicalAction(FoldBillSearchPhysicalForm form)
            : base(form)
        {
        }

        public FoldBillSearchPhysicalAction()
        {
        }

        protected override FoldBillSearchPhysicalForm CreateForm()
        {
            // Used when no form instance is supplied; the path points to the Vch layout folder.
            return GamlReader.LoadForm<FoldBillSearchPhysicalForm>("Vch/FoldBillSearchPhysical.gaml");
        }
    }

}
#pragma warning restore 1591
#pragma warning restore 0169
