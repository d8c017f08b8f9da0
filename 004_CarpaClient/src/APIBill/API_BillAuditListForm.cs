/*
 * Wires the bill audit list to API_BillAuditListAction. Labels and the grid go into fields. The
 * grid's multi-select column and four unnamed buttons are held in locals just long enough to
 * subscribe. Checkbox changes go to doCheckBox, and the buttons go to the refresh, batch audit,
 * reject and inverse handlers.
 */
using System;
using System.Windows;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Windows.Controls;
using Carpa.Silverlight;
using Galbenia.XiWa;

namespace CarpaClient.APIBill
{
    public class API_BillAuditListForm : Form
    {
        internal Label repLabel;
        internal Label startdate;
        internal Label enddate;
        internal XWGrid grid;

        protected override void InitializeAction()
        {
            repLabel = this.GetControl<Label>("repLabel");
            startdate = this.GetControl<Label>("startdate");
            enddate = this.GetControl<Label>("enddate");
            grid = this.GetControl<XWGrid>("grid");
            // The lookup key joins the grid's name and the column's name with marker characters
            // and is used exactly as written.
            MultiSelectColumn selectColumn = this.GetControl<MultiSelectColumn>("__卍grid卍multiSelectColumn1");
            Button refreshButton = this.GetControl<Button>("__button1");
            Button batchAuditButton = this.GetControl<Button>("__button2");
            Button rejectButton = this.GetControl<Button>("__button3");
            Button inverseButton = this.GetControl<Button>("__button4");
            API_BillAuditListAction action = (API_BillAuditListAction)Action;

            selectColumn.Change += action.doCheckBox;
            refreshButton.Click += action.doGridPagerRefresh;
            batchAuditButton.Click += action.doBatchAudit;
            rejectButton.Click += action.doAuditReject;
            inverseButton.Click += action.doInverse;

        }
    }

}
