/*
 * Lets the user pick a promotion bill from a grid and hands the chosen row back through
 * ReturnBillData. When the form loads, read-only columns are added to the grid. A select-button
 * click and a row double-click both run Select. Select ignores an empty selection or a row with no
 * vchcode, and otherwise stores the row and calls DoOk.
 */
using System;
using Galbenia.Windows.Controls;
using Carpa.Collections;
using CarpaServer.Bill.OtherBill.Proxy;

namespace CarpaClient.Bill.OtherBill
{
    public class SelectVchPromoAction : PageAction<SelectVchPromoForm, SelectVchPromoServiceProxy>
    {
        /// <summary>
        /// In this class only Select assigns it, so it stays null until a valid row has been
        /// chosen.
        /// </summary>
        public IHashObject ReturnBillData { get; set; }
        public override void Initialize()
        {
            base.Initialize();
        }

        internal void DoFormLoading(object sender, EventArgs e)
        {
            Column column = null;
            // Columns appear in the grid in the order of these Add calls.
            this.Form.Grid.Columns.Add(new TextColumn
            {
                Caption = "促销单名称",
                DataField = "billname",
                Width = new System.Windows.Controls.DataGridLength(90),
                MaxLength = 100,
                IsReadOnly = true,
                IsVisible = true
            });
            this.Form.Grid.Columns.Add(new TextColumn
            {
                Caption = "录单日期",
                DataField = "billdate",
                Width = new System.Windows.Controls.DataGridLength(80),
                MaxLength = 100,
                IsReadOnly = true,
                IsVisible = true
            });
            // The operator column comes from a shared helper rather than a TextColumn, so its
            // width is set on the returned column before it is added.
            column = CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", "制单人编号,制单人全名", "etypeid", true, true, "*@#$%8", false);
            column.Width = new System.Windows.Controls.DataGridLength(90);
            this.Form.Grid.Columns.Add(column);
            this.Form.Grid.Columns.Add(new TextColumn
            {
                Caption = "促销开始日期",
                DataField = "promostartdate",
                Width = new System.Windows.Controls.DataGridLength(100),
                MaxLength = 100,
                IsReadOnly = true,
                IsVisible = true
            });
            this.Form.Grid.Columns.Add(new TextColumn
            {
                Caption = "促销截止日期",
                DataField = "promoenddate",
                Width = new System.Windows.Controls.DataGridLength(100),
                MaxLength = 100,
                IsReadOnly = true,
                IsVisible = true
            });
        }

        /// <summary>
        /// This handler shares Select with the double-click handler, so both paths apply the same
        /// checks.
        /// </summary>
        internal void DoSelcetClick(object sender, EventArgs e)
        {
            this.Select();
        }


        private void Select()
        {
            if (this.Form.Grid.SelectedRowData == null)
                return;

            // A row whose vchcode is missing or empty is rejected like no selection, so the form
            // stays open and ReturnBillData is unchanged.
            if (string.IsNullOrEmpty(this.Form.Grid.SelectedRowData.GetValue<string>("vchcode", string.Empty)))
                return;
            // Assigned before DoOk so the value is already in place when the form completes.
            this.ReturnBillData = this.Form.Grid.SelectedRowData;
            this.Form.DoOk();
        }

        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            this.Select();
        }

        public SelectVchPromoAction(SelectVchPromoForm form)
            : base(form)
        {

        }
        public SelectVchPromoAction()
        {

        }
        protected override SelectVchPromoForm CreateForm()
        {
            // The form's layout is read from this gaml resource path.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SelectVchPromoForm>("Bill/OtherBill/SelectVchPromo.gaml");
        }
    }
}
