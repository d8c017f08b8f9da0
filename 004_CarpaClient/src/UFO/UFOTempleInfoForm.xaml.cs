/*
 * Holds a template info editor: the name, category, share dropdown, creator field and remarks are
 * stored in fields. The form's Loaded event calls doLoaded, and a button kept in a local calls
 * doOK.
 */
namespace CarpaClient.UFO
{
    using Galbenia.Windows.Controls;

    public class UFOTempleInfoForm : Form
    {
        internal TextEdit name;
        internal TextEdit categoryName;
        internal DropDownEdit drpIsShare;
        internal TextEdit createetype;
        internal MemoEdit remarks;

        protected override void InitializeAction()
        {
            this.name = base.GetControl<TextEdit>("name");
            this.categoryName = base.GetControl<TextEdit>("categoryName");
            this.drpIsShare = base.GetControl<DropDownEdit>("drpIsShare");
            this.createetype = base.GetControl<TextEdit>("createetype");
            this.remarks = base.GetControl<MemoEdit>("remarks");
            // __button1 is kept only in a local, so its Click subscription is the only thing
            // linking it to the action.
            Button btnSave = base.GetControl<Button>("__button1");
            UFOTempleInfoAction action = (UFOTempleInfoAction) base.Action;
            base.Loaded += new System.EventHandler(action.doLoaded);
            btnSave.Click += new System.EventHandler(action.doOK);
        }
    }
}
