/*
 * Manages a grid of per-document-type visibility statuses for five stock quantity columns: goods,
 * draft, usable, order and virtual. Every action works on the focused column, maps its display
 * field strX to the stored field X, and sends a status change through ClientModifyStatus.
 * ClientModifyStatus then reloads the grid and puts the selection back. Cells whose stored status
 * is 2 are greyed, and clicking them sends nothing.
 */
using System;
using CarpaClient.Base;
using CarpaServer.BillCodeSet.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Carpa.Collections;
using Carpa.Net;
using CarpaClient.Controls;

namespace CarpaClient.BillCodeSet
{
    public class BillStockViewSetAction : PageAction<BillStockViewSetForm, BillStockViewSetServiceProxy>
    {
        public BillStockViewSetAction(BillStockViewSetForm form) : base(form)
        {
        }

        public BillStockViewSetAction()
        {
        }

        protected override BillStockViewSetForm CreateForm()
        {
            return GamlReader.LoadForm<BillStockViewSetForm>("BillCodeSet/BillStockViewSet.gaml");
        }

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Sets the focused column to 1 for every row by sending the all flag with an empty type
        /// and group. If focus is on any column outside the five, nothing is sent.
        /// </summary>
        internal void selectAll(object sender, EventArgs e)
        {
            string szField = "";
            switch (Form.grid.FocusedColumn.DataField)
            {
                case "strViewGoodsQty":
                    szField = "ViewGoodsQty";
                    break;
                case "strViewDraftQty":
                    szField = "ViewDraftQty";
                    break;
                case "strViewUsableQty":
                    szField = "ViewUsableQty";
                    break;
                case "strViewOrderQty":
                    szField = "ViewOrderQty";
                    break;
                case "strViewVirtualQty":
                    szField = "ViewVirtualQty";
                    break;
                default: break;
            }
            if (szField == "") return;
            ClientModifyStatus("all", "", "", szField, 1);
        }

        /// <summary>
        /// Works like selectAll but sends 0 instead of 1 for the focused column across all rows.
        /// </summary>
        internal void clearAll(object sender, EventArgs e)
        {
            string szField = "";
            switch (Form.grid.FocusedColumn.DataField)
            {
                case "strViewGoodsQty":
                    szField = "ViewGoodsQty";
                    break;
                case "strViewDraftQty":
                    szField = "ViewDraftQty";
                    break;
                case "strViewUsableQty":
                    szField = "ViewUsableQty";
                    break;
                case "strViewOrderQty":
                    szField = "ViewOrderQty";
                    break;
                case "strViewVirtualQty":
                    szField = "ViewVirtualQty";
                    break;
                default: break;
            }
            if (szField == "") return;
            ClientModifyStatus("all", "", "", szField, 0);
        }
         

        /// <summary>
        /// Runs for each cell. A row's lowercase status field is checked only against its matching
        /// display column. For example, a row with viewdraftqty = 2 greys only its strViewDraftQty
        /// cell. A missing status converts to 0 and is not greyed.
        /// </summary>
        internal void DoCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            if (Convert.ToInt32((e.RowData as HashObject)["viewgoodsqty"]) == 2
                && e.Column.DataField == "strViewGoodsQty") e.BackColor = "#C2C2C2";
            if (Convert.ToInt32((e.RowData as HashObject)["viewdraftqty"]) == 2
                && e.Column.DataField == "strViewDraftQty") e.BackColor = "#C2C2C2";
            if (Convert.ToInt32((e.RowData as HashObject)["viewusableqty"]) == 2
                && e.Column.DataField == "strViewUsableQty") e.BackColor = "#C2C2C2";
            if (Convert.ToInt32((e.RowData as HashObject)["vieworderqty"]) == 2
                && e.Column.DataField == "strViewOrderQty") e.BackColor = "#C2C2C2";
            if (Convert.ToInt32((e.RowData as HashObject)["viewvirtualqty"]) == 2
                && e.Column.DataField == "strViewVirtualQty") e.BackColor = "#C2C2C2";
        }

        /// <summary>
        /// Needs a selected row. It reads that row's type, its group and the current status of the
        /// focused column, then lets DoShowHidden pick the new value.
        /// </summary>
        internal void ShowHidden(object sender, EventArgs e)
        {
            IHashObject drowvalue = Form.grid.SelectedRowData;
            if (drowvalue == null) return;
            
            // ToString throws if either field is missing, so rows are expected to carry vchtype
            // and vchgroupname.
            string vchtype = drowvalue["vchtype"].ToString();
            string vchgroupname = drowvalue["vchgroupname"].ToString();
            switch( Form.grid.FocusedColumn.DataField)
            {
                case "strViewGoodsQty":
                    DoShowHidden(drowvalue["viewgoodsqty"].ToString(),vchtype,vchgroupname,"ViewGoodsQty");
                    break;
                case "strViewDraftQty":
                    DoShowHidden(drowvalue["viewdraftqty"].ToString(), vchtype, vchgroupname, "ViewDraftQty");
                    break;
                case "strViewUsableQty":
                    DoShowHidden(drowvalue["viewusableqty"].ToString(), vchtype, vchgroupname, "ViewUsableQty");
                    break;
                case "strViewOrderQty":
                    DoShowHidden(drowvalue["vieworderqty"].ToString(), vchtype, vchgroupname, "ViewOrderQty");
                    break;
                case "strViewVirtualQty":
                    DoShowHidden(drowvalue["viewvirtualqty"].ToString(), vchtype, vchgroupname, "ViewVirtualQty");
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Maps the current status to an update: 0 becomes 1 for the single cell, 1 becomes 0, and
        /// 3 sets the whole group to 1. A status of 2, or any other value, sends nothing.
        /// </summary>
        private void DoShowHidden(string RowValue, string vchtype, string vchgroupname,string columnname)
        {
            switch(RowValue)
            {
                case "0":
                    ClientModifyStatus("single", vchtype, vchgroupname, columnname, 1);
                    break;
                case "1":
                    //“单元格”隐藏、选中，点击后状态改为“正常”、选中
                    ClientModifyStatus("single", vchtype, vchgroupname, columnname, 0);
                    break;
                case "2":
                    break;
                case "3":
                    //"数据组”下的单元格全部为正常、选中，点击数据组的状态标识后变为隐藏
                    ClientModifyStatus("group", vchtype, vchgroupname, columnname, 1);
                    break;
            }
        }

        private void ClientModifyStatus(string flag, string vchtype,string vchgroupname, string columnname, int i)
        {
            // The row index and column are captured before the call because the refresh reloads
            // the grid. They are applied again in the refresh callback, once the new rows exist,
            // so the user keeps their position.
            int rowIndex = Form.grid.SelectedRowIndex;
            Column column = Form.grid.FocusedColumn;
            // Here i is the new status value, and flag chooses the scope: single cell, group, or
            // all rows.
            Service.ModifyStatus(flag, vchtype, vchgroupname, columnname, i, result =>
            {
                Form.grid.Pager.Refresh(() =>
                {
                    Form.grid.SelectedRowIndex = rowIndex;
                    Form.grid.FocusSelectedRowColumn(column.DataField);
                });
            });
        }
    }


}
