/*
 * Binds the print record query page to its service proxy and loads its form from the
 * Print/PrintRecordQuery.gaml layout; Initialize adds nothing beyond the base class, and both
 * constructors defer to the base.
 */
using System.Windows.Controls;

using CarpaServer.Print.Proxy;
using CarpaClient.Service;

using Galbenia.Windows.Controls;
using Carpa.Expressions;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Carpa.Collections;


namespace CarpaClient.Print
{
    public class PrintRecordQueryAction : PageAction<PrintRecordQueryForm, PrintRecordQueryServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public PrintRecordQueryAction(PrintRecordQueryForm form) : base(form) { }

        public PrintRecordQueryAction() : base() { }

        protected override PrintRecordQueryForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<PrintRecordQueryForm>("Print/PrintRecordQuery.gaml");
        }
    }
}
