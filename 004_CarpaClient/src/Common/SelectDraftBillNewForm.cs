/*
 * Wires a selection dialog by fetching hidden state fields, date, name and code filters, a
 * checkbox, a query button and two grids with multi-select columns, then handing their events to
 * SelectDraftBillNewAction. The form's Loaded event, the query button, grid1's pre-bind event,
 * both selection columns and an unnamed confirm button all route to the action. grid1 calls
 * doBindHistoryData before each bind rather than after it, unlike the post-bind hooks used on
 * other grids.
 */
using System;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using CarpaClient.Utils;
using CarpaClient.Vch;
namespace CarpaClient.Common
{
    /// <summary>
    /// 單據來源vch單選
    /// </summary>
    public class SelectDraftBillNewForm : Form
    {
        /// <summary>
        /// SelectedItems and SelectedBill are hidden fields that this class fetches but does not
        /// read.
        /// </summary>
        internal HiddenField SelectedItems;
        internal HiddenField SelectedBill;
        internal HiddenField billtype;
        internal HiddenField gridtype;
        internal HiddenField canedit;
        internal HiddenField sfullname;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal XWSelectorEdit stypeFullName;
        internal TextEdit billcode;
        internal CheckBox NotUseComplet;
        internal Button btnQuery;
        internal XWGrid grid1;
        internal XWGrid grid2;

        protected override void InitializeAction()
        {
            this.SelectedItems = base.GetControl<HiddenField>("SelectedItems");
            this.SelectedBill = base.GetControl<HiddenField>("SelectedBill");
            this.billtype = base.GetControl<HiddenField>("billtype");
            this.gridtype = base.GetControl<HiddenField>("gridtype");
            this.canedit = base.GetControl<HiddenField>("canedit");
            this.sfullname = base.GetControl<HiddenField>("sfullname");
            this.startdate = base.GetControl<DateEdit> ("startdate");
            this.enddate = base.GetControl<DateEdit> ("enddate");
            this.stypeFullName = base.GetControl<XWSelectorEdit> ("stypeFullName");
            this.billcode = base.GetControl<TextEdit> ("billcode");
            this.NotUseComplet = base.GetControl<CheckBox> ("NotUseComplet");
            this.btnQuery = base.GetControl<Button> ("btnQuery");
            this.grid1 = base.GetControl<XWGrid> ("grid1");
            MultiSelectColumn grid1_multiSelectColumn1;
            grid1_multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn> ("__卍grid1卍multiSelectColumn1");
            this.grid2 = base.GetControl<XWGrid> ("grid2");
            MultiSelectColumn grid2_multiSelectColumn1;
            grid2_multiSelectColumn1 = base.GetControl<Galbenia.Windows.Controls.MultiSelectColumn> ("__卍grid2卍multiSelectColumn1");
            // __button1 gets no field, so once this method returns the form holds no reference to
            // it; its only wiring is Click to doConfirm.
            Button __button1;
            __button1 = base.GetControl<Button> ("__button1");
            // this.Action is used here while other forms write base.Action; this class declares no
            // Action member, so both resolve to the same inherited property.
            SelectDraftBillNewAction action = (SelectDraftBillNewAction)this.Action;
            this.Loaded += new EventHandler(action.doFormLoaded);
            this.btnQuery.Click += new EventHandler(action.doQuery);
            this.grid1.BeforeDataBind += new EventHandler(action.doBindHistoryData);
            // The two selection columns feed different handlers, doCheckBoxIndex for grid1 and
            // doCheckBox for grid2, so changing one handler affects only its grid.
            grid1_multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBoxIndex);
            grid2_multiSelectColumn1.Change += new EventHandler<Galbenia.Windows.Controls.ColumnChangeEventArgs>(action.doCheckBox);
            __button1.Click += new EventHandler(action.doConfirm);
        }
    }
}
