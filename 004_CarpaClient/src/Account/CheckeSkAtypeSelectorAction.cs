/*
 * A small selector dialog. On opening, the first entry of singleStock is preselected. On confirm,
 * the chosen value and its display text are packed into a HashObject, which becomes the form's
 * DataSource before the dialog closes with OK.
 */
using Galbenia.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using Carpa.Collections;
using CarpaServer.Account.Proxy;


namespace CarpaClient.Account
{
    public class CheckeSkAtypeSelectorAction : PageAction<CheckeSkAtypeSelectorForm, CheckeSkAtypeSelectorServiceProxy>
    {

        public override void Initialize()
        {
            base.Initialize();
            Form.singleStock.SelectedIndex = 0;

        }
        public void doConfirm(object sender, System.EventArgs e)
        {

            IHashObject selectrow = new HashObject();

            // Both keys are read from the same control, so value and afullname always describe one
            // entry.
            selectrow["value"] = Form.singleStock.Value;
            selectrow["afullname"] = Form.singleStock.Text;

            // DataSource is assigned before DoOk so the choice is already on the form when the
            // dialog closes.
            Form.DataSource = selectrow;
            Form.DoOk();

        }


        public CheckeSkAtypeSelectorAction(CheckeSkAtypeSelectorForm form)
            : base(form)
        {
        }
        public CheckeSkAtypeSelectorAction()
            : base()
        {
        }
        protected override CheckeSkAtypeSelectorForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<CheckeSkAtypeSelectorForm>("Account/CheckeSkAtypeSelector.gaml");
        }
    }
}
