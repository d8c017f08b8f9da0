/*
 * Runs a dialog where a "sideqty" amount is split across storage locations (sltype) held in
 * MainGrid. Initialize builds two linked location selector columns plus a summed "slsideqty"
 * column, then gives the selectors a mode that carries the page's "ktypeid". When locations are
 * chosen, DoBindDataSelf merges them into the grid from the selected row onward, drops any already
 * used on another row and queues one message per duplicate. DoSlQtyChange keeps the SideQty text
 * equal to the column total. DoConfirmClick checks the chosen locations through Service.CheckSL,
 * then stores the grid data in PageParams["sideqtydetails"] and closes via DoOk.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using GraspControls;
using GraspControls.Tc;
using Galbenia.Windows.Common;
using CarpaClient;
using CarpaClient.Vch;

namespace CarpaClient.Init
{
    /// <summary>
    /// Page action pairing ModifySideQtySLForm with ModifySideQtySLServiceProxy; the parameterless
    /// constructor leaves form creation to CreateForm.
    /// </summary>
    public class ModifySideQtySLAction : PageAction<ModifySideQtySLForm, ModifySideQtySLServiceProxy>
    {
        public ModifySideQtySLAction(ModifySideQtySLForm form)
            : base(form)
        {

        }

        public ModifySideQtySLAction() { }

        protected override ModifySideQtySLForm CreateForm()
        {
            // Builds the form from its gaml layout rather than from code.
            return GamlReader.LoadForm<ModifySideQtySLForm>("Init/ModifySideQtySL.gaml");
        }

        public override void  Initialize()
        {
            base.Initialize();
            // Order matters: InitSeletorMode looks up the columns added here, so running it first
            // would leave their modes unchanged.
            InitSLColumns();
            InitSeletorMode();
            initForm();
        }

        private void initForm()
        {
            // Shows the incoming "sideqty" page parameter, or 0 when absent, before any rows are
            // edited.
            this.Form.SideQty.Text = FormatData.DecimalToString(this.PageParams.GetValue<decimal>("sideqty", 0));
        }

        private void InitSLColumns()
        {
            // One cloned mode with the Target unit removed is shared by both selector columns, so
            // a change to it affects both.
            SelectorMode newMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
            newMode.Units.Remove(SelectorUnit.Target);

            Column selectionColumn;

            var slwusercode = new GraspXWSelectorColumn()
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "货位编号",
                DataField="slusercode",
                Width=new DataGridLength(120),
                Mode=newMode
            };
            ((CarpaClient.Tc.GraspSelector)slwusercode.Selector).bindDataSelf += this.DoBindDataSelf;
            var xx = slwusercode.Selector as CarpaClient.Tc.GraspSelector;
            xx.selectorCollForTc += (bool isEnterPrice) =>
            {
                UpdateTcMode(slwusercode,isEnterPrice);
            };
            this.Form.MainGrid.Columns.Add(slwusercode);


            var slfullname = new GraspXWSelectorColumn()
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "货位全名",
                DataField = "slfullname",
                Width = new DataGridLength(150),
                Mode = newMode
            };
            ((CarpaClient.Tc.GraspSelector)slfullname.Selector).bindDataSelf += this.DoBindDataSelf;
            var xx1 = slfullname.Selector as CarpaClient.Tc.GraspSelector;
            xx1.selectorCollForTc += (bool isEnterPrice) =>
            {
                UpdateTcMode(slfullname, isEnterPrice);
            };
            this.Form.MainGrid.Columns.Add(slfullname);



            // Quantity column whose edits trigger DoSlQtyChange, with its footer showing the
            // column sum.
            selectionColumn = CarpaClient.Common.HHColumn.GraspQtyColumn("副单位数量", "slsideqty", true, false);//副单位数量
            selectionColumn.Change += new EventHandler<ColumnChangeEventArgs>(DoSlQtyChange);
            selectionColumn.SummaryKind = ColumnSummaryKind.Sum;
            this.Form.MainGrid.Columns.Add(selectionColumn);

        }

        /// <summary>
        /// Called when a selector asks for its mode to be refreshed; only the slfullname and
        /// slusercode columns of MainGrid get a freshly cloned mode, again without Target, filtered
        /// by the current "ktypeid" and with SearchType reset to 0.
        /// </summary>
        protected void UpdateTcMode(GraspXWSelectorColumn column, bool isEnterPrice)
        {
            if ((column.OwningGrid).Name == "MainGrid")
            {
                bool isNull = ClientBillUtils.GetRowIsNull(column, "slfullname", "slusercode");
                if (column.DataField == "slfullname" || column.DataField == "slusercode")
                {
                    column.Mode = CarpaClient.Tc.GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                    column.Mode.Units.Remove(SelectorUnit.Target);
                    column.Mode.KtypeId = PageParams.GetValue<string>("ktypeid");
                    column.SearchType = 0;
                }
            }
        }

        private void InitSeletorMode()
        {
            // Replaces the mode from InitSLColumns with a clone carrying "ktypeid" (empty when the
            // parameter is absent), so lookups are limited to that value.
            SelectorMode newMode = CarpaClient.Tc.GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
            newMode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);

            var slusercode = (this.Form.MainGrid.Columns["slusercode"]) as GraspXWSelectorColumn;
            var slfullname = (this.Form.MainGrid.Columns["slfullname"]) as GraspXWSelectorColumn;
            // Both columns must be found, or neither is changed.
            if (slusercode != null && slfullname != null)
            {
                slfullname.Mode = slusercode.Mode = newMode;
            }
        }

        public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList data, bool isSelected)
        {
            // An empty or null selection leaves the grid untouched.
            if (data == null || data.Count == 0)
            {
                return;
            }

            XWGrid MainGrid = this.Form.MainGrid;
            var dataList = new HashObjectList();
            var errorList = new List<string>();
            var oldData = MainGrid.SaveData();
            var selectRowIndex = MainGrid.SelectedRowIndex;
            //需要替换原始数据则 selectRowIndex 更新为替换后的行值
            foreach (var da in data)
            {
                var isHaveDo = false;
                // A new location starts with quantity 0 unless it matches a row already in the
                // grid.
                da["slsideqty"] = 0;
                foreach (IHashObject od in oldData)
                {
                    // Rows match only when both full name and user code are equal.
                    if (da.GetValue<string>("slfullname", string.Empty) == od.GetValue<string>("slfullname", string.Empty)
                        && da.GetValue<string>("slusercode", string.Empty) == od.GetValue<string>("slusercode", string.Empty))
                    {
                        da["slsideqty"] = od.GetValue<decimal>("slsideqty", 0);
                        // The focus target moves to the matched row even when that match is
                        // rejected below.
                        selectRowIndex = od.GetValue<int>("__rowIndex", 0);
                        // A match on the selected row itself keeps its quantity and is rewritten
                        // in place; a match on any other row is a duplicate and is skipped.
                        // Example: rows 0=A and 1=B with row 1 selected, user picks A and C, so A
                        // raises one error, C is written to row 1, and focus goes to row 0.
                        if (od.GetValue<int>("__rowIndex", 0) != MainGrid.SelectedRowIndex)
                        {
                            var errorStr = string.Format("{0}【{1}】与{0}【{1}】重复，选择失败，请重新选择！",
                           "货位", da.GetValue<string>("slfullname", string.Empty));
                            errorList.Add(errorStr);
                            isHaveDo = true;
                            break;
                        }
                    }
                }
                if (isHaveDo == false)
                {
                    dataList.Add(da);
                }
            }

            BindRowData(MainGrid, dataList);
            ShowError(errorList, 0);
            // Selection and focus are deferred through the dispatcher so they apply after the grid
            // has taken the new rows.
            this.Form.MainGrid.Dispatcher.BeginInvoke(() =>
            {
                this.Form.MainGrid.SetSelectedRowIndex(selectRowIndex, false);
                this.Form.MainGrid.FocusSelectedRowColumn("slsideqty");
            });
        }

        /// <summary>
        /// Shows errorList[rowCount] and, when that box closes, calls itself with rowCount + 1, so
        /// several duplicates appear one box at a time; an empty list shows nothing.
        /// </summary>
        private void ShowError(IList<string> errorList, int rowCount)
        {
            MessageBoxShowClosedHandler handler = null;
            if (errorList.Count - 1 >= rowCount)
            {
                var errorStr = errorList[rowCount];
                if (handler == null)
                {
                    handler = () =>
                    {
                        ShowError(errorList, rowCount + 1);
                    };
                }
                MessageBox.Show(errorStr, handler);
            }
        }

        public void BindRowData(XWGrid grid, IHashObjectList list)
        {
            if (list.Count == 0)
            {
                return;
            }

            // The form stays disabled while rows are rewritten and is re-enabled on normal exit
            // and before rethrowing a CheckCanAppend failure.
            this.Form.IsTemporaryDisabled = true;
            int rowIndex = grid.SelectedRowIndex;

            foreach (IHashObject data in list)
            {
                // Entries with "sonnum" above 0 are skipped without taking a row.
                if (data.GetValue<int>("sonnum", 0) > 0)
                {
                    continue;
                }
                try
                {
                    grid.CheckCanAppend();
                }
                catch (Exception)
                {
                    this.Form.IsTemporaryDisabled = false;
                    throw;
                }

                // Rows are overwritten from the selected row downward, never appended; entries
                // beyond the last row are dropped.
                if (rowIndex >= grid.RowCount)
                {
                    break;
                }

                if (rowIndex < 500
                    && rowIndex < grid.RowCount - 1)
                {
                    grid.ModifyRowData(rowIndex, data, true);
                }
                else if (rowIndex == 499 && rowIndex == grid.RowCount - 1)
                {
                    grid.ModifyRowData(rowIndex, data, true);
                }
                else
                {
                    grid.ModifyRowData(rowIndex, data, true);
                }

                rowIndex++;
            }
            this.Form.IsTemporaryDisabled = false;
        }

        private void DoSlQtyChange(object sender, ColumnChangeEventArgs e)
        {
            decimal sum = 0;
            var currentRowdata = this.Form.MainGrid.SelectedRowData;
            // A blank quantity in the selected row is stored as 0 so the row holds a number.
            if (currentRowdata.Count > 0 && string.IsNullOrEmpty(currentRowdata.GetValue<string>("slsideqty", string.Empty)))
            {
                currentRowdata["slsideqty"] = 0;
                this.Form.MainGrid.ModifySelectedRowData(currentRowdata);
            }
            IList rowdatas = this.Form.MainGrid.SaveData();
            // The total covers every row, not just the edited one; rows of 2.5, 1 and blank give
            // 3.5.
            foreach (IHashObject data in rowdatas)
            {
                sum += data.GetValue<decimal>("slsideqty", 0);
            }
            this.Form.SideQty.Text = FormatData.DecimalToString(sum);
        }

        /// <summary>
        /// A row missing either its user code or full name is cleared, and the total is recomputed;
        /// the null arguments are unused by DoSlQtyChange.
        /// </summary>
        internal void DoSLTypeSelectionBeforeChanged(object sender, EventArgs e)
        {
            var row = this.Form.MainGrid.SelectedRowData;
            if (row == null || row.Count == 0)
            {
                return;
            }
            var slUserCode = row.GetValue<string>("slusercode");
            var slFullName = row.GetValue<string>("slfullname");
            if (string.IsNullOrEmpty(slUserCode) || string.IsNullOrEmpty(slFullName))
            {
                this.Form.MainGrid.ClearSelectedRowData();
                DoSlQtyChange(null, null);
            }
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            IList source = this.Form.MainGrid.SaveData();
            var builder = new StringBuilder();
            foreach (IHashObject data in source)
            {
                // Builds a quoted, comma-separated id list; ids X and Y give "'X','Y'" after the
                // trailing comma is trimmed.
                builder.Append("'" + data.GetValue<string>("sltypeid") + "',");
            }
            string sltypeid = builder.ToString().TrimEnd(','); ;
            string token = this.Service.CheckSL(sltypeid);
            // A non-empty token from CheckSL names a location that no longer exists; its cached
            // sltype record supplies the full name for the error.
            if (!string.IsNullOrEmpty(token))
            {
                IHashObject obj2 = AppUtilsClient.GetbaseInfoCach("sltype", token);
                UIUtils.CheckError(true, string.Format("货位：{0} 已不存在，请重新选择！", obj2.GetValue<string>("slfullname", string.Empty)));
            }

            // The full grid data is handed back through the page parameters before DoOk closes the
            // form.
            this.PageParams["sideqtydetails"] = source;
            this.Form.DoOk();
        }


    }
}
