/*
 * Looks up three hidden fields, two grids, each grid's multi-select column and one button by name,
 * then routes both columns' Change events and the button's Click to handlers on the form's
 * SelectSubjectAction.
 */
namespace CarpaClient.Account
{
    using System;
    using Galbenia.Windows.Controls;

    public class SelectSubjectForm : Form
    {
        internal HiddenField InComeData;
        internal HiddenField OutPayData;
        internal HiddenField SendCtypeId;
        internal XWGrid gridin;
        internal XWGrid gridout;

        protected override void InitializeAction()
        {
            this.InComeData = base.GetControl<HiddenField>("InComeData");
            this.OutPayData = base.GetControl<HiddenField>("OutPayData");
            this.SendCtypeId = base.GetControl<HiddenField>("SendCtypeId");
            this.gridin = base.GetControl<XWGrid>("gridin");
            // The column is fetched by its own composite key rather than through gridin, and is
            // kept only as a local because it is needed just for subscribing.
            MultiSelectColumn column = base.GetControl<MultiSelectColumn>("__卍gridin卍multiSelectColumn1");
            this.gridout = base.GetControl<XWGrid>("gridout");
            MultiSelectColumn column2 = base.GetControl<MultiSelectColumn>("__卍gridout卍multiSelectColumn1");
            Button button = base.GetControl<Button>("__button1");
            // The cast throws InvalidCastException when Action is not a SelectSubjectAction.
            SelectSubjectAction base2 = (SelectSubjectAction) base.Action;
            column.Change += new EventHandler<ColumnChangeEventArgs>(base2.inCheckOnChange);
            column2.Change += new EventHandler<ColumnChangeEventArgs>(base2.outCheckOnChange);
            button.Click += new EventHandler(base2.DoOk);
        }
    }
}
