/*
 * Ties the log inner-filter form to its service proxy as a page action; CreateForm builds the form
 * from a GAML layout file, while the constructor taking a form hands that existing form to the
 * base class instead.
 */
#region using

using System.Windows;
using System.Windows.Controls;
using Carpa;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using CarpaClient.Utils;
using System.Windows.Controls.Primitives;

#endregion
namespace CarpaClient.Common
{
    public class LogInnerFilterAction : PageAction<LogInnerFilterForm,LogInnerFilterServiceProxy>
    {
        /// <summary>
        /// Only delegates to the base, so all initialization comes from the base page action.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        public LogInnerFilterAction(LogInnerFilterForm form)
            : base(form)
        {
        }
        public LogInnerFilterAction() {
        }
        protected override LogInnerFilterForm CreateForm()
        {
            return GamlReader.LoadForm<LogInnerFilterForm>("Common/LogInnerFilter.gaml");
        }
    }
}
