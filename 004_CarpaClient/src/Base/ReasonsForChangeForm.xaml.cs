/*
 * Binds a list form with a grid, print controls and five action buttons to ReasonsForChangeAction.
 * InitializeAction resolves each control by name and then subscribes the handlers. Row
 * double-click and the Edit button both reach doEdit, while Add, Copy, Delete and AdjustAccounts
 * each reach their own method. The ReportAction and print button are only stored.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Silverlight.Framework;

using Galbenia.Windows.Controls;

namespace CarpaClient.Base
{
    public class ReasonsForChangeForm : Form
    {
        internal XWGrid grid;
        internal XWPrintButton btnPrint;
        internal ReportAction Ac_InventoryTypeList;
        internal Galbenia.Windows.Controls.Button btnAdd;
        internal Galbenia.Windows.Controls.Button btnCopy;
        internal Galbenia.Windows.Controls.Button btnEdit;
        internal Galbenia.Windows.Controls.Button btnDelete;
        internal Galbenia.Windows.Controls.Button btnAdjustAccounts;

        public ReasonsForChangeForm()
            : base()
        {
        }

        protected override void InitializeAction()
        {
            this.grid = this.GetControl<XWGrid>("grid");
            this.btnPrint = this.GetControl<XWPrintButton>("btnPrint");
            this.Ac_InventoryTypeList = this.GetControl<ReportAction>("Ac_InventoryTypeList");
            this.btnAdd = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdd");
            this.btnCopy = this.GetControl<Galbenia.Windows.Controls.Button>("btnCopy");
            this.btnEdit = this.GetControl<Galbenia.Windows.Controls.Button>("btnEdit");
            this.btnDelete = this.GetControl<Galbenia.Windows.Controls.Button>("btnDelete");
            this.btnAdjustAccounts = this.GetControl<Galbenia.Windows.Controls.Button>("btnAdjustAccounts");

            // A double-clicked row takes the same doEdit path as btnEdit, so any change to doEdit
            // affects both gestures.
            EventHandler action = ((ReasonsForChangeAction)this.Action).doEdit;
            this.grid.RowDoubleClick += action;

            EventHandler action5 = ((ReasonsForChangeAction)this.Action).doAdd;
            this.btnAdd.Click += action5;

            EventHandler action2 = ((ReasonsForChangeAction)this.Action).doCopy;
            this.btnCopy.Click += action2;

            // This is a second, separate doEdit subscription on a different event; removing one
            // leaves the other in place.
            EventHandler action3 = ((ReasonsForChangeAction)this.Action).doEdit;
            this.btnEdit.Click += action3;

            EventHandler action4 = ((ReasonsForChangeAction)this.Action).doDelete;
            this.btnDelete.Click += action4;

            // Each button's Click gets exactly one handler from this form, so the order of these
            // subscriptions has no effect.
            EventHandler action51 = ((ReasonsForChangeAction)this.Action).doAdjustAccounts;
            this.btnAdjustAccounts.Click += action51;

        }
    }
}
