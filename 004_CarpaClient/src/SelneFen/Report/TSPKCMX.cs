using System;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.BillRunner;
using SelneFen;
using SelneFen.Common;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace SelneFen.Report {

    public class TSPKCMX : CarpaClientScheme.Report.ReportPage<TSPKCMXServiceProxy> {
        #region Overrides of Page

        public override Int32 Limit() {
            return 383;
        }

        public override OperatorLimit LimitType() {
            return OperatorLimit.Report;
        }
        #endregion

        protected override System.Collections.Generic.IList<Column> AppendGridColumns() {
            MainForm.Grid.ConfigID = 534;

            System.Collections.Generic.IList<Column> extendColumns = new System.Collections.Generic.List<Column>();

            extendColumns.Add(HHColumn.VchTypeColumn("vfullname", "", "vchtype", true, true));
            extendColumns.Add(HHColumn.IntColumn("单据号", "vchcode", false, true));
            extendColumns.Add(HHColumn.TextColumn("单据编号", "number", true, true));
            extendColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            extendColumns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false));
            extendColumns.Add(HHColumn.QtyColumn("收入数量", "aqty", true, true));
            extendColumns.Add(HHColumn.QtyColumn("支出数量", "dqty", true, true));

            extendColumns.Add(HHColumn.QtyColumn("qty", "qty", false, true));

            // The running balance depends on row order, so sorting and expressions are turned off
            // for it.
            XWNumberColumn Sum = (XWNumberColumn)HHColumn.QtyColumn("结存数量", "qty1", true, true);
            Sum.AllowExpression = false;
            Sum.AllowSort = false;
            extendColumns.Add(Sum);



            return extendColumns;
        }


        #region handles
        internal void DoshowBill(Object sender, EventArgs e) {
            // -1 means no row is selected, so there is no document to open.
            if (MainForm.Grid.SelectedRowIndex == -1) return;
            ShowBillHelper.ShowBill(MainForm.Grid.SelectedRowData, BillOpenState.查看);

        }

        internal void DoBeforeBind(object sender, EventArgs e) {
            var ptypeid = PageParams.GetValue("ptypeid", "00000");

            // The last character of ptypeid is dropped before the cache lookup; with the default
            // "00000" the key becomes "0000". An id shorter than one character would make
            // Substring throw.
            MainForm.FindControl<TextLabel>("PLable").Text = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid.Substring(0, ptypeid.Length - 1), "pfullname").ToString();
        }

        internal void DoLoaded(object sender, EventArgs e) {
            var row = MainForm.Grid.FindRowData(0);

            // With no rows there is nothing to carry forward, so the balance shows zero.
            if (row == null) MainForm.FindControl<TextLabel>("Allowance").Text = "0";

            else {
                // The first row's balance already includes its own movement, so subtracting that
                // row's qty leaves the balance carried in before the first document; 12 after a
                // movement of 5 gives 7.
                decimal tempdecimal = FormatData.FormatQty(row.GetValue<decimal>("qty1") - row.GetValue<decimal>("qty"));

                MainForm.FindControl<TextLabel>("Allowance").Text = tempdecimal.ToString();
            }
            
            MainForm.Grid.AllowDistributing = true;
            MainForm.Grid.AllowGrouping = true;
            MainForm.Grid.AllowCollapse = true;

        }

        /// <summary>
        /// Double-click shares the button's path, including the empty-selection check.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e) {
            DoshowBill(sender, e);
        }




        #endregion
        #region Overrides of Form
        protected override void InitPage() {
            Form.Title = "账外库存明细账本";
            MainForm.PageTitle.Text = Form.Title;
            // The Name strings here must match the FindControl lookups in the handlers, or those
            // lookups will not find the labels.
            var PLable = new TextLabel { Name = "PLable", Label = "商    品:", Text = "", Width = 150 };
            MainForm.Controls.Add(PLable);
            MainForm.ThirdLeft.Items.Add(PLable);
            HPanel hp1 = new HPanel() { Width = 10 };
            MainForm.Controls.Add(hp1);
            MainForm.ThirdLeft.Items.Add(hp1);
            var Allowance = new TextLabel { Name = "Allowance", Label = "此前余量:", Text = "", Width = 150 };
            MainForm.Controls.Add(Allowance);
            MainForm.ThirdLeft.Items.Add(Allowance);

            var Bt = new GraspButton { Text = "查看单据", Name = "ShowBill" };
            Bt.Click += DoshowBill;
            MainForm.Controls.Add(Bt);

            MainForm.BottomLeft.Items.Add(Bt);



            // No footer is shown, since a sum of running balances would not be a total.
            MainForm.Grid.ShowFooter = false;

            // Handlers are attached once in InitPage; attaching them again would run each one
            // twice per event.
            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;

        }
        #endregion
    }
}
