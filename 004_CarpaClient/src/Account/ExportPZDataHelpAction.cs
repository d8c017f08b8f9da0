/*
 * Ties the export-help page to its form type and service proxy. CreateForm builds the form from
 * the Account/ExportPZDataHelp.gaml layout. Initialize and both constructors only defer to the
 * base page, so this class adds no behaviour beyond loading that layout.
 */
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Account.Proxy;
using System.Windows;
using Carpa.Collections;
using Galbenia.Common;
using Galbenia.Windows.Common;
using CarpaServer.Base.Proxy;

using Carpa.Net;
using System.Windows.Controls;


namespace CarpaClient.Account
{
    public class ExportPZDataHelpAction : PageAction<ExportPZDataHelpForm, ExportPZDataHelpServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        public ExportPZDataHelpAction(ExportPZDataHelpForm form)
            : base(form)
        {
        }
        public ExportPZDataHelpAction()
        {
        }
        protected override ExportPZDataHelpForm CreateForm()
        {
            return GamlReader.LoadForm<ExportPZDataHelpForm>("Account/ExportPZDataHelp.gaml");
        }
    }
}
