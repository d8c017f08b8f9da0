/*
 * Shows a two-choice dialog built from a GAML form and passes the user's choice back through
 * PageParams. Initialize reads the "nifup" parameter to preselect the radio buttons and lock or
 * unlock them. DoOK then writes "index" and closes the form.
 */
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaServer.Common.Proxy;
using System.Windows.Controls;
using CarpaServer.Report.ReportPage.Proxy;

namespace CarpaClient.Report.ReportPage
{
	public class DraftDJTypeAction : PageAction<DraftDJTypeForm, DraftDJTypeServiceProxy>
	{
		public override void Initialize()
		{
			base.Initialize();
            // A "nifup" of "0" forces the second option and disables both buttons, so the caller
            // can only get index 2. Any other value leaves both buttons enabled with the first one
            // selected.
            if (PageParams.GetValue<string>("nifup") == "0")
            {
                Form.RadioButton2.IsChecked = true;
                Form.RadioButton1.IsChecked = false;
                Form.RadioButton1.IsEnabled = false;
                Form.RadioButton2.IsEnabled = false;
            }
            else
            {
                Form.RadioButton1.IsChecked = true;
                Form.RadioButton2.IsChecked = false;
                Form.RadioButton1.IsEnabled = true;
                Form.RadioButton2.IsEnabled = true;
            }
		}

		internal void DoOK(object sender, System.EventArgs e)
		{
            // The caller reads "index" from the shared PageParams after the dialog closes: 1 for
            // the first button, 2 otherwise.
            PageParams["index"] = Form.RadioButton1.IsChecked ? 1 : 2;
			Form.DoOk();
		}

        public DraftDJTypeAction(DraftDJTypeForm form)
			: base(form)
		{}

        public DraftDJTypeAction()
			: base()
		{ }

		protected override DraftDJTypeForm CreateForm()
		{
			return GamlReader.LoadForm<DraftDJTypeForm>("Report/ReportPage/DraftDJType.gaml");
		}
	}
}
