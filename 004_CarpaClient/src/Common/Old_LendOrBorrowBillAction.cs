/*
 * Drives a two-grid picking dialog. The query fills grid with header rows, and grid1 shows the
 * detail rows of the header rows whose chk box is checked. Those rows' billnumberid values are
 * kept in strBillIds as a comma-separated list, together with the billtype of the row handled
 * last. Each change reloads grid1 through its pager and then preselects only the rows with
 * positive qty. Select-all on the chk column is bracketed by handlers that detach doChkChecked
 * during the toggle and then rebuild strBillIds once from the whole selection. doConfirm1 copies
 * the chosen rows and the current header id into the Return properties before DoOk, so the caller
 * reads them after the dialog ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using Carpa.Collections;

namespace CarpaClient.Common
{
    [CommonAttribute.ExtendMap]
    public class Old_LendOrBorrowBillAction : 
        Galbenia.Windows.Controls.PageAction<Old_LendOrBorrowBillForm, CarpaServer.Common.Proxy.Old_LendOrBorrowBillServiceProxy>
    {

        /// <summary>
        /// Detail rows chosen in grid1, set by doConfirm1 for the caller to read after the dialog
        /// closes.
        /// </summary>
        private System.Collections.IList returnRowData;

        /// <summary>
        /// Header rows selected in grid when doConfirm1 ran.
        /// </summary>
        private System.Collections.IList returnHeadData;
        public System.Collections.IList ReturnRowData
        {
            get
            {
                return this.returnRowData;
            }
            set
            {
                this.returnRowData = value;
            }
        }

        public System.Collections.IList ReturnHeadData
        {
            get
            {
                return this.returnHeadData;
            }
            set
            {
                this.returnHeadData = value;
            }
        }

        /// <summary>
        /// billnumberid of the header row that was current when the dialog was confirmed; 0 when none.
        /// </summary>
        public int ReturnBillNumberId { get; set; }

        /// <summary>
        /// Comma-separated billnumberid values of the checked header rows, such as "12,15".
        /// select-all rebuilds it, doChkChecked edits it one row at a time, and Search and
        /// selectAll clear it.
        /// </summary>
        public string strBillIds = string.Empty;
        /// <summary>
        /// Holds only the billtype of the last header row processed, not one value per id.
        /// </summary>
        public string billtype = string.Empty;
        public override void Initialize()
        {
            base.Initialize();
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.stype.IsReadOnly = true;
            this.Form.btypeid.IsReadOnly = true;
            this.Form.stype.IsVisible = SysData.IfSType;
            this.Form.grid.Columns["stypeid"].IsVisible = SysData.IfSType;
            // Wiring both events lets the Before handler detach the per-row handler and the After
            // handler restore it around a select-all toggle.
            var col = this.Form.grid.FindColumn("chk") as Galbenia.Windows.Controls.MultiSelectColumn;
            col.AfterToggleSelectAll += column_AfterToggleSelectAll;
            col.BeforeToggleSelectAll += column_BeforeToggleSelectAll;
            
        }
        public Old_LendOrBorrowBillAction(Old_LendOrBorrowBillForm form)
            : base(form)
        {
        }
        public Old_LendOrBorrowBillAction()
        {
        }
        
        protected override Old_LendOrBorrowBillForm CreateForm()
        {
          
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<Old_LendOrBorrowBillForm>("Common/Old_LendOrBorrowBill.gaml");
        }

        /// <summary>
        /// Without this, every row flipped by select-all would run doChkChecked and trigger its own
        /// grid1 reload.
        /// </summary>
        public void column_BeforeToggleSelectAll(object sender, Galbenia.Windows.Controls.MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as Galbenia.Windows.Controls.MultiSelectColumn).Change -= doChkChecked;
        }

        public void column_AfterToggleSelectAll(object sender, Galbenia.Windows.Controls.MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            // Rebuilt from scratch from the current selection: selected rows with ids 12 and 15
            // give "12,15". The first id is appended without a leading comma.
            System.Text.StringBuilder _sbresult = new StringBuilder();
            System.Collections.IList mySelectedItems = this.Form.grid.SelectedItems;
            foreach (IHashObject _row in mySelectedItems)
            {
                if (_sbresult.ToString() == "")
                {
                    _sbresult.Append(_row.GetValue<string>("billnumberid"));
                }
                else
                {
                    _sbresult.Append("," + _row.GetValue<string>("billnumberid"));
                }

                // Overwritten on each pass, so only the last selected row's billtype is sent.
                billtype = _row["billtype"].ToString();
            }
            strBillIds = _sbresult.ToString();
            IHashObject PageParams = new HashObject();
            // These are the same pager keys that doConfirm and doChkChecked use for grid1.
            PageParams["billnumberid1"] = strBillIds;
            PageParams["billType1"] = billtype;
            // A null product filter is sent as an empty string.
            PageParams["ptypeid"] = this.Form.ptypeid.Value != null ? this.Form.ptypeid.Value.ToString() : "";
            // Runs once grid1 has reloaded: it selects every row and then clears the selection at
            // position i where qty is zero or negative. For qty values 3, 0 and -1, only the first
            // entry is meant to stay selected.
            this.Form.grid1.Pager.Refresh(PageParams, () =>
                                                              {
                                                                  this.Form.grid1.SelectAll();
                                                                  IList myrows = this.Form.grid1.SelectedItems;
                                                                  for (int i = 0; i < myrows.Count; i++)
                                                                  {
                                                                      if (((HashObject)(myrows[i])).GetValue<decimal>("qty") <= 0) this.Form.grid1.SetRowSelected(i, false);
                                                                  }

                                                              }
                                                             );
            (sender as Galbenia.Windows.Controls.MultiSelectColumn).Change += doChkChecked;
        }

        /// <summary>
        /// 确定(明细)，返回明细表数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doConfirm1(object sender, EventArgs e)
        {
            // An empty detail selection is reported as an error through CheckError.
            IList reData = this.Form.grid1.SelectedItems;
            Galbenia.Windows.Common.UIUtils.CheckError(reData.Count <= 0, "没有选中商品 ！");

            this.ReturnRowData = reData;
            this.ReturnHeadData = this.Form.grid.SelectedItems; 
            IHashObject headRow = this.Form.grid.SelectedRowData;
            // Falls back to 0 when there is no current header row or when it has no billnumberid.
            this.ReturnBillNumberId = headRow == null ? 0 : headRow.GetValue<int>("billnumberid", 0);
            // Called last so that all three Return properties are already set when the dialog
            // ends.
            this.Form.DoOk();
        }

        /// <summary>
        /// 确定（列表）
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            // Loads details for the current header row only. It does not change strBillIds,
            // applies no product filter, and leaves rows with qty at or below zero selected.
            IHashObject myrow = this.Form.grid.SelectedRowData;
            if (myrow == null) return;
            if (myrow.ContainsKey("billnumberid") && myrow["billnumberid"] != null)
            {
                IHashObject PageParams1 = new HashObject();
                PageParams1["billnumberid1"] = myrow["billnumberid"];
                PageParams1["billType1"] = myrow["billtype"];
                this.Form.grid1.Pager.Refresh(PageParams1, () => { this.Form.grid1.SelectAll(); });
            }
        }

        /// <summary>
        /// 查询
        /// </summary>
        public void doSearch(object sender, EventArgs e)
        {
            // Both dates must be entered before querying.
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(this.Form.startDate.Text), "请输入开始日期！");
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(this.Form.endDate.Text), "请输入结束日期！");
            this.Search();
        }
        /// <summary>
        /// 查询条件逻辑处理
        /// </summary>
        private void Search()
        {
            IHashObject PageParams = new HashObject();
            PageParams["startDate"] = this.Form.startDate.Value;
            PageParams["endDate"] = this.Form.endDate.Value;
            PageParams["btypeid"] = this.Form.btypeid.Value;
            PageParams["etypeid"] = this.Form.etypeid.Value;
            PageParams["ktypeid"] = this.Form.ktypeid.Value;
            PageParams["ptypeid"] = this.Form.ptypeid.Value;
            // The checker id comes from the Value of the checkeFullName control.
            PageParams["checketypeid"] = this.Form.checkeFullName.Value;
            PageParams["areatypeid"] = this.Form.areatypeid.Value;
            // After the header grid reloads, the old checks no longer match any row, so the id
            // list is cleared.
            this.Form.grid.Pager.Refresh(PageParams, () => { strBillIds = ""; });
            IHashObject PageParams1 = new HashObject();
            // Empty ids reload grid1 with no chosen bills.
            PageParams1["billnumberid1"] = "";
            PageParams1["billType1"] = "";
            this.Form.grid1.Pager.Refresh(PageParams1,()=>{this.Form.grid1.SelectAll();});
        }

        /// <summary>
        /// 关闭
        /// </summary>
        public void doEsc(object sender, EventArgs e)
        {
            this.Form.Close();
        }
        public void doLoaded(object sender, EventArgs e)
        {
            // Sets the stype control from the server context values stypeid and sfullname.
            this.Form.stype.Value = this.ServerContext["stypeid"];
            this.Form.stype.Text = this.ServerContext["sfullname"].ToString();
        }

        /// <summary>
        /// 多选
        /// </summary>
        public void doChkChecked(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // While grid1 is still loading, the check change is undone by restoring OldValue, so
            // the header checks stay in step with the detail list being fetched.
            if (this.Form.grid1.Pager.IsLoading)
            {
                e.Value = e.OldValue;
            }
            else
            {
                IHashObject RowData = this.Form.grid.SelectedRowData;
                // Reads chk from the grid's current row and treats it as the row that was toggled.
                if (RowData.GetValue<bool>("chk"))
                {
                    if (strBillIds != "") strBillIds += "," + RowData["billnumberid"].ToString();
                    else strBillIds = RowData["billnumberid"].ToString();
                    billtype = RowData["billtype"].ToString();
                }
                else
                {
                    // Wrapping the list in commas makes the replace match whole ids only. Example:
                    // "12,15,18" becomes ",12,15,18,", replacing ",15," with "," gives ",12,18,",
                    // and trimming gives "12,18". This way, removing 5 cannot alter 15.
                    strBillIds = "," + strBillIds.ToString() + ",";
                    strBillIds = strBillIds.Replace("," + RowData["billnumberid"].ToString() + ",", ",").Trim(',');
                    billtype = RowData["billtype"].ToString();
                }
                IHashObject PageParams = new HashObject();
                PageParams["billnumberid1"] = strBillIds;
                PageParams["billType1"] = billtype;
                PageParams["ptypeid"] = this.Form.ptypeid.Value != null ? this.Form.ptypeid.Value.ToString() : "";
                this.Form.grid1.Pager.Refresh(PageParams, () =>
                {
                    this.Form.grid1.SelectAll();
                    IList myrows = this.Form.grid1.SelectedItems;
                    for (int i = 0; i < myrows.Count; i++)
                    {
                        if (((HashObject)(myrows[i])).GetValue<decimal>("qty") <= 0) this.Form.grid1.SetRowSelected(i, false);
                    }

                }
                                                             );
            }
        }

        /// <summary>
        /// 全选
        /// </summary>
        public void selectAll(object sender, EventArgs e)
        {
            try
            {
                IHashObject PageParams = new HashObject();
                PageParams["billnumberid1"] = "";
                PageParams["billType1"] = "";
                // Clears the id list and reloads grid1 with empty ids.
                strBillIds = "";
                this.Form.grid1.Pager.Refresh(PageParams, () =>
                                                              {
                                                                  this.Form.grid1.SelectAll();
                                                              }
                                                             );
            }
            catch { }

        }

        /// <summary>
        /// 选择商品全选
        /// </summary>
        public void selectAllPtype(object sender, EventArgs e)
        {
            // Selects rows in grid1 without reloading it.
            this.Form.grid1.SelectAll(); 
        }

    }
}
