/*
 * Looks up eight hidden fields, eight numbered selector editors, a date range, three other
 * selectors, a button and a grid by their layout names, and keeps all but the button in fields.
 * The button's click is the only event routed to the action, and it calls doStat. The hidden
 * fields and selectors get no handlers here, so their values can only be reached through the
 * internal fields.
 */
using Carpa.Silverlight;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
namespace CarpaClient.SaleSystem
{
    #region UBuySaleSaveCountListForm
    public class UBuySaleSaveCountListForm : Form
    {
        /// <summary>
        /// Hidden fields otypeParentId1 to otypeParentId8 share their numbering with the selectors
        /// sOtype1 to sOtype8. Adding a ninth pair needs a new field and a new lookup for each of
        /// the two controls.
        /// </summary>
        internal HiddenField otypeParentId1;
        internal HiddenField otypeParentId2;
        internal HiddenField otypeParentId3;
        internal HiddenField otypeParentId4;
        internal HiddenField otypeParentId5;
        internal HiddenField otypeParentId6;
        internal HiddenField otypeParentId7;
        internal HiddenField otypeParentId8;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit sPtype;
        internal XWSelectorEdit Branch;
        internal XWSelectorEdit sKtype;
        internal XWSelectorEdit sOtype1;
        internal XWSelectorEdit sOtype2;
        internal XWSelectorEdit sOtype3;
        internal XWSelectorEdit sOtype4;
        internal XWSelectorEdit sOtype5;
        internal XWSelectorEdit sOtype6;
        internal XWSelectorEdit sOtype7;
        internal XWSelectorEdit sOtype8;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            // Each string must match the control's name in the layout, and every field here has
            // the same name as its string, so renaming a control means changing both.
            this.otypeParentId1 = GetControl<HiddenField>("otypeParentId1");
			this.otypeParentId2 = GetControl<HiddenField>("otypeParentId2");
			this.otypeParentId3 = GetControl<HiddenField>("otypeParentId3");
			this.otypeParentId4 = GetControl<HiddenField>("otypeParentId4");
			this.otypeParentId5 = GetControl<HiddenField>("otypeParentId5");
			this.otypeParentId6 = GetControl<HiddenField>("otypeParentId6");
			this.otypeParentId7 = GetControl<HiddenField>("otypeParentId7");
			this.otypeParentId8 = GetControl<HiddenField>("otypeParentId8");
			this.startdate = GetControl<DateEdit>("startdate");
			this.enddate = GetControl<DateEdit>("enddate");
			this.sPtype = GetControl<XWSelectorEdit>("sPtype");
			this.Branch = GetControl<XWSelectorEdit>("Branch");
			this.sKtype = GetControl<XWSelectorEdit>("sKtype");
			this.sOtype1 = GetControl<XWSelectorEdit>("sOtype1");
			this.sOtype2 = GetControl<XWSelectorEdit>("sOtype2");
			this.sOtype3 = GetControl<XWSelectorEdit>("sOtype3");
			this.sOtype4 = GetControl<XWSelectorEdit>("sOtype4");
			this.sOtype5 = GetControl<XWSelectorEdit>("sOtype5");
			this.sOtype6 = GetControl<XWSelectorEdit>("sOtype6");
			this.sOtype7 = GetControl<XWSelectorEdit>("sOtype7");
			this.sOtype8 = GetControl<XWSelectorEdit>("sOtype8");
			Button __button1 = GetControl<Button>("__button1"); 
			this.grid = GetControl<XWGrid>("grid");
            // Throws InvalidCastException if Action is not this type.
            var __action = (UBuySaleSaveCountListAction)Action;
                __button1.Click += __action.doStat;
        }

    }
    #endregion
}
