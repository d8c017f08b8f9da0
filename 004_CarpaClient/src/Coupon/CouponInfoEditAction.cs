using System;
using System.Collections;
using System.ComponentModel;
using Carpa.Collections;
using CarpaServer.Coupon.Proxy;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

namespace CarpaClient.Coupon
{
    /// <summary>
    /// 优惠券名称 edit page, opened by CouponInfoListAction with "ntype" (new, copynew, modify),
    /// the row's values and "isreadonly" for a coupon in use. The coupon type (qlx: 1 代金券,
    /// 2 折扣券, 3 兑换券, as the coupon bills number them) shows the discount panel or the exchange
    /// goods tab; the stores (gridSt), goods (gridSp) and exchange goods (gridExp) are chosen in
    /// their tabs, whose grid handlers are those of PosInfoEditAction's base-info tabs; OK saves the
    /// form through the service's saveData.
    /// </summary>
    public class CouponInfoEditAction : PageAction<CouponInfoEditForm, CouponInfoEditServiceProxy>
    {
        public CouponInfoEditAction(CouponInfoEditForm form)
            : base(form)
        {
        }

        public CouponInfoEditAction()
        {
        }

        protected override CouponInfoEditForm CreateForm()
        {
            return GamlReader.LoadForm<CouponInfoEditForm>("Coupon/CouponInfoEdit.gaml");
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // A coupon in use opens read-only: it cannot be saved.
            Form.doOk.IsEnabled = PageParams.GetValue<string>("isreadonly", string.Empty) != "1";
            doSelectSTypeAll(sender, e);
            doSelectPTypeAll(sender, e);
            doQlxChange(sender, e);
            doSxfsChange(sender, e);
            doSxKsChange(sender, e);
        }

        #region 适用范围
        /// <summary>
        /// All stores (styperad1) or the stores chosen in gridSt (styperad2).
        /// </summary>
        internal void doSelectSTypeAll(object sender, EventArgs e)
        {
            Form.gridSt.IsEnabled = Form.styperad2.IsChecked;
        }

        internal void doSelectSTypeDep(object sender, EventArgs e)
        {
            doSelectSTypeAll(sender, e);
        }

        /// <summary>
        /// All goods (ptyperad1) or the goods chosen in gridSp (ptyperad2).
        /// </summary>
        internal void doSelectPTypeAll(object sender, EventArgs e)
        {
            Form.gridSp.IsEnabled = Form.ptyperad2.IsChecked;
        }

        internal void doSelectPTypeDep(object sender, EventArgs e)
        {
            doSelectPTypeAll(sender, e);
        }
        #endregion

        #region 券类型、使用方式、生效
        private int CouponType
        {
            get { return Convert.ToInt32(Form.qlx.Value ?? 0); }
        }

        /// <summary>
        /// The discount panel is the discount coupon's (2), the exchange goods tab the exchange
        /// coupon's (3).
        /// </summary>
        internal void doQlxChange(object sender, EventArgs e)
        {
            Form.zkqPanel.IsVisible = CouponType == 2;
            Form.exchangePtypeTab.IsVisible = CouponType == 3;
        }

        /// <summary>
        /// The usage choice beside the usage mode and its amount show once a mode other than the
        /// first is chosen.
        /// </summary>
        internal void doSxfsChange(object sender, EventArgs e)
        {
            bool chosen = Form.sxfs.SelectedIndex > 0;
            Form.sxfsLabel.IsVisible = chosen;
            Form.sxfsdrop.IsVisible = chosen;
            Form.mlhje.IsVisible = chosen;
        }

        /// <summary>
        /// The start date is entered only when the start is not the first choice.
        /// </summary>
        internal void doSxKsChange(object sender, EventArgs e)
        {
            Form.sxksdate.IsEnabled = Form.sxks.SelectedIndex > 0;
        }

        /// <summary>
        /// A discount below zero is put back to zero.
        /// </summary>
        internal void doValidDiscount(object sender, EventArgs e)
        {
            if (Convert.ToDecimal(Form.discount.Value ?? 0m) < 0) Form.discount.Value = 0m;
        }
        #endregion

        #region 表格
        /// <summary>
        /// The grid of a tab's button (…S stores, …Sp goods, …P exchange goods).
        /// </summary>
        private DataGrid GridOf(object sender)
        {
            if (sender == Form.doAllCheckS || sender == Form.doAllUnCheckS || sender == Form.batchDelS) return Form.gridSt;
            if (sender == Form.doAllCheckSp || sender == Form.doAllUnCheckSp || sender == Form.batchDelSp) return Form.gridSp;
            return Form.gridExp;
        }

