/*
 * Loads the product-category editor's hidden fields, text inputs, parent-category selector and
 * save button by name. It then lets PtypeCategoryEditAction react to a change of the selector
 * through doChange and to a save click through doSave. The three hidden fields hold values that
 * have no visible editor on the form.
 */
using Galbenia.Windows.Controls;


namespace CarpaClient.Base
{
    public class PtypeCategoryEditForm : Form
    {
        internal HiddenField optype;
        internal HiddenField OldName;
        internal HiddenField typeid;
        internal TabPage infoName;
        internal TextEdit UserCode;
        internal TextEdit FullName;
        internal XWSelectorEdit selectptypecategory;
        internal MemoEdit Comment;
        internal Button SaveBtn;

        protected override void InitializeAction()
        {
            optype = GetControl<HiddenField>("optype");
            OldName = GetControl<HiddenField>("OldName");
            typeid = GetControl<HiddenField>("typeid");
            infoName = GetControl<TabPage>("infoName");
            UserCode = GetControl<TextEdit>("UserCode");
            FullName = GetControl<TextEdit>("FullName");
            selectptypecategory = GetControl<XWSelectorEdit>("selectptypecategory");
            Comment = GetControl<MemoEdit>("Comment");
            SaveBtn = GetControl<Button>("SaveBtn");
            PtypeCategoryEditAction action = (PtypeCategoryEditAction)Action;
			selectptypecategory.Change += action.doChange;
			SaveBtn.Click += action.doSave;
        }
    }
}
