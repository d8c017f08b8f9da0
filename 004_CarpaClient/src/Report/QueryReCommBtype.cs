/*
 * Shows goods held per trading partner and product in one of two modes read from
 * PageParams["mode"]: 1 selects 委托, and any other value or a missing key selects 受托. The mode
 * picks the returned limit value, the grid config, the column headers, the title and the
 * permission that guards the amount columns. The query button merges a modal filter's result into
 * PageParams and reloads the current page, reselecting the old row. The ledger button, or a double
 * click on a row whose sonnum is 0, asks for a date range. It then opens a BookReComm page filled
 * from the selected row and mode-specific constants.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Input;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using CarpaServer.Common.Proxy;
using GraspControls;
using GraspControls.Tc;

namespace CarpaClient.Report
{
    public class QueryReCommBtype : ReportPage<QueryReCommBtypeServiceProxy>
    {
        private bool IsEntrust
        {
            get
            {
                return PageParams.GetValue<int>("mode", 0) == 1;
            }
        }

        public override int Limit()
        {
            int limit = IsEntrust ? 301 : 297;
            return limit;
        }

        protected override IList<Column> AppendGridColumns()
        {
            MainAction.isTree = false;
            IList<Column> gridColumns = new List<Column>();


            if (!IsEntrust)
            {
                MainForm.Grid.ConfigID = 300;
            }
            else
            {
                MainForm.Grid.ConfigID = 301;   
            }
            // The mode word is placed in each quantity and amount header, e.g. "本期委托库存数量" in 委托
            // mode.
            string pmode = IsEntrust ? "委托" : "受托";
            gridColumns.Add(HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid",
                                                 true, true));
            gridColumns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid",
                                                 true, true));
            gridColumns.Add(HHColumn.QtyColumn(string.Format("本期{0}库存数量", pmode), "qty", true,
                                                 true));
            gridColumns.Add(HHColumn.TotalColumn(string.Format("本期{0}库存金额", pmode), "total",
                                                 true, true));
            gridColumns.Add(HHColumn.QtyColumn(string.Format("期末{0}库存数量", pmode), "endqty", true,
                                                 true));
            gridColumns.Add(HHColumn.TotalColumn(string.Format("期末{0}库存金额", pmode), "endtotal",
                                                 true, true));
            return gridColumns;
        }
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            var action = new InputBasePageAction();
            action.Form.Ptype.Mode = Tc.GraspSelectorManager.FindSelector("ptype", "palltypemode").Clone();
            action.Form.Ptype.Mode.Units.Add(SelectorUnit.BeginFilterDate);
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.MasterDetail;
            mode.Units.Add(InputUnit.BeginFilterDate);
            if (!IsEntrust)  //受托单位
            {
                // In 受托 mode the selector mode is replaced by one looked up from the field's own
                // type and mode names, so the cloned mode and its BeginFilterDate unit apply only
                // in 委托 mode. The mentype filter "1" is added only when SysData.MenType is 1.
                action.Form.Ptype.Mode = Tc.GraspSelectorManager.FindSelector(action.Form.Ptype.TypeName, action.Form.Ptype.ModeName);
                if (SysData.MenType == 1)
                {
                    action.Form.Ptype.Mode.Param["mentype"] = "1";
                }
            }
            mode.Units.Add(InputUnit.ComboFilter);
            mode.Lable.Add(InputUnit.BeginEndFilterDate);
            mode.Lable.Add(InputUnit.BeginFilterDate);
            mode.Lable.Add(InputUnit.ComboFilter);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                action.result.CopyTo(PageParams);
                // Row and page are read after the result is merged but before RefreshPage, so the
                // reload stays on the same page and reselects the row at the old index.
                int rowindex = MainForm.Grid.SelectedRowIndex;
                int pageindex = MainForm.Grid.Pager.PageIndex; 
                MainForm.Grid.Pager.RefreshPage(
                    PageParams, pageindex,
                    () => ReportCommon.SelectOldIndex(MainForm.Grid, rowindex)
                );
                MainAction.UpdateLable(PageParams);
            };
            action.ExecuteModal();
        }
        internal void DoDetail(object sender, EventArgs e)
        {
            // Needs a checked grid row and permission 314 for viewing; if either fails, the method
            // returns without opening any dialog.
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            if (!LimitUtils.Limit(314, OperatorLimit.View, 1)) { return; }

            var action = new InputBasePageAction();
            InputMode mode = new InputMode();
            mode.DataMode = InputDataMode.MasterDetail;
            mode.Lable.Add(InputUnit.BeginEndFilterDate);
            action.PageParams["mode"] = mode;
            action.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                // The selected row is read when OK is pressed, not when the ledger button was
                // clicked.
                var data = MainForm.Grid.SelectedRowData;
                var reParam = action.result;
                // All mode-dependent values switch together on IsEntrust: 7, "CBP" and
                // "9999900002" in 委托 mode, and 3, "RBP" and "9999900003" otherwise. The row
                // supplies ptypeid and btypeid, and the remaining filters get fixed empty or
                // "00000" values.
                reParam["flag"] = IsEntrust ? 7 : 3;
                reParam["mode"] = IsEntrust ? "CBP" : "RBP";
                reParam["ktypeid"] = IsEntrust ? "9999900002" : "9999900003";
                reParam["atypeid"] = "";
                reParam["ptypeid"] = data.GetValue<string>("ptypeid");
                reParam["btypeid"] = data.GetValue<string>("btypeid");
                reParam["etypeid"] = "";
                reParam["dtypeid"] = "00000";
                reParam["ztypeid"] = "00000";
                reParam["period"] = "PERIOD";
                reParam["ktypeid2"] = "00000";
                reParam["vchtype"] = 0;
                reParam["operator"] = UserInfo.UserID;
                // The parameters are copied into a new BookReComm page before it is opened as an
                // MDI child.
                var page = new BookReComm();
                reParam.CopyTo(page.PageParams);
                page.ExecuteMDI();
            };
            action.ExecuteModal();
        }

        internal void DoBeforeBind(object sender, EventArgs e)
        {
            CheckLimit();
        }

        private void CheckLimit()
        {
            // Each mode checks its own view permission, 403 for 受托 and 846 for 委托. Without it, the
            // total and endtotal columns are passed to ReplaceToMack.
            if ((!IsEntrust && !LimitUtils.Limit(403, OperatorLimit.View)) || (IsEntrust && !LimitUtils.Limit(846, OperatorLimit.View)))
            {
                ReportCommon.ReplaceToMack(MainForm.Grid, "total", "endtotal");
            }
        }
        internal void DoLoaded(object sender, EventArgs e)
        {
            ReportCommon.SetFBBGridMenuFFH(MainForm.Grid);//右键菜单内容设置
        }
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(MainForm.Grid)) { return; }
            var row = MainForm.Grid.SelectedRowData;
            // Only rows with sonnum 0 open the ledger; for other rows the double click does
            // nothing here.
            if (row.GetValue<int>("sonnum") == 0)
            {
                this.DoDetail(sender, e);
            }
        }

        protected override void InitPage()
        {
            // The title depends on the mode, so PageParams must hold "mode" before InitPage runs
            // for the 委托 title to appear.
            Form.Title = IsEntrust ? "委托客户商品查询" : "受托供应商商品查询";
            MainForm.PageTitle.Text = Form.Title;

            GraspButton querBtn = new GraspButton() { Text = "查询条件", Name = "ConditionQuery" };
            querBtn.Click += DoConditionQuery;
            Form.Controls.Add(querBtn);
            MainForm.BottomLeft.Items.Add(querBtn);

            GraspButton bookBtn = new GraspButton() { Text = "明细账本", Name = "Detail" };
            bookBtn.Click += DoDetail;
            Form.Controls.Add(bookBtn);
            MainForm.BottomLeft.Items.Add(bookBtn);

            MainForm.Grid.BeforeDataBind += DoBeforeBind;
            MainForm.Grid.Loaded += DoLoaded;
            MainForm.Grid.RowDoubleClick += DoRowDoubleClick;
        }
    }
}
