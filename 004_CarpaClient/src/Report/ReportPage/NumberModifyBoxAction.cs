/*
 * Edits a single number that is passed in and out through the thevalue entry of PageParams.
 */
using System;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
    public class NumberModifyBoxAction : PageAction<NumberModifyBoxForm, NumberModifyBoxServiceProxy>
    {
        public NumberModifyBoxAction(NumberModifyBoxForm form)
            : base(form)
        {
        }

        public NumberModifyBoxAction()
        {
        }

        protected override NumberModifyBoxForm CreateForm()
        {
            return GamlReader.LoadForm<NumberModifyBoxForm>("Report/ReportPage/NumberModifyBox.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();

            string str = PageParams.GetValue<string>("thevalue");
            // A stored "0" is shown as an empty box, and DoOK writes an empty box back as "0", so
            // zero and blank round-trip as the same value.
            Form.TheValue.Text = str == "0" ? "" : str;
        }

        internal void DoOK(object sender, EventArgs e)
        {
            PageParams["thevalue"] = Form.TheValue.Text == "" ? "0" : Form.TheValue.Text;

        }
    }
}
