/*
 * Connects the form to BillFieldConfigAction. Selection changes in FieldGrid go to onChanged, two
 * buttons go to AddField and DelField, and three go to AddDetail, EditDetail and DelDetail.
 */
namespace CarpaClient.BillCodeSet
{
    using System;
    using Galbenia.Windows.Controls;

    public class BillFieldConfigForm : Form
    {
        internal XWGrid DetailGrid;
        internal XWGrid FieldGrid;

        protected override void InitializeAction()
        {
            this.FieldGrid = base.GetControl<XWGrid>("FieldGrid");
            Button button = base.GetControl<Button>("__button1");
            Button button2 = base.GetControl<Button>("__button2");
            // DetailGrid is fetched between the buttons, and no event of it is hooked in this
            // form.
            this.DetailGrid = base.GetControl<XWGrid>("DetailGrid");
            Button button3 = base.GetControl<Button>("__button3");
            Button button4 = base.GetControl<Button>("__button4");
            Button button5 = base.GetControl<Button>("__button5");
            BillFieldConfigAction base2 = (BillFieldConfigAction) base.Action;
            this.FieldGrid.SelectionChanged += new EventHandler(base2.onChanged);
            button.Click += new EventHandler(base2.AddField);
            button2.Click += new EventHandler(base2.DelField);
            button3.Click += new EventHandler(base2.AddDetail);
            button4.Click += new EventHandler(base2.EditDetail);
            button5.Click += new EventHandler(base2.DelDetail);
        }
    }
}
