namespace CarpaClient.Base
{
    using Galbenia.Windows.Controls;

    public class OM_PtypeClassManageEditForm : Form
    {
        internal TextEdit content;
        internal Button btnSave;

        protected override void InitializeAction()
        {
            #region Generated code
            content = GetControl<TextEdit>("content");
            btnSave = GetControl<Button>("btnSave");
            var action = (CarpaClient.Base.OM_PtypeClassManageEditAction)Action;
            btnSave.Click += action.doSave;
            #endregion
        }
    }
}