        internal void doAllCheck(object sender, EventArgs e)
        {
            GridOf(sender).SelectAll();
        }

        internal void doAllUnCheck(object sender, EventArgs e)
        {
            GridOf(sender).DeselectAll();
        }

        /// <summary>
        /// Deletes the ticked rows of the tab's grid.
        /// </summary>
        internal void batchDel(object sender, EventArgs e)
        {
            GridOf(sender).DeleteSelectedItems();
        }

        /// <summary>
        /// New rows start empty; a row is filled through its selector (MoreInfoSelector).
        /// </summary>
        internal void doNewRecord(object sender, DataGridNewRecordEventArgs e)
        {
        }

        /// <summary>
        /// A row with no usercode is an empty placeholder and cannot stay ticked.
        /// </summary>
        internal void IsCheck(object sender, ColumnChangeEventArgs e)
        {
            IHashObject temp = e.Column.OwningGrid.SelectedRowData;
            if (temp != null)
            {
                if (temp.GetValue<bool>("selected") && string.IsNullOrEmpty(temp.GetValue<string>("usercode", "")))
                {
                    temp["selected"] = 0;
                }
                e.Column.OwningGrid.ModifySelectedRowData(temp);
            }
        }

        /// <summary>
        /// Rows not fully filled are never treated as selected records.
        /// </summary>
        internal void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            IHashObject temp = grid == null ? null : grid.SelectedRowData;
            if (temp == null) return;
            if (string.IsNullOrEmpty(temp.GetValue<string>("usercode")) || string.IsNullOrEmpty(temp.GetValue<string>("fullname")))
            {
                grid.ClearSelectedRowData();
            }
        }

        /// <summary>
        /// Rows with child records (sonnum > 0) are highlighted.
        /// </summary>
        internal void doRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject temp = e.RowData as IHashObject;
            if (temp == null) return;
            if (temp.GetValue<int>("sonnum") > 0) e.BackColor = "#99CCFF";
        }

        /// <summary>
        /// The quantity, price and total of an exchange goods row are entered once its goods are.
        /// </summary>
        internal void onCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            string field = e.Column.DataField;
            if ((field == "qty" || field == "price" || field == "total")
                && (e.RowData == null || string.IsNullOrEmpty(e.RowData.GetValue<string>("typeid", string.Empty))))
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// total = qty × price.
        /// </summary>
        private void SetTotal(IHashObject row)
        {
            row["total"] = row.GetValue<decimal>("qty", 0) * row.GetValue<decimal>("price", 0);
            Form.gridExp.ModifySelectedRowData(row);
        }

        internal void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.gridExp.SelectedRowData;
            if (row != null) SetTotal(row);
        }

        internal void doCurmSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.gridExp.SelectedRowData;
            if (row != null) SetTotal(row);
        }

        /// <summary>
        /// price = total ÷ qty, where a quantity is entered.
        /// </summary>
        internal void doNSaleTotalChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = Form.gridExp.SelectedRowData;
            if (row == null) return;
            decimal qty = row.GetValue<decimal>("qty", 0);
            if (qty != 0)
            {
                row["price"] = row.GetValue<decimal>("total", 0) / qty;
                Form.gridExp.ModifySelectedRowData(row);
            }
        }

        /// <summary>
        /// Enter ends the edit of the cell: the grid commits it and keeps the focus, as the
        /// teller entry grid does.
        /// </summary>
        internal void doEnterPress(object sender, NumberColumnEnterPressEventArgs e)
        {
            DataGrid grid = e.Column.OwningGrid;
            grid.IsReadOnly = true;
            grid.Focus();
            grid.IsReadOnly = false;
        }
        #endregion

        /// <summary>
        /// Saves the coupon (saveData); a copy goes as a new coupon. The page closes when saved.
        /// </summary>
        internal void doOk(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            if (data == null) return;
            string ntype = PageParams.GetValue<string>("ntype", "new");
            data["ntype"] = ntype;
            data["couponid"] = ntype == "modify" ? PageParams.GetValue<string>("couponid", string.Empty) : string.Empty;
            Service.ShowWaiting(Form, "请稍候...");
            Service.saveData(data, delegate { Form.DoOk(); });
        }
    }
}
