/*
 * Connects this screen to ImportBillAction. InitializeAction first fetches every named control,
 * including column objects inside grid1 and grid2 that are kept only as locals. It then subscribes
 * action handlers for form load, bill type change, the query button, binding events on both grids,
 * the two selection columns, the display text of seven number columns, and the confirm button. The
 * form holds no logic of its own: everything after setup runs in those handlers, and the internal
 * fields leave the controls reachable from other code.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight.Framework;
using Carpa.Silverlight;


namespace CarpaClient.QP.Stat
{
    [ActionControlBinder(typeof(ImportBillAction))]
    public class ImportBillForm : Form
    {
        /// <summary>
        /// The hidden fields and most inputs below are only looked up and stored; no events are
        /// attached to them in this method.
        /// </summary>
        internal HiddenField SelectedItems;
        internal HiddenField SelectedItems1;
        internal HiddenField Pc;
        internal HiddenField gridtype;
        internal HiddenField sfullname;
        internal HiddenField bfullname;
        internal DateEdit startdate;
        internal DateEdit enddate;
        internal DropDownEdit billtype;
        internal DropDownEdit chk;
        internal TextEdit billcode;
        internal XWSelectorEdit stypeFullName;
        internal XWSelectorEdit BSelector;
        internal Galbenia.Windows.Controls.Button btnQuery;
        internal XWGrid grid1;
        internal XWGrid grid2;
        internal DropDownEdit PriceType;
        internal Galbenia.Windows.Controls.CheckBox ImporStock;
        internal Galbenia.Windows.Controls.CheckBox ImporSerial;
        internal Galbenia.Windows.Controls.CheckBox NoPrice;

        protected override void InitializeAction()
        {
            SelectedItems = GetControl<HiddenField>("SelectedItems");
            SelectedItems1 = GetControl<HiddenField>("SelectedItems1");
            Pc = GetControl<HiddenField>("Pc");
            gridtype = GetControl<HiddenField>("gridtype");
            sfullname = GetControl<HiddenField>("sfullname");
            bfullname = GetControl<HiddenField>("bfullname");
            startdate = GetControl<DateEdit>("startdate");
            enddate = GetControl<DateEdit>("enddate");
            billtype = GetControl<DropDownEdit>("billtype");
            chk = GetControl<DropDownEdit>("chk");
            billcode = GetControl<TextEdit>("billcode");
            stypeFullName = GetControl<XWSelectorEdit>("stypeFullName");
            BSelector = GetControl<XWSelectorEdit>("BSelector");
            btnQuery = GetControl<Galbenia.Windows.Controls.Button>("btnQuery");
            grid1 = GetControl<XWGrid>("grid1");
            // Columns are fetched by their generated control names and held in locals, since they
            // are needed only to attach handlers below.
            MultiSelectColumn grid1SelectColumn = GetControl<MultiSelectColumn>("__卍grid1卍multiSelectColumn1");
            XWNumberColumn grid1NumberColumn = GetControl<XWNumberColumn>("__卍grid1卍xWNumberColumn1");
            grid2 = GetControl<XWGrid>("grid2");
            MultiSelectColumn grid2SelectColumn = GetControl<MultiSelectColumn>("__卍grid2卍multiSelectColumn1");
            XWNumberColumn grid2NumberColumn1 = GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn1");
            XWNumberColumn grid2NumberColumn2 = GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn2");
            XWNumberColumn grid2NumberColumn3 = GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn3");
            XWNumberColumn grid2NumberColumn4 = GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn4");
            XWNumberColumn grid2NumberColumn5 = GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn5");
            XWNumberColumn grid2NumberColumn6 = GetControl<XWNumberColumn>("__卍grid2卍xWNumberColumn6");
            PriceType = GetControl<DropDownEdit>("PriceType");
            ImporStock = GetControl<Galbenia.Windows.Controls.CheckBox>("ImporStock");
            ImporSerial = GetControl<Galbenia.Windows.Controls.CheckBox>("ImporSerial");
            NoPrice = GetControl<Galbenia.Windows.Controls.CheckBox>("NoPrice");
            Galbenia.Windows.Controls.Button confirmButton = GetControl<Galbenia.Windows.Controls.Button>("__button1");

            // Subscriptions come after every lookup, so each handler is attached to a control that
            // has already been fetched.
            ImportBillAction action = (ImportBillAction)this.Action;
            Loaded += action.doFormLoaded;
            billtype.Change += action.doChangeBilltype;
            btnQuery.Click += action.doTypeChange;
            // grid1 runs its handler before binding data, while grid2 below runs its handler after
            // binding, so the two grids are hooked at opposite points.
            grid1.BeforeDataBind += action.doBindHistoryData;
            // The two selection columns use different handlers: doCheckBoxIndex here and
            // doCheckBox for grid2.
            grid1SelectColumn.Change += action.doCheckBoxIndex;
            // One handler, doNoCostDisplayText, formats the text of seven number columns: one in
            // grid1 and six in grid2.
            grid1NumberColumn.GetDisplayText += action.doNoCostDisplayText;
            grid2.AfterDataBind += action.doAfterDataBind;
            grid2SelectColumn.Change += action.doCheckBox;
            grid2NumberColumn1.GetDisplayText += action.doNoCostDisplayText;
            grid2NumberColumn2.GetDisplayText += action.doNoCostDisplayText;
            grid2NumberColumn3.GetDisplayText += action.doNoCostDisplayText;
            grid2NumberColumn4.GetDisplayText += action.doNoCostDisplayText;
            grid2NumberColumn5.GetDisplayText += action.doNoCostDisplayText;
            grid2NumberColumn6.GetDisplayText += action.doNoCostDisplayText;
            confirmButton.Click += action.doConfirm;
        }

        /// <summary>
        /// Left empty; all control setup runs in InitializeAction.
        /// </summary>
        public ImportBillForm()
        {

        }
    }
}
