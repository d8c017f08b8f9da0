/*
 * Defines two abstract generic action bases layered over PageAction that add no behaviour of their
 * own: constructors forward to the base, and Initialize only calls the base. Subclasses must
 * supply a Form type and a PageServiceProxy type with a parameterless constructor.
 */
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using Galbenia.Windows.Gaml;
using System.Windows.Controls;
using Galbenia.Windows;

namespace CarpaClient.SysUtils
{
    public abstract class FzDrpBaseAction<TForm, TService> : PageAction<TForm, TService>
            where TForm : Form
            where TService : PageServiceProxy, new()
    {
        public FzDrpBaseAction(TForm form)
            : base(form)
        {
        }
        public FzDrpBaseAction()
            : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }

    /// <summary>
    /// Derives from FzDrpBaseAction and, like it, passes construction and initialization straight
    /// through to the base.
    /// </summary>
    public abstract class FzDrpButtonBaseAction<TForm, TService> : FzDrpBaseAction<TForm, TService>
            where TForm : Form
            where TService : PageServiceProxy, new()
    {
        public FzDrpButtonBaseAction(TForm form)
            : base(form)
        {
        }
        public FzDrpButtonBaseAction()
            : base()
        {
        }

        public override void Initialize()
        {
            base.Initialize();
        }
    }
}
