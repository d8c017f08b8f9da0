/*
 * Lets the user pick coupon detail lines from earlier bills. doSearch reloads the index grid of
 * bills from the filter controls. Checking bills in that grid refreshes the details grid with the
 * comma-joined bill ids of the checked rows, and every detail row is then selected. doConfirm
 * packs the selected detail rows into ReturnRowData and closes with Ok. strBillIds is shared state
 * across the handlers: some reset it and others append to it. A select-all toggle on the chk
 * column unhooks doIndexChecked before it runs and rehooks it afterwards, so the after-toggle
 * handler does one refresh in place of doIndexChecked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Galbenia.Serialization;
using CarpaServer;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using CarpaClient.Print;
using CarpaServer.Coupon;
using CarpaServer.Coupon.Proxy;
using CarpaClient.Coupon;
using CarpaClient.Plug;
using Carpa.Collections;
using CommonAttribute;
using Galbenia.Windows;

namespace CarpaClient.Coupon {
    [ExtendMapAttribute]
    public class CouponOldBillAction : PageAction<CouponOldBillForm, CouponOldBillServiceProxy> {
        /// <summary>
        /// Result for the caller after Ok; it stays null until doConfirm runs.
        /// </summary>
        IHashObject _ReturnRowData;
        public IHashObject ReturnRowData {
            get { return _ReturnRowData; }
            set { _ReturnRowData = value; }
        }

        public override void Initialize() {
            base.Initialize();
            var chkboxcolumn = Form.indexGrid.FindColumn("chk") as MultiSelectColumn;
            chkboxcolumn.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            chkboxcolumn.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);
        }
        /// <summary>
        /// Comma-terminated list of billnumberid values, for example "12,15,".
        /// </summary>
        private StringBuilder strBillIds = new StringBuilder();

        //选择所有单据
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e) {
            // The list is rebuilt from the rows selected after the toggle. When none remain, the
            // details grid is cleared and the Change handler is still reattached before returning,
            // so later single checks keep refreshing.
            strBillIds = new StringBuilder();
            IList dr = Form.indexGrid.SelectedItems;
            if (dr == null || dr.Count == 0) {
                Form.detailsGrid.DataSource = null;
                (sender as MultiSelectColumn).Change += doIndexChecked;
                return;
            }
            foreach (IHashObject row in dr) {
                strBillIds.Append(row["billnumberid"] + ",");
            }

            IHashObject param = new HashObject();
            param["billNumberIDs"] = strBillIds.ToString();
            // This is the same literal that doConfirm uses as its default billtype.
            param["billType"] = "424";

            // After the reload, every detail row is selected, so confirming takes all lines of the
            // checked bills unless the user deselects some.
            this.Form.detailsGrid.Pager.Refresh(param, () => {
                Form.detailsGrid.SelectAll();
            });

            (sender as MultiSelectColumn).Change += doIndexChecked;


        }
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e) {
            (sender as MultiSelectColumn).Change -= doIndexChecked;
        }

        /// <summary>
        /// Acts only when the chk column is hidden. The selected row's id is appended without a
        /// reset, so the list grows with each row selected since the last search. It is sent under
        /// "billnumberid" with no billType, unlike the checked-row handlers.
        /// </summary>
        public void doIndexSelectChanged(object sender, EventArgs e) {
            if (!Form.indexGrid.FindColumn<MultiSelectColumn>("chk").IsVisible) {
                IHashObject param;
                IHashObject dr = Form.indexGrid.SelectedRowData;
                if (dr == null) return;
                strBillIds.Append(dr["billnumberid"] + ",");
                param = new HashObject();
                param["billnumberid"] = strBillIds.ToString();

                Form.detailsGrid.Pager.Refresh(param, () => {
                    Form.detailsGrid.SelectAll();
                });
            }
        }

        internal void doIndexChecked(object sender, ColumnChangeEventArgs e) {
            // While the index grid is still loading, the check change is undone by restoring the
            // old value.
            if (Form.indexGrid.Pager.IsLoading) {
                e.Value = e.OldValue;
                return;
            }


            IList rows = Form.indexGrid.SelectedItems;
            // A null list clears the details grid; an empty list continues and sends an empty id
            // string.
            if (rows == null) {
                Form.detailsGrid.DataSource = null;
                return;
            }
            strBillIds = new StringBuilder();

            foreach (IHashObject dr in rows) {
                strBillIds.Append(dr.GetValue<string>("billnumberid") + ",");
            }

            IHashObject param = new HashObject();
            param["billNumberIDs"] = strBillIds.ToString();
            param["billType"] = "424";

            this.Form.detailsGrid.Pager.Refresh(param, () => {
                Form.detailsGrid.SelectAll();
            });
        }

        public string billtype = string.Empty;
        internal void doLoaded(object sender, EventArgs e) {
            // No index row is selected when the page first loads.
            Form.indexGrid.SelectedRowIndex = -1;
        }

        internal void doSearch(object sender, EventArgs e) {
            IHashObject tjParams = new HashObject();
            tjParams["startdate"] = Form.StartDate.Text;
            tjParams["enddate"] = Form.EndDate.Text;
            tjParams["stypeid"] = Form.Stype.Value;
            tjParams["cid"] = Form.Currency.Value;
            tjParams["dealbtypeid"] = Form.DealBTypeID.Value;
            tjParams["btypeid"] = Form.BTypeID.Value;
            tjParams["etypeid"] = Form.ETypeId.Value;
            tjParams["marker"] = Form.Marker.Value;
            tjParams["couponid"] = Form.Coupon.Value;
            tjParams["outktypeid"] = Form.OutKTypeId.Value;

            // A new search discards the collected ids and the selection, and empties the details
            // grid because its rows came from the previous results.
            strBillIds = new StringBuilder();
            Form.indexGrid.SelectedRowIndex = -1;
            Form.indexGrid.Pager.Refresh(tjParams);

            Form.detailsGrid.DataSource = null;
        }

        //找券 确定
        internal void doConfirm(object sender, EventArgs e) {
            IList rows = Form.detailsGrid.SelectedItems;
            UIUtils.CheckError(rows == null || rows.Count < 1, "没有选中优惠券明细！");


            StringBuilder sbBillId = new StringBuilder();
            StringBuilder sbId = new StringBuilder();
            // Both lists are comma-terminated and built in the same row order, so the n-th entry
            // of billids belongs with the n-th entry of ids. For example, two lines of bill 7 give
            // "7,7," and "31,32,".
            foreach (IHashObject dr in rows) {
                sbBillId.Append(dr.GetValue<string>("billnumberid") + ",");
                sbId.Append(dr.GetValue<string>("id") + ",");
            }
            IHashObject hashobj = new HashObject();
            hashobj["billids"] = sbBillId.ToString();
            hashobj["ids"] = sbId.ToString();
            // Taken from the page parameters; it falls back to 424 when the key is absent.
            hashobj["billtype"] = this.PageParams.GetValue<int>("billtype", 424);
            ReturnRowData = hashobj;

            Form.DoOk();
        }

        internal void doAfterDataBind(object sender, EventArgs e) {
            // Every detail row is selected after each data bind.
            Form.detailsGrid.SelectAll();

        }

        internal void OnIndexSelectAll(object sender, EventArgs e) {
            var rows = Form.indexGrid.SaveData();

            // With strBillIds "12,15," the test string is ",12,15,". Id 12 then matches ",12,",
            // but 1 or 2 do not.
            foreach (IHashObject dr in rows) {
                // Matches whole comma-separated ids in the collected string; matched rows are
                // marked and their ids appended again.
                if (dr.GetValue<string>("billnumberid") != null && ("," + strBillIds.ToString()).Contains("," + dr.GetValue<string>("billnumberid") + ",")) {
                    dr["chk"] = 1;
                    strBillIds.Append(dr.GetValue<string>("billnumberid") + ",");

                }
            }

            // Refreshes only when ids were collected. It starts from Clone() of the details grid's
            // current query parameters and overrides only billnumberid.
            if (!string.IsNullOrEmpty(strBillIds.ToString())) {
                var param = Form.detailsGrid.Pager.QueryParams.Clone();
                param["billnumberid"] = strBillIds;

                this.Form.detailsGrid.Pager.Refresh(param, () => {
                    Form.detailsGrid.SelectAll();
                });
            }
        }

        public CouponOldBillAction() : base() { }

        public CouponOldBillAction(CouponOldBillForm form) : base(form) { }

        protected override CouponOldBillForm CreateForm() {
            return GamlReader.LoadForm<CouponOldBillForm>("Coupon/CouponOldBill.gaml");
        }
    }
}
