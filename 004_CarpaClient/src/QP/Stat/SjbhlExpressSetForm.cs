/*
 * Fetches a hidden field and a radio-button list, then routes the list's Change event to
 * OnSjbhlExpressChanged and the save button's click to doSave.
 */
using Galbenia.Windows.Controls;

namespace CarpaClient.QP.Stat
{
    public class SjbhlExpressSetForm : Form
    {
        internal HiddenField SjbhlSql;
        internal RadioButtonList rdb_SjhblExpress;

        protected override void InitializeAction()
        {
            SjbhlSql = GetControl<HiddenField>("SjbhlSql");
            rdb_SjhblExpress = GetControl<RadioButtonList>("rdb_SjhblExpress");
            // The save button is kept only as a local.
            Button btnSave = GetControl<Button>("__button1");
            SjbhlExpressSetAction action = (SjbhlExpressSetAction)Action;
            rdb_SjhblExpress.Change += action.OnSjbhlExpressChanged;
            btnSave.Click += action.doSave;
        }
    }
}
