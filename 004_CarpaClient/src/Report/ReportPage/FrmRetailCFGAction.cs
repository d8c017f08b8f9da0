/*
 * Adds a key handler to the form so that platform key codes 8 and 13 confirm it through DoOK,
 * which only forwards to the form's own DoOk. The form itself comes from a GAML layout loaded by
 * CreateForm, and base.Initialize runs before the handler is attached.
 */
using System;

using Carpa.Collections;
using Galbenia.Windows.Controls;

namespace CarpaClient.Report.ReportPage
{
    public class FrmRetailCFGAction : PageAction<FrmRetailCFGForm, CarpaServer.Report.ReportPage.Proxy.FrmRetailCFGServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Key codes 8 and 13 both confirm the form, and this handler ignores every other key.
            Form.KeyDown += (sender1, e1) =>
            {
                int key = e1.PlatformKeyCode;
                switch (key)
                {
                    case 8:
                    case 13:
                        DoOK(sender1, e1);
                        break;
                    default: break;
                }
            };
        }

        internal void DoOK(Object sender, EventArgs e)
        {
            Form.DoOk();
        }

        public FrmRetailCFGAction(FrmRetailCFGForm form)
            : base(form)
        {
        }

        public FrmRetailCFGAction()
        {
        }

        protected override FrmRetailCFGForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<FrmRetailCFGForm>("Report/ReportPage/FrmRetailCFG.gaml");
        }
    }
}
