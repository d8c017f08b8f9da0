/*
 * Lets the user pick a template type: the form is loaded from its GAML file, and on OK the
 * selected type is stored under "value" in the page parameters before the form closes.
 */
using System;
using Galbenia.Windows.Controls;
using CarpaServer.ImportOCX.Proxy;
using Galbenia.Windows.Gaml;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows;
using CarpaClient.Plug;
using SelneFen.ImportOCX;

namespace CarpaClient.ImportOCX
{
    public class ImportTemplateAction : PageAction<ImportTemplateForm, ImportTemplateServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

        }

        internal void doOk(object sender, EventArgs e)
        {
            // The chosen template type has to be in PageParams before DoOk runs, so that whoever
            // reads the form's parameters after OK can find it.
            Form.PageParams.Add("value", Form.TemplateType.Value);
            Form.DoOk();
        }

        public ImportTemplateAction(ImportTemplateForm form) : base(form)
        {
        }

        public ImportTemplateAction()
        {
        }

        protected override ImportTemplateForm CreateForm()
        {
            return GamlReader.LoadForm<ImportTemplateForm>("ImportOCX/ImportTemplate.gaml");
        }

       
    }
}
