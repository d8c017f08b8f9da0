/*
 * Fetches a data grid and an OK button, and routes the button's Click to
 * ShrinkFileLogAction.btnOk, a handler that has the same name as the field.
 */
namespace CarpaClient.Tray
{
    using Galbenia.Windows.Controls;

    public class ShrinkFileLogForm : Form
    {
        internal DataGrid gridata;
        internal Button btnOk;

        protected override void InitializeAction()
        {
            this.gridata = base.GetControl<DataGrid>("gridata");
            this.btnOk = base.GetControl<Button>("btnOk");
            ShrinkFileLogAction action = (ShrinkFileLogAction) base.Action;
            this.btnOk.Click += new System.EventHandler(action.btnOk);
        }
    }
}
