/*
 * Lets the user search source bills by date and other filters, tick bills in the upper grid, and
 * return product lines of those bills from the lower grid. strBillIds keeps the ticked bills'
 * billnumberid values as a comma-separated list. The per-row tick handler and the select-all
 * handlers keep that list in step and reload gridptype with it as nbillId. During select-all the
 * per-row Change handler is detached and reattached afterwards, so toggling every row does not
 * trigger one reload per row. doPtypeConfirm stores the chosen lines in ReturnData and closes the
 * dialog.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;

using CarpaClient.Utils;
using CarpaClient.Plug;
using CarpaClient.Base;
using System.Collections.Generic;

namespace CarpaClient.Common
{
    public class SearchSourceBillAction : PageAction<SearchSourceBillForm, CarpaServer.Common.Proxy.SearchSourceBillServiceProxy>
    {
        #region 变量

        /// <summary>
        /// Ticked bills as comma-separated billnumberid values with no spaces, for example "12,15".
        /// It is empty when nothing is ticked or after doQuery reloads the bill grid.
        /// </summary>
        public string strBillIds = string.Empty;
        /// <summary>
        /// Page index and page size seen by the previous SelectAll call. The starting value -1
        /// makes sure the first call never matches.
        /// </summary>
        private int lastpager = -1;
        private int lastpagesize = -1;
        #endregion

        #region DataModels

        /// <summary>
        /// Set by doFormOK. It holds all selected product lines when at least one selected bill
        /// matches them, and an empty list otherwise.
        /// </summary>
        private System.Collections.IList returnData;

        /// <summary>
        /// 返回选择值
        /// </summary>
        public System.Collections.IList ReturnData
        {
            get { return returnData; }
            set { returnData = value; }
        }
        #endregion

        public override void Initialize()
        {
            base.Initialize();
            // The indexcheck column has to be a MultiSelectColumn, because the as-cast result is
            // used without a null check.
            MultiSelectColumn column = Form.grid.FindColumn("indexcheck") as MultiSelectColumn;
            column.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            column.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);


            // The stypeid column is shown only when SysData.IfSType is on.
            if (!SysData.IfSType)
            {
                Form.grid.FindColumn("stypeid").IsVisible = false;
            }

            // The billtype page parameter defaults to -1 when the caller omits it.
            Form.BillType.Value = PageParams.GetValue<int>("billtype",-1);
        }

        /// <summary>
        /// Detaches doChkChecked before a select-all so that no per-row reload happens.
        /// column_AfterToggleSelectAll attaches it again at its end.
        /// </summary>
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new EventHandler<ColumnChangeEventArgs>(doChkChecked);
        }
        /// <summary>
        /// Rebuilds strBillIds from scratch out of all selected bill rows instead of editing it;
        /// for example, rows 7 and 9 give "7,9". It then reloads gridptype with that list, selects
        /// every loaded line, and finally reattaches the per-row Change handler.
        /// </summary>
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            //明细之间标记选中 加逗号

            System.Text.StringBuilder v_sb = new System.Text.StringBuilder();
            System.Collections.IList rowDatas = Form.grid.SelectedItems;
            foreach (IHashObject v_Asn0012 in rowDatas)
            {
                // Checks whether the builder is still empty to decide on the comma, so the list
                // never starts with one.
                if ( v_sb.ToString() == "")
                {
                    v_sb.Append(v_Asn0012.GetValue<string>("billnumberid"));
                }
                else
                {
                    v_sb.Append(","+v_Asn0012.GetValue<string>("billnumberid"));
                }
            }
            strBillIds = v_sb.ToString();
            IHashObject filter = Form.gridptype.Pager.QueryParams.Clone();
            filter["nbillId"] = strBillIds;
            filter["loadcomplete"] = Form.loadcomplete.IsChecked?"1":"0";
            filter["ptypeid"] = Form.ptypeFullName.Value;
            // SelectAll runs in the callback after the reload, so it applies to the newly loaded
            // lines.
            Form.gridptype.Pager.Refresh(filter, () =>
            {
                Form.gridptype.SelectAll();
            
            });
                (sender as MultiSelectColumn).Change += new EventHandler<ColumnChangeEventArgs>(doChkChecked);
        }

        /// <summary>
        /// 过滤
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doQuery(object sender, EventArgs e)
        {

            // A missing start or end date ends the query before any filter is built.
            SearchSourceBillForm form = Form;
            //一些必要的验证
            if (UIUtils.CheckAlert(form.startDate.Value == null, "起始日期不能为空！"))
                return;
            if (UIUtils.CheckAlert(form.endDate.Value == null, "截至日期不能为空！"))
                return;

            // Hidden fields send an empty string instead of their value, so a value left in a
            // hidden field does not narrow the results.
            HashObject filter = new HashObject();
            filter.Add("startDate", form.startDate.Value);
            filter.Add("endDate", form.endDate.Value);
            filter.Add("frombilltype", form.ImportType.Value);
            filter.Add("ktypeid", form.Stock.Value);
            filter.Add("STypeId", form.stypeFullName.IsVisible ? form.stypeFullName.Value : "");
            filter.Add("etypeid", form.Employee.IsVisible ? form.Employee.Value : "");
            filter.Add("frombillcode", form.BillCode.Value);
            filter.Add("ptypeid", form.ptypeFullName.Value);
            filter.Add("checke", form.checkeFullName.IsVisible ? form.checkeFullName.Value : "");
            filter.Add("explain", form.explain.Text);
            filter.Add("comment", form.comment.Text);
            filter.Add("billstate", form.billState.Value);
            // Here ifcomplete is sent as the integer 1 or 0, while the gridptype reloads send
            // loadcomplete as the strings "1" or "0".
            filter.Add("ifcomplete", form.loadcomplete.IsChecked ? 1 : 0);
            filter.Add("btypeid", form.Btype.Value);
            //查询之前将选择好的部分清空
            form.grid.Pager.Refresh(filter, () =>{
                // After the bill grid reloads, earlier ticks no longer apply, so the id list is
                // cleared and the product grid is emptied.
                strBillIds = "";
                Form.gridptype.DataSource = null;
            
            });
        }


        /// <summary>
        /// Reloads gridptype with only loadcomplete set. When called again on the same page index
        /// and page size as the previous call, it also sends an empty nbillId and clears
        /// strBillIds; for example, a second call on page 2 with size 20 clears them. Exceptions
        /// raised inside are caught and ignored.
        /// </summary>
        public void SelectAll(object sender, EventArgs e)
        {
            try
            {
                HashObject filter = new HashObject();
                if (Form.grid.Pager.PageIndex == lastpager && lastpagesize == Form.grid.Pager.PageSize)
                {
                    filter["nbillId"] = "";
                    strBillIds = "";
                }
                // Recorded after the comparison so that the next call compares against this one.
                lastpagesize = Form.grid.Pager.PageSize;
                lastpager = Form.grid.Pager.PageIndex;
                filter.Add("loadcomplete", Form.loadcomplete.IsChecked ? "1" : "0");

                Form.gridptype.Pager.Refresh(filter);

            }
            catch
            {
            }

        }

        public void doChkChecked(object sender, ColumnChangeEventArgs e)
        {
            // While the product grid is still loading, the tick is reverted to its old value and
            // nothing else runs.
            if (Form.gridptype.Pager.IsLoading)
            {
                e.Value = e.OldValue;
                return;
            }


            int i = 0;
            string strTemp = "";

            IHashObject row = (IHashObject)e.RowData;
            if (row == null) return;

            // When the row is ticked, its billnumberid is appended, preceded by a comma unless the
            // list is empty.
            if (row.GetValue<bool>("indexcheck"))
            {
                if (strBillIds != "")
                    strBillIds = strBillIds + "," + row["billnumberid"].ToString();
                else
                    strBillIds = row["billnumberid"].ToString();
            }
            else
            {
                // When the row is unticked, the list is rebuilt without this id and without empty
                // entries; for example, "3,5,8" with 5 unticked becomes "3,8". Every copy of the
                // id is dropped.
                string[] strid = strBillIds.Split(',');
                for (i = 0; i < strid.Length; i++)
                {
                    if (strid[i] != "")
                    {
                        if (strid[i] != row["billnumberid"].ToString())
                        {
                            if (strTemp != "")
                            {
                                strTemp = strTemp + "," + strid[i];
                            }
                            else
                            {
                                strTemp = strid[i];
                            }
                        }
                    }
                }
                strBillIds = strTemp;
            }
            // This is the same reload as after select-all: the cloned params get nbillId,
            // loadcomplete and ptypeid overwritten, and every loaded line is then selected.
            IHashObject filter = Form.gridptype.Pager.QueryParams.Clone();
            filter["nbillId"] = strBillIds;
            filter["loadcomplete"] = Form.loadcomplete.IsChecked ? "1" : "0";
            filter["ptypeid"] = Form.ptypeFullName.Value;
            Form.gridptype.Pager.Refresh(filter, () =>
            {
                Form.gridptype.SelectAll();

            });
        }
        /// <summary>
        /// Does nothing when no row is selected or when the row's billtype is 0. Otherwise it opens
        /// the grid's current bill in audit view.
        /// </summary>
        internal void doShowBill(object sender, EventArgs e)
        {
            IHashObject items = Form.grid.SelectedRowData;

            if (items == null) return;

            if (items.GetValue<int>("billtype") == 0) return;

            //展示当前单据
            new ShowBillTraveler(EShowBillModel.AuditBill).ShowBill(Form.grid, 0);
        }

        internal void doPtypeConfirm(object sender, EventArgs e)
        {
            SearchSourceBillForm form = Form;


            System.Collections.IList listBill = form.grid.SelectedItems;
            System.Collections.IList items = form.gridptype.SelectedItems;
            // CheckError receives the empty-selection condition and its message before the result
            // is built.
            UIUtils.CheckError(items.Count == 0, "没有选择商品！");
            doFormOK(listBill, items);
        }

        /// <summary>
        /// The nested loops only decide whether any selected bill shares a billnumberid with any
        /// selected line; they filter nothing. On a match ReturnData becomes the whole line
        /// selection, otherwise an empty HashObjectList. For example, bills 4 and 6 with lines only
        /// from bill 6 return all those lines.
        /// </summary>
        private void doFormOK(System.Collections.IList listBill,System.Collections.IList items)
        {
            SearchSourceBillForm form = Form;
            System.Collections.IList sendlist = new HashObjectList();

            for (int i = 0; i < listBill.Count; i++)
            {
                string indexbillno = "";
                for (int j = 0 ; j < items.Count; j++)
                {
                    if (((IHashObject)listBill[i]).GetValue<string>("billnumberid") == ((IHashObject)items[j]).GetValue<string>("billnumberid"))
                    {
                        indexbillno = ((IHashObject)items[j]).GetValue<string>("billnumberid");
                    }
                }
                if (!string.IsNullOrEmpty(indexbillno))
                {
                    sendlist = items;
                }
            }
            ReturnData = sendlist;
            form.DoOk();
        }

        internal void doFormLoaded(object sender, EventArgs e)
        {
            // When frombilltype is either of these two codes, the employee and checkeFullName
            // fields and the etypeid and ktypeid columns are hidden. Because doQuery sends empty
            // values for hidden fields, those filters drop out as well.
            if (PageParams.GetValue<string>("frombilltype", "") == "421" || PageParams.GetValue<string>("frombilltype", "") == "422")
            {
                Form.Employee.IsVisible = false;
                Form.checkeFullName.IsVisible = false;
                Form.grid.FindColumn("etypeid").IsVisible = false;
                Form.grid.FindColumn("ktypeid").IsVisible = false;
            }
        }

        /// <summary>
        /// Selects every line in the product grid, regardless of the ticked bills.
        /// </summary>
        internal void detailSelectAll(object sender, EventArgs e)
        {
            Form.gridptype.SelectAll();
        }

        #region Constengries, 构造函数
        public SearchSourceBillAction(SearchSourceBillForm form)
            : base(form)
        {

        }

        public SearchSourceBillAction()
        {
            
        }

        protected override SearchSourceBillForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<SearchSourceBillForm>("Common/SearchSourceBill.gaml");
        }
        #endregion
    }
}
