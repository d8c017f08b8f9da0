namespace CarpaClient.Account
{
    using Galbenia.Windows.Controls;

    public class AccountTableEdtForm : Form
    {
        internal Galbenia.Windows.Controls.HiddenField AcId;
        internal Galbenia.Windows.Controls.TextEdit txt_Code;
        internal Galbenia.Windows.Controls.TextEdit txt_Name;
        internal Galbenia.Windows.Controls.MemoEdit txt_Description;
        internal Galbenia.Windows.Controls.DataGrid Grid;
        internal Galbenia.Windows.Controls.TextEdit txt_Etype;
        internal Galbenia.Windows.Controls.TextEdit txt_Stype;
        internal Galbenia.Windows.Controls.DateEdit txt_Date;
        internal Galbenia.Windows.Controls.Button btn_OK;

        protected override void InitializeAction()
        {
            #region Generated code
            AcId = GetControl<Galbenia.Windows.Controls.HiddenField>("AcId");
            txt_Code = GetControl<Galbenia.Windows.Controls.TextEdit>("txt_Code");
            txt_Name = GetControl<Galbenia.Windows.Controls.TextEdit>("txt_Name");
            txt_Description = GetControl<Galbenia.Windows.Controls.MemoEdit>("txt_Description");
            Grid = GetControl<Galbenia.Windows.Controls.DataGrid>("Grid");
            txt_Etype = GetControl<Galbenia.Windows.Controls.TextEdit>("txt_Etype");
            txt_Stype = GetControl<Galbenia.Windows.Controls.TextEdit>("txt_Stype");
            txt_Date = GetControl<Galbenia.Windows.Controls.DateEdit>("txt_Date");
            btn_OK = GetControl<Galbenia.Windows.Controls.Button>("btn_OK");
            var action = (CarpaClient.Account.AccountTableEdtAction)Action;
            Grid.CellBeginEdit += action.doGridCellBeginEdit;
            btn_OK.Click += action.doSave;
            #endregion
        }
    }
}
