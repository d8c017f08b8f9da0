/*
 * Binds a Btype selector form to a BtypeSelectorAction. A filter box and its button trigger
 * filtering, a grid lists entries and reacts to hover, double-click and Enter, and the add and
 * select buttons hand off to the action. The five hidden fields are fetched but get no handlers
 * here.
 */
namespace CarpaClient.Common
{
    using Carpa.Silverlight;
    using Galbenia.Windows.Controls;
    using CarpaClient.Controls;
    using System;
    using System.ComponentModel;

    public class BtypeSelectorForm : Form
    {
        internal HiddenField BTypeLx;
        internal HiddenField Mbty;
        internal HiddenField Mbty2;
        internal HiddenField KbtypeLimit;
        internal HiddenField GbtypeLimit;
        internal TextEdit filter;
        internal FXGrid grid;
        internal XWPrevLayerButton btnPre;
        internal XWNextLayerButton btnNext;
        internal Button btnAdd;
        internal HSpacer HSpacerAdd;

        protected override void InitializeAction()
        {
            this.BTypeLx = base.GetControl<HiddenField>("BTypeLx");
            this.Mbty = base.GetControl<HiddenField>("Mbty");
            this.Mbty2 = base.GetControl<HiddenField>("Mbty2");
            this.KbtypeLimit = base.GetControl<HiddenField>("KbtypeLimit");
            this.GbtypeLimit = base.GetControl<HiddenField>("GbtypeLimit");
            this.filter = base.GetControl<TextEdit>("filter");
            // The filter and select buttons have generated names and are held only as locals, so
            // no other code can reach them through the form.
            Button btnFilter = base.GetControl<Button>("__button1");
            this.grid = base.GetControl<FXGrid>("grid");
            // btnPre and btnNext are only looked up and get no handler here.
            this.btnPre = base.GetControl<XWPrevLayerButton>("btnPre");
            this.btnNext = base.GetControl<XWNextLayerButton>("btnNext");
            this.btnAdd = base.GetControl<Button>("btnAdd");
            this.HSpacerAdd = base.GetControl<HSpacer>("HSpacerAdd");
            Button btnSelect = base.GetControl<Button>("__button2");
            BtypeSelectorAction action = (BtypeSelectorAction) base.Action;
            base.Loading += new EventHandler(action.DoFormLoading);
            // doFilter runs on Enter in the filter box and on a click of the filter button, so
            // both routes reach one method.
            this.filter.EnterPress += new EventHandler<EnterPressEventArgs>(action.doFilter);
            btnFilter.Click += new EventHandler(action.doFilter);
            this.grid.RowMouseEnter += new EventHandler<DataGridRowMouseEnterEventArgs>(action.doRowMouseEnter);
            // A row double-click and an Enter press on a row both reach doRowDbl_Click. Only the
            // Enter route passes CancelEventArgs.
            this.grid.RowDoubleClick += new EventHandler(action.doRowDbl_Click);
            this.grid.RowEnterPress += new EventHandler<CancelEventArgs>(action.doRowDbl_Click);
            this.btnAdd.Click += new EventHandler(action.doAddBtype);
            btnSelect.Click += new EventHandler(action.doBtnSelectClick);
        }
    }
}
