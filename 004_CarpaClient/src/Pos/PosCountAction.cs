/*
 * Runs a two-tab page for choosing POS bills and posting them. On each tab, the query button
 * checks that tab's dates and branch, then reloads that tab's grid. The settle action opens a
 * PosCountChangeAction dialog with the branch, the selected rows and a voucher type placed in its
 * PageParams. Tab 0 uses grid, startdate, enddate and Branch and always passes type 10. Tab 1 uses
 * grid1 and the fields ending in 1, and passes the BillType value. The shared PosBtn and the
 * select handlers act on whichever tab pgBody shows, and TabPageSelected points the report at that
 * tab's grid and fields.
 */
using System;
using System.Collections;
using System.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using Carpa.Collections;
using Galbenia.Windows.Controls.Primitives;

using CarpaServer.Pos.Proxy;
using System.ServiceModel;
using System.ServiceModel.Configuration;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.Pos
{
    public class PosCountAction : PageAction<PosCountForm, PosCountServiceProxy>
    {
        public PosCountAction(PosCountForm form)
            : base(form)
        {
        }

        public PosCountAction()
        {
        }

        protected override PosCountForm CreateForm()
        {
            // The form's layout and controls are loaded from the Pos/PosCount.gaml markup instead
            // of being built in code.
            return GamlReader.LoadForm<PosCountForm>("Pos/PosCount.gaml");
        }

        public override void Initialize()
        {
            // Base initialization runs first, so the BillType items already exist before one is
            // removed below.
            base.Initialize();

            if (AppUtils.IsJmOperator) {
                // The first BillType option is removed for these operators. BrChange later assigns
                // a new DataSource, so this removal lasts only until Branch1 changes.
                Form.BillType.Items.RemoveAt(0);
            }
        }
        //同步单据
        internal void doStat(object sender, EventArgs e)
        {
            // Checks run in this order: start date, end date, date order, then branch. The first
            // failure shows a message, moves focus to that control once the message is dismissed,
            // and stops the query.
            if (Form.startdate.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！", () =>
                {
                    Form.startdate.Focus();
                });
                return;
            }
            if (Form.enddate.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！", () =>
                {
                    Form.enddate.Focus();
                });
                return;
            }
            // Both values go through ToString and Convert.ToDateTime, so each value's string form
            // must parse as a date. A start later than the end is rejected and focus returns to
            // startdate.
            if (Convert.ToDateTime(Form.startdate.Value.ToString()) > Convert.ToDateTime(Form.enddate.Value.ToString()))
            {
                MessageBox.Show("开始日期不能大于结束日期！", () =>
                {
                    Form.startdate.Focus();
                });
                return;
            }
            if (Form.Branch.Text == "")
            {
                MessageBox.Show("请选择机构！", () =>
                {
                    Form.Branch.Focus();
                });
                return;
            }
            // The pager reloads with a clone of the SaveData result rather than the object itself.
            var data = Form.SaveData().Clone();
            Form.grid.Pager.Refresh(data);

        }
        //内部结存
        internal void PosCount(object sender, EventArgs e)
        {
            PosCount();
        }
        internal void PosCount() {
            // An empty grid returns silently, with no message, before the selection is read.
            if (Form.grid.RecordCount == 0)
                return;

            IList selectIds = Form.grid.SelectedItems;

            if (selectIds.Count == 0 || selectIds == null)
            {
                MessageBox.Show("请选择需要结存过账的单据！");
                return;
            }
            var row = Form.grid.SelectedRowData;
            var action = new PosCountChangeAction();
            // The branch id is passed under the key ctypeid here but under ctypeid1 in
            // PosCountOther, so the dialog gets a different key depending on the tab.
            action.PageParams["ctypeid"] = Form.Branch.Value;
            action.PageParams["cfullname"] = Form.Branch.Text;
            action.PageParams["SelectedItems"] = selectIds;
            action.PageParams["vchtype"] = 10;//10表示内部结存

            // The Cancel and Closing handlers are attached after ExecuteModal. Each one refreshes
            // grid, which is found by name, and calls Refresh with no argument, unlike doStat.
            action.ExecuteModal();
            var frm = action.Form;
            frm.Cancel += (sender1, e1) =>
            {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
            frm.Closing += (sender1, e1) =>
            {
                Form.GetControl<DataGrid>("grid").Pager.Refresh();
            };
        }
        //全选
        internal void SelectAll(object sender, EventArgs e)
        {
            // Tab 0 selects every row in grid and tab 1 every row in grid1. Any other tab index
            // does nothing.
            if (Form.pgBody.SelectedTabIndex == 0)
            {
                Form.grid.SelectAll();
            }
            else if (Form.pgBody.SelectedTabIndex == 1)
            {
                Form.grid1.SelectAll();
            }
        }
        //反选
        internal void CancelSelectAll(object sender, EventArgs e)
        {
            if (Form.pgBody.SelectedTabIndex == 0)
            {
                // Clears the selection in the grid of the visible tab. Like SelectAll, it ignores
                // tab indexes other than 0 and 1.
                Form.grid.DeselectAll();
            }
            else if (Form.pgBody.SelectedTabIndex == 1)
            {
                Form.grid1.DeselectAll();
            }
        }

        //下拉选择后按钮显示
        internal void BillTypeChanged(object sender, EventArgs e)
        {
            // Convert.ToInt32 turns a null value into 0, which falls into the first label. Values
            // 0 and 1 give the posting label, 2 and 3 give the order label, and any other value
            // leaves the caption unchanged.
            switch (Convert.ToInt32(Form.BillType.Value))
            {
                case 0:
                case 1:
                    Form.PosBtn.Text = "结存过账";
                    break;
                case 2:
                case 3:
                    Form.PosBtn.Text = "订单结存";
                    break;
                default:
                    break;
            }

        }


        //同步单据
        internal void doStatOther(object sender, EventArgs e)
        {
            // Same checks as doStat, applied to the tab 1 controls startdate1, enddate1 and
            // Branch1.
            if (Form.startdate1.Value == null)
            {
                MessageBox.Show("请正确设置开始日期！", () =>
                {
                    Form.startdate1.Focus();
                });
                return;
            }
            if (Form.enddate1.Value == null)
            {
                MessageBox.Show("请正确设置结束日期！", () =>
                {
                    Form.enddate1.Focus();
                });
                return;
            }
            if (Convert.ToDateTime(Form.startdate1.Value.ToString()) > Convert.ToDateTime(Form.enddate1.Value.ToString()))
            {
                MessageBox.Show("开始日期不能大于结束日期！", () =>
                {
                    Form.startdate1.Focus();
                });
                return;
            }
            if (Form.Branch1.Text == "")
            {
                MessageBox.Show("请选择机构！", () =>
                {
                    Form.Branch1.Focus();
                });
                return;
            }
            var data = Form.SaveData().Clone();
            // Only grid1 is reloaded, so the tab 0 results stay as they were.
            Form.grid1.Pager.Refresh(data);
        }


        //补货退货过内部结
        internal void PosCountOther(object sender, EventArgs e)
        {
            PosCountOther();
        }
        internal void PosCountOther()
        {
            if (Form.grid1.RecordCount == 0)
                return;

            IList selectIds = Form.grid1.SelectedItems;

            if (selectIds.Count == 0 || selectIds == null)
            {
                MessageBox.Show("请选择需要结存过账的单据！");
                return;
            }
            var row = Form.grid1.SelectedRowData;
            var action = new PosCountChangeAction();
            action.PageParams["ctypeid1"] = Form.Branch1.Value;
            action.PageParams["cfullname"] = Form.Branch1.Text;
            action.PageParams["SelectedItems"] = selectIds;
            // The voucher type here is the chosen BillType value, 0 to 3 from the lists in
            // BrChange, not the fixed 10 that PosCount passes.
            action.PageParams["vchtype"] = Form.BillType.Value;

            action.ExecuteModal();
            var frm = action.Form;
            frm.Cancel += (sender1, e1) =>
            {
                // Either way the dialog ends, grid1 is refreshed, mirroring PosCount for the
                // second tab.
                Form.GetControl<DataGrid>("grid1").Pager.Refresh();
            };
            frm.Closing += (sender1, e1) =>
            {
                Form.GetControl<DataGrid>("grid1").Pager.Refresh();
            };

        }

        //内部结存 订单结存 事件
        internal void PosCountBtn(object sender, EventArgs e)
        {
            // The button is shared by both tabs, so the tab index decides which settle path runs
            // and which grid's selection is used.
            if (Form.pgBody.SelectedTabIndex == 0)
            {
                PosCount();
            }
            else if (Form.pgBody.SelectedTabIndex == 1)
            {
                PosCountOther();
            }
        }
        //TabPage选中事件
        internal void TabPageSelected(object sender, EventArgs e)
        {
            var sel = sender as PageControl;
            // Tab 1 points the report at grid1. Tab 0 and every other index point it at grid,
            // together with the matching field visibility.
            switch (sel.SelectedTabIndex)
            {
                case 0: {
                        Form.Report.Grid = "grid"; SetReportFieldsMode(0); break;
                };
                case 1:
                    {
                        Form.Report.Grid = "grid1"; SetReportFieldsMode(1); break;
                };

                default:
                    {
                        Form.Report.Grid = "grid"; SetReportFieldsMode(0); break;
                };

            }
            // Tab 0 always shows the posting caption. Any other tab takes its caption from
            // BillType through BillTypeChanged, so tab 1 shows the order label when BillType is 2
            // or 3.
            if (Form.pgBody.SelectedTabIndex == 0)
                 {
                 Form.PosBtn.Text = "结存过账";
            }
            else {
                BillTypeChanged(sender,e);
            }
                
        }

        private void SetReportFieldsMode(int mode)
        {
            // Mode 0 shows the tab 0 filters in the report and hides those of tab 1, BillType
            // included. Any other mode does the reverse. BillType has no counterpart on tab 0.
            if (mode == 0)
            {
                Form.startdate.ReportVisible = true;
                Form.enddate.ReportVisible = true;
                Form.Branch.ReportVisible = true;
                Form.PosName.ReportVisible = true;

                Form.startdate1.ReportVisible = false;
                Form.enddate1.ReportVisible = false;
                Form.Branch1.ReportVisible = false;
                Form.PosName1.ReportVisible = false;
                Form.BillType.ReportVisible = false;
            }
            else
            {
                Form.startdate1.ReportVisible = true;
                Form.enddate1.ReportVisible = true;
                Form.Branch1.ReportVisible = true;
                Form.PosName1.ReportVisible = true;
                Form.BillType.ReportVisible = true;

                Form.startdate.ReportVisible = false;
                Form.enddate.ReportVisible = false;
                Form.Branch.ReportVisible = false;
                Form.PosName.ReportVisible = false;
            }
        }

        internal void BrChange(object sender, EventArgs e)
        {
            // Null is checked first so ToString never runs on a null value. AppUtils.Left takes
            // the first five characters of the Branch1 value for the comparison.
            if (Form.Branch1.Value != null && AppUtils.Left(Form.Branch1.Value.ToString(), 5).Equals("00004"))
            {
                // For this branch prefix the list has three options starting at value 1, and
                // option 0 is left out.
                var dSource = new HashObjectList();
                dSource.Add(new string[] { "value", "text" }, new object[] { 1, "调拨单" });
                dSource.Add(new string[] { "value", "text" }, new object[] { 2, "补货申请单" });
                dSource.Add(new string[] { "value", "text" }, new object[] { 3, "退货申请单" });
                Form.BillType.DataSource = dSource;
                // Selecting index 0 makes the current value 1 for the prefixed branch.
                Form.BillType.SelectedIndex = 0;
            }
            else
            {
                // Other branches get all four options, values 0 to 3.
                var dSource = new HashObjectList();
                dSource.Add(new string[] { "value", "text" }, new object[] { 0, "调配单" });
                dSource.Add(new string[] { "value", "text" }, new object[] { 1, "调拨单" });
                dSource.Add(new string[] { "value", "text" }, new object[] { 2, "补货申请单" });
                dSource.Add(new string[] { "value", "text" }, new object[] { 3, "退货申请单" });
                Form.BillType.DataSource = dSource;
                // Here index 0 is value 0, so the BillType value after a branch change depends on
                // which list was built.
                Form.BillType.SelectedIndex = 0;
            }
        }


    }
}
