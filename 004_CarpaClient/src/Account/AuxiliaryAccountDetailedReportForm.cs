/*
 * Wires the auxiliary-account detail report form by looking up its named controls into internal
 * fields, then routing tree, grid and button events to AuxiliaryAccountDetailedReportAction.
 * Selecting a tree node, double-clicking a grid row and each of five buttons map to separate
 * handlers. Three buttons are found by the layout names __button1 to __button3 and held only in
 * locals. After initialization they stay reachable only through their event subscriptions, not
 * through form fields.
 */
using System;
using CarpaClient.Utils;
using Galbenia.Windows.Controls;

namespace CarpaClient.Account
{
    /// <summary>
    /// AuxiliaryAccountDetailedReportForm
    /// </summary>
    public class AuxiliaryAccountDetailedReportForm : Form
    {
        internal Label Title;
        internal Label lbStype;
        internal Label accountname;
        internal Label aacategoryname;
        internal Label aacategorypro;
        internal Label lblStartDate;
        internal Label lblEndDate;
        internal Label lbCname;
        internal XWGrid tree;
        internal XWGrid grid;
        internal ReportAction printGrid;
        internal Button btnGeneral;
        internal Button btnChange;

        protected override void InitializeAction()
        {
            Title = GetControl<Label>("Title");
            lbStype = GetControl<Label>("lbStype");
            accountname = GetControl<Label>("accountname");
            aacategoryname = GetControl<Label>("aacategoryname");
            aacategorypro = GetControl<Label>("aacategorypro");
            lblStartDate = GetControl<Label>("lblStartDate");
            lblEndDate = GetControl<Label>("lblEndDate");
            lbCname = GetControl<Label>("lbCname");
            tree = GetControl<XWGrid>("tree");
            grid = GetControl<XWGrid>("grid");
            // printGrid is fetched like the other controls but gets no event handler here.
            printGrid = GetControl<ReportAction>("printGrid");
            Button pagerRefreshButton = GetControl<Button>("__button1");
            btnGeneral = GetControl<Button>("btnGeneral");
            Button voucherButton = GetControl<Button>("__button2");
            Button refreshButton = GetControl<Button>("__button3");
            btnChange = GetControl<Button>("btnChange");
            AuxiliaryAccountDetailedReportAction action = (AuxiliaryAccountDetailedReportAction)Action;
            // Handlers attach only after the cast, so an Action of another type stops
            // initialization before any event is wired.
            tree.SelectionChanged += action.doTreeChange;
            grid.RowDoubleClick += action.doRowDouble;
            pagerRefreshButton.Click += action.doGridPagerRefresh;
            btnGeneral.Click += action.doGeneral;
            voucherButton.Click += action.doVoucher;
            refreshButton.Click += action.doGridRefresh;
            btnChange.Click += action.doChange;
        }
    }
}
