namespace CarpaClient.Pos
{
    /// <summary>
    /// Point-of-sale data compression screen; the single button runs DoData.
    /// </summary>
    public class PosCompressDataForm : Galbenia.Windows.Controls.Form
    {
        internal Galbenia.Windows.Controls.TextEdit database;

        protected override void InitializeAction()
        {
            // The button is fetched before the database text box; DoData is attached only after
            // both lookups.
            var button1 = this.GetControl<Galbenia.Windows.Controls.Button>("__button1");
            this.database = this.GetControl<Galbenia.Windows.Controls.TextEdit>("database");
            var action = (PosCompressDataAction)this.Action;
            button1.Click += new System.EventHandler(action.DoData);
        }
    }
}
