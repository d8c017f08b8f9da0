/*
 * Two lookup selectors for grids on the POS info and coupon info forms. Each reads the selected
 * tab's TabIndex to choose a type flag, resolves a typed code or a pick from a selector page
 * through a service proxy, and rebuilds the owning grid from the rows the service returns.
 * Pressing Enter looks the code up directly; the button fills SelectorPageParams and points the
 * edit at the SearchMoreInfo page, whose pick comes back through DoSelectorSelected. The grid
 * snapshot from SaveData is validated by the server, and when returnvalue is 0 every grid row is
 * replaced by the returned data list; otherwise a duplicate-selection message is shown.
 * CouponSelector also keeps user-entered qty, price and total across that rebuild and refuses
 * parent nodes on tab 3.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Common.Proxy;
using CarpaServer.Proxy;
using System.Collections;
using CarpaClient.Common;
using CarpaClient.Coupon;
using CarpaServer.Coupon.Proxy;

namespace CarpaClient.Common
{
    /// <summary>
    /// Selector for grids on PosInfoEditForm; every method casts the owning edit's form to that
    /// type, so placing it on another form needs those casts changed.
    /// </summary>
    public class PosInfoSelector : ReportTypeSelector
    {
        /// <summary>
        /// Virtual so a subclass can open another page; DoButtonClick assigns its result to
        /// SelectorPage as its final step.
        /// </summary>
        public virtual string RequirePageName()
        {
            return "~/Common/SearchMoreInfo.gaml";
        }
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // TabIndex indexes the flag array below, so the tabs must be numbered from 0 in the
            // same order as the six flags; for example TabIndex 2 gives "Ptype".
            int tabIndex = ((System.Windows.Controls.Control)((PosInfoEditForm)((Galbenia.Windows.Controls.Control)this.OwningEdit).Form).pageControl.SelectedTab).TabIndex;
            string[] strFlags = "btype,G,Ptype,POSEmployee,POSEmployee,PosAccount".Split(',');
            string strFlag = strFlags[tabIndex];
            // TabIndex 3 is sent as "POSOperator" instead of its array entry, while TabIndex 4
            // keeps "POSEmployee"; a null or empty result means the text matched no record.
            IHashObject rowData = new PosInfoEditServiceProxy().GetPosinfoRowData(this.OwningEdit.Text, tabIndex == 3 ? "POSOperator" : strFlag);
            if (rowData != null && rowData.Count > 0)
            {
                IList list = this.OwningEdit.Selector.OwningGrid.SaveData();
                string currentCode = string.Empty;
                // The current code is the typed text when no grid row is selected, otherwise the
                // selected row's typeid, so the service knows which row the new item replaces.
                if (this.OwningEdit.Selector.OwningGrid.SelectedRowData == null) currentCode = this.OwningEdit.Text; else currentCode = this.OwningEdit.Selector.OwningGrid.SelectedRowData.GetValue<string>("typeid", "");
                // The whole grid snapshot, the grid name, the found typeid and the current code go
                // to ValidateData, which answers with returnvalue and the rows to show.
                IHashObject checkedData = new PosInfoEditServiceProxy().ValidateData(list, this.OwningEdit.Selector.OwningGrid.Name, rowData.GetValue<string>("typeid", ""), currentCode);
                if (checkedData.GetValue<int>("returnvalue", 0) == 0)
                {
                    // All rows are cleared before the returned list is written, so the grid ends
                    // up with exactly the server's rows in the server's order.
                    for (int i = this.OwningEdit.Selector.OwningGrid.RowCount - 1; i >= 0; i--)
                    {
                        this.OwningEdit.Selector.OwningGrid.DeleteRow(0);
                    }
                    // Rows still present at index i are overwritten in place and the rest
                    // appended; with three returned rows on an emptied grid, all three are
                    // appended.
                    for (int i = 0; i < checkedData.GetValue<IList>("data").Count; i++)
                    {
                        if (i < this.OwningEdit.Selector.OwningGrid.RowCount)
                            this.OwningEdit.Selector.OwningGrid.ModifyRowData(i, checkedData.GetValue<IList>("data")[i], true);
                        else this.OwningEdit.Selector.OwningGrid.AppendRowData(checkedData.GetValue<IList>("data")[i], true);
                    }
                }
                else
                {
                    // A non-zero returnvalue leaves the grid as it was and tells the user the item
                    // or one of its parent nodes is already set.
                    MessageBox.Show("该基本信息或其上级节点已被设置，不能重复选择！");
                }
                // Once a record is found, Cancel is set whether or not it validated, so default
                // Enter handling does not run; only an unknown code falls through to the base
                // class.
                e.Cancel = true;
            }
            else
                base.DoEnterPress(e);
        }
        protected override void DoButtonClick()
        {
            int tabIndex = ((System.Windows.Controls.Control)((PosInfoEditForm)((Galbenia.Windows.Controls.Control)this.OwningEdit).Form).pageControl.SelectedTab).TabIndex;
            // These short flags are what the page receives as strflag and differ from the lookup
            // flags used on Enter; TabIndex 5 gives "AB".
            string[] strFlags = "J,G,P,O,E,AB".Split(',');
            string strFlag = strFlags[tabIndex];
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["strflag"] = strFlag;
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["ifmultlimit"] = 1;
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["btypelx"] = "3";
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["durl"] = string.Empty;
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["dbilltypeflag"] = string.Empty;
            // The typed text filters the page only when Enter opened it and the text changed;
            // otherwise filterstr is reset so a filter from an earlier click is not reused.
            if (((ButtonEdit)this.OwningEdit).IsEnterPressed && ((SelectorEdit)this.OwningEdit).IsTextChanged)
            {
                ((SelectorEdit)this.OwningEdit).SelectorPageParams["filterstr"] = this.OwningEdit.Text;
            }
            else
                ((SelectorEdit)this.OwningEdit).SelectorPageParams["filterstr"] = "";
            ((SelectorEdit)this.OwningEdit).SelectorPage = RequirePageName();
        }

        /// <summary>
        /// Runs after a row is picked on the SearchMoreInfo page; the page's action form exposes
        /// both its grid and its typeid field.
        /// </summary>
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            SearchMoreInfoAction action = e.Form.Action as SearchMoreInfoAction;
            IHashObject data = action.Form.grid.SelectedRowData;
            // An empty pick is reported through UIUtils.CheckError with a request to choose a data
            // row.
            if (data == null) UIUtils.CheckError(true, "请选择数据行！");
            IList list = this.OwningEdit.Selector.OwningGrid.SaveData();
            IHashObject itemData = this.OwningEdit.Selector.OwningGrid.SelectedRowData;
            string currentCode = string.Empty;
            // With no selected grid row the current code stays empty, meaning the pick is added
            // rather than replacing a row.
            if (itemData != null) currentCode = itemData.GetValue<string>("typeid", "");
            // The typeid comes from the page form's typeid field, not from the picked row's data.
            IHashObject checkData = new PosInfoEditServiceProxy().ValidateData(list, this.OwningEdit.Selector.OwningGrid.Name, action.Form.typeid.Value.ToString(), currentCode);
            if (checkData.GetValue<int>("returnvalue", 0) == 0)
            {
                for (int i = this.OwningEdit.Selector.OwningGrid.RowCount - 1; i >= 0; i--)
                {
                    // Deleting from the last index down keeps every remaining index valid while
                    // rows are removed.
                    this.OwningEdit.Selector.OwningGrid.DeleteRow(i);
                }
                for (int i = 0; i < checkData.GetValue<IList>("data").Count; i++)
                {
                    if (i < this.OwningEdit.Selector.OwningGrid.RowCount)
                        this.OwningEdit.Selector.OwningGrid.ModifyRowData(i, checkData.GetValue<IList>("data")[i], true);
                    else this.OwningEdit.Selector.OwningGrid.AppendRowData(checkData.GetValue<IList>("data")[i], true);
                }
            }
            else
            {
                MessageBox.Show("该基本信息或其上级节点已被设置，不能重复选择！");
            }
            // The result is applied to the grid directly, so nothing is handed back to the edit.
            return null;
        }
    }
    /// <summary>
    /// 券编码参照
    /// </summary>
    public class CouponSelector : ReportTypeSelector
    {
        /// <summary>
        /// Stores the text of the last Enter press; DoButtonClick uses it as the page filter when
        /// Enter opens the page on a new row, so DoEnterPress must run first for it to be set.
        /// </summary>
        public string filterstr;
        public virtual string RequirePageName()
        {
            return "~/Common/SearchMoreInfo.gaml";
        }

        CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy Service = new CarpaServer.Common.Proxy.ReportTypeSeletorServiceProxy();
        protected override void DoEnterPress(EnterPressEventArgs e)
        {
            // Only TabIndex values 1 to 3 are valid on the coupon form, because the flag index is
            // TabIndex minus one.
            int tabIndex = ((System.Windows.Controls.Control)((CouponInfoEditForm)((Galbenia.Windows.Controls.Control)this.OwningEdit).Form).pageControl.SelectedTab).TabIndex;
            string[] strFlags = "Stype,Sptype,ExPtype".Split(',');
            // TabIndex 1 gives "Stype" and 3 gives "ExPtype"; TabIndex 0 would index outside the
            // array.
            string strFlag = strFlags[tabIndex - 1];
            // Null text is stored as empty so the later filter is never null.
            filterstr = string.IsNullOrEmpty( this.OwningEdit.Text)?string.Empty :this.OwningEdit.Text;
            IHashObject rowData =new CouponInfoEditServiceProxy().GetRowData(this.OwningEdit.Text, strFlag);
            if (rowData != null && rowData.Count > 0)
            {
                // On tab 3 a record whose sonnum is above zero has child nodes and is refused.
                if (tabIndex == 3 && rowData.GetValue<int>("sonnum", 0) > 0)
                {
                    MessageBox.Show("兑换商品不能选择父节点，请重新输入！");
                }
                else
                {
                    IList list = this.OwningEdit.Selector.OwningGrid.SaveData();
                    // The edited row is taken out of the snapshot before validation so its old
                    // value is not counted as a clash; the bounds check covers no selection (-1)
                    // and an index past the saved rows.
                    if (this.OwningEdit.Selector.OwningGrid.SelectedRowIndex >= 0 && this.OwningEdit.Selector.OwningGrid.SelectedRowIndex < list.Count)
                    {
                        list.RemoveAt(this.OwningEdit.Selector.OwningGrid.SelectedRowIndex);
                    }
                    // An empty current code is passed because the edited row is already missing
                    // from the list.
                    IHashObject checkData = new CouponInfoEditServiceProxy().GetCheckData(list, this.OwningEdit.Selector.OwningGrid.Name, rowData.GetValue<string>("typeid", ""), "");
                    if (checkData.GetValue<int>("returnvalue", 0) == 0)
                    {
                        // For each returned row, qty, price and total from the snapshot row with
                        // the same typeid are copied in, so amounts the user entered survive the
                        // rebuild below.
                        foreach (IHashObject oldHo in checkData.GetValue<IList>("data"))
                        {
                            foreach (IHashObject currHo in list)
                            {
                                if (currHo.GetValue<string>("typeid") == oldHo.GetValue<string>("typeid"))
                                {
                                    if (currHo.ContainsKey("qty")) oldHo.Add(new KeyValuePair<string, object>("qty", currHo.GetValue<decimal>("qty")));
                                    if (currHo.ContainsKey("price")) oldHo.Add(new KeyValuePair<string, object>("price", currHo.GetValue<decimal>("price")));
                                    if (currHo.ContainsKey("total")) oldHo.Add(new KeyValuePair<string, object>("total", currHo.GetValue<decimal>("total")));
                                }
                            }
                        }
                        for (int i = this.OwningEdit.Selector.OwningGrid.RowCount - 1; i >= 0; i--)
                        {
                            this.OwningEdit.Selector.OwningGrid.DeleteRow(0);
                        }
                        for (int i = 0; i < checkData.GetValue<IList>("data").Count; i++)
                        {
                            if (i < this.OwningEdit.Selector.OwningGrid.RowCount)
                                this.OwningEdit.Selector.OwningGrid.ModifyRowData(i, checkData.GetValue<IList>("data")[i], true);
                            else this.OwningEdit.Selector.OwningGrid.AppendRowData(checkData.GetValue<IList>("data")[i], true);
                        }
                    }
                    else
                    {
                        // When validation fails the entry may still stand if no other row holds
                        // the same typeid: editing row A and typing B, with B already in the grid,
                        // is a repeat, while retyping A's own code is not.
                        IHashObject curRow = this.OwningEdit.Selector.OwningGrid.SelectedRowData;
                        bool isRepeat = false;
                        if (curRow != null && curRow.ContainsKey("typeid"))
                        {
                            string typeid = curRow.GetValue<string>("typeid");
                            foreach (IHashObject r in list)
                            {
                                string rowtypeid = r.GetValue<string>("typeid");
                                string typeid2 = rowData.GetValue<string>("typeid");
                                if (rowtypeid == typeid2 && rowtypeid != typeid)
                                {
                                    isRepeat = true;
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // No selected row, or a selected row without a typeid, always counts
                            // as a repeat.
                            isRepeat = true;
                        }

                        if (isRepeat)
                        {
                            MessageBox.Show("该基本信息或其上级节点已被设置，不能重复选择！");
                        }
                        else
                        {
                            // An accepted entry only moves focus on; the grid is not rebuilt in
                            // this branch.
                            e.FocusNext = true;
                        }
                    }
                }
                // Cancel is set for every found record, including refused parents and repeats.
                e.Cancel = true;
            }
        }

        protected override void DoButtonClick()
        {
            int tabIndex = ((System.Windows.Controls.Control)((CouponInfoEditForm)((Galbenia.Windows.Controls.Control)this.OwningEdit).Form).pageControl.SelectedTab).TabIndex;
            //支持多行参照
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["filterstr"] = string.Empty;
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["ismultiple"] = 1;
            // Tabs 2 and 3 both send "P"; the page tells them apart by couponinfotabindex, set
            // below.
            string[] strFlags = "S,P,P".Split(',');
            string strFlag = strFlags[tabIndex - 1];
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["strflag"] = strFlag;
            //通过判断当前选中行是否为新增行来判断是参照全部数据还是单行数据
            IHashObject newRowData = this.OwningEdit.Selector.OwningGrid.SelectedRowData;
            // A selected row that already has a typeid is being changed, so the page allows a
            // single pick; a new row opens in multi-select mode and, after Enter, uses the stored
            // filterstr.
            if (newRowData != null && newRowData.ContainsKey("typeid") && !string.IsNullOrEmpty(newRowData.GetValue<string>("typeid", string.Empty)))
            {
                ((SelectorEdit)this.OwningEdit).SelectorPageParams["ismultiple"] = 0;
            }
            else
            {
                if (((ButtonEdit)this.OwningEdit).IsEnterPressed)
                {
                    ((SelectorEdit)this.OwningEdit).SelectorPageParams["filterstr"] = filterstr;
                }
            }
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["btypelx"] = "3";
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["durl"] = string.Empty;
            ((SelectorEdit)this.OwningEdit).SelectorPageParams["dbilltypeflag"] = string.Empty;

            // Tab 1 writes no couponinfotabindex here.
            if (tabIndex == 3)
            {//兑换商品参数
                ((SelectorEdit)this.OwningEdit).SelectorPageParams["couponinfotabindex"] = 3;
            }
            else if (tabIndex == 2)
            {//赠送商品参数                
                ((SelectorEdit)this.OwningEdit).SelectorPageParams["couponinfotabindex"] = 2;
            }
            ((SelectorEdit)this.OwningEdit).SelectorPage = RequirePageName();
        }
        protected override object DoSelectorSelected(SelectorSelectedEventArgs e)
        {
            SearchMoreInfoAction action = e.Form.Action as SearchMoreInfoAction;
            IHashObject data = action.Form.grid.SelectedRowData;
            if (data == null) UIUtils.CheckError(true, "请选择数据行！");
            IList list = this.OwningEdit.Selector.OwningGrid.SaveData();
            IHashObject itemData = this.OwningEdit.Selector.OwningGrid.SelectedRowData;
            string currentCode = string.Empty;
            if (itemData != null) currentCode = itemData.GetValue<string>("typeid", "");
            // Unlike the Enter path, the edited row stays in the snapshot and its typeid is passed
            // as the current code.
            IHashObject checkData = new CouponInfoEditServiceProxy().GetCheckData(list, this.OwningEdit.Selector.OwningGrid.Name, action.Form.typeid.Value.ToString(), currentCode);
            if (checkData.GetValue<int>("returnvalue", 0) == 0)
            {
                //兑换商品不能选择父节点
                int tabIndex = ((System.Windows.Controls.Control)((CouponInfoEditForm)((Galbenia.Windows.Controls.Control)this.OwningEdit).Form).pageControl.SelectedTab).TabIndex;
                // On tab 3 any returned row with child nodes blocks the whole pick: the message is
                // shown, focus stays, and the grid is left unchanged.
                if (tabIndex == 3)
                {
                    bool isError = false;
                    foreach (IHashObject ho in checkData.GetValue<IList>("data"))
                    {
                        if (ho.GetValue<int>("sonnum") > 0)
                        {
                            isError = true;
                            break;
                        }
                    }
                    if (isError)
                    {
                        MessageBox.Show("兑换商品不能选择父节点，请重新选择！");
                        e.FocusNext = false;
                        return null;
                    }
                }
                // Same carry-over of qty, price and total as on Enter, done before the grid is
                // cleared so the values are read from the snapshot.
                foreach (IHashObject oldHo in checkData.GetValue<IList>("data"))
                {
                    foreach (IHashObject currHo in list)
                    {
                        if (currHo.GetValue<string>("typeid") == oldHo.GetValue<string>("typeid"))
                        {
                            if (currHo.ContainsKey("qty")) oldHo.Add(new KeyValuePair<string, object>("qty", currHo.GetValue<decimal>("qty")));
                            if (currHo.ContainsKey("price")) oldHo.Add(new KeyValuePair<string, object>("price", currHo.GetValue<decimal>("price")));
                            if (currHo.ContainsKey("total")) oldHo.Add(new KeyValuePair<string, object>("total", currHo.GetValue<decimal>("total")));
                        }
                    }
                }
                for (int i = this.OwningEdit.Selector.OwningGrid.RowCount - 1; i >= 0; i--)
                {
                    // Rows are removed from the end so indices stay valid during deletion.
                    this.OwningEdit.Selector.OwningGrid.DeleteRow(i);
                }
                for (int i = 0; i < checkData.GetValue<IList>("data").Count; i++)
                {
                    if (i < this.OwningEdit.Selector.OwningGrid.RowCount)
                        this.OwningEdit.Selector.OwningGrid.ModifyRowData(i, checkData.GetValue<IList>("data")[i], true);
                    else this.OwningEdit.Selector.OwningGrid.AppendRowData(checkData.GetValue<IList>("data")[i], true);
                }
            }
            else
            {
                MessageBox.Show("该基本信息或其上级节点已被设置，不能重复选择！");
            }
            // The grid already holds the result, so nothing is returned to the edit.
            return null;
        }
    }
}
