/*
 * Drives a two-grid picker in which grid1 lists draft bills and grid2 lists the detail lines of
 * the bills whose ids are held in strBillIds. Ticking bills one at a time through the Change
 * handler, or all at once through select-all, rebuilds that comma-separated id string, and
 * doRefreshMx then reloads grid2 with it as nbillids. doQuery clears the ids and reloads both
 * grids, and doBindHistoryData re-ticks bills after grid1 rebinds. doConfirm hands both selections
 * back and closes the form. The per-row Change handler is removed before a select-all toggle and
 * added again afterwards.
 */
using System;
using System.Collections.Generic;
using Carpa.Collections;
using Carpa.Silverlight;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Common.Proxy;
using System.Collections;
using System.Text;

namespace CarpaClient.Common
{
    public class SelectDraftBillNewAction : PageAction<SelectDraftBillNewForm, SelectDraftBillNewServiceProxy>
    {

        #region 初始化函数组[Initialize]
        /// <summary>
        /// Comma-separated billnumberid values of the ticked bills, sent to grid2 as nbillids; an
        /// empty string means no bill is ticked.
        /// </summary>
        private string strBillIds = "";//已经选择的单据ID
        public override void Initialize()
        {
            base.Initialize();
            // Without the LIMIT_GOODS_BASEUNITPRICE right the price cells get "****" as
            // replacement text; with it the replacement text is empty.
            Form.grid2.Columns["price"].ReplaceText = Limit.LIMIT_GOODS_BASEUNITPRICE ? "" : "****";

            //第一个列表的列的事件注册.
            MultiSelectColumn column = Form.grid1.FindColumn("selected") as MultiSelectColumn;
            column.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            column.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);

            // Quote bills relabel the quantity columns; FindColumn can return null, hence the
            // checks.
            if (PageParams.GetValue<BillType>("billType") == BillType.QuoteBill)
            {
                Column c1 = Form.grid2.FindColumn("qty");
                Column c2 = Form.grid2.FindColumn("notuseqty");
                if (c1 != null)
                {
                    c1.Caption = "询价数量";
                }
                if (c2 != null)
                {
                    c2.Caption = "未完成询价数量";
                }
             

            }
        }
        #endregion<Initialize>
        #region 第一个表头的列的事件
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e) {
            //表体保存之前，先把事件拿掉.
            (sender as MultiSelectColumn).Change -= new EventHandler<ColumnChangeEventArgs>(doCheckBoxIndex);
        }
        /// <summary>
        /// After the toggle every row of grid1 is either ticked or cleared, so the id string is
        /// rebuilt from SelectedItems; bills A and B give "A,B", and clearing all gives "", which
        /// reloads grid2 with empty nbillids.
        /// </summary>
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {
            //表头全选的时候,把所有的.拿出来.然后表体刷新.
            StringBuilder sb = new StringBuilder();
            IList ilist = Form.grid1.SelectedItems;
            foreach (IHashObject hash in ilist)
            {
                // The first id is written without a leading comma.
                if (sb.ToString() == "")
                {
                    sb.Append(hash.GetValue<string>("billnumberid"));
                }
                else {
                    sb.Append(",");
                    sb.Append(hash.GetValue<string>("billnumberid"));
                }
            }
            strBillIds = sb.ToString();
            doRefreshMx();
            //表体保存之后，再加事件.
            (sender as MultiSelectColumn).Change += new EventHandler<ColumnChangeEventArgs>(doCheckBoxIndex);
        }
        /// <summary>
        /// Handles a tick or untick of one bill, taking the current row of grid1 as the changed
        /// row.
        /// </summary>
        public void doCheckBoxIndex(object sender, ColumnChangeEventArgs e) {
            //明细等于批改中的时候，下放选择数据..把以前的丢掉，选择新的进行刷新
            if (Form.grid2.Pager.IsLoading)
            {
                // While grid2 is still loading, the change is undone so the ticked bills stay in
                // line with the detail query already running.
                e.Value = e.OldValue;
            }
            else {
                int i = 0;
                string newids = "";
                IHashObject hash = Form.grid1.SelectedRowData;
                if (hash.GetValue<bool>("selected"))
                {
                    if (strBillIds != "")
                    {
                        // Ticking appends the id, so "A" plus B becomes "A,B".
                        strBillIds = strBillIds + "," + hash["billnumberid"].ToString();
                    }
                    else
                    {
                        strBillIds = hash["billnumberid"].ToString();
                    }

                }
                else
                {//未选中的时，如果idlist存在，再替换掉.
                    // Unticking rebuilds the string without that id but keeps an empty slot:
                    // "A,B,C" minus B gives ",A,,C", and the empty entries are skipped on later
                    // splits.
                    string[] splitstring = strBillIds.Split(',');
                    for (i = 0; i < splitstring.Length; i++)
                    {
                        if (splitstring[i] != "")
                        {
                            if (splitstring[i] == hash["billnumberid"].ToString())//如果存在，再替换掉，
                                newids += ",";
                            else
                            newids = newids + "," + splitstring[i];
                        }
                    }
                    strBillIds = newids;
                }
                doRefreshMx();
            }
        }
        #endregion
        #region 刷新表体
        /// <summary>
        /// Clones grid2's current query so its other conditions are kept, then sets the bill type,
        /// the draft flag and the ticked bill ids before reloading.
        /// </summary>
        public void doRefreshMx() {
            var param = Form.grid2.Pager.QueryParams.Clone();
            //多表头时，或者还有其它的查询条件，必须加上
            param["billtype"] = Form.billtype.Value;
            param["isdraft"] = 1;//从草稿单查
            //主表查询的时候，把id也带过去
            param["nbillids"] = strBillIds;

            Form.grid2.Pager.Refresh(param);
        }
        #endregion
        #region 勾选事件事件
        /// <summary>
        /// When a detail line in grid2 is ticked, the tick is cancelled if the lines already
        /// selected plus the billcount page parameter would exceed 150; 140 selected plus billcount
        /// 11 gives 151, so it is cancelled.
        /// </summary>
        public void doCheckBox(object sender, ColumnChangeEventArgs e)
        {
       
            IHashObject masterParams = Form.PageParams.Clone();

            IList notselects = (IList)Form.grid2.SelectedItems;
           
            IHashObject currrow = e.RowData as IHashObject;
            if (currrow.GetValue<bool>("selected"))
            {
                //选中的时候判断总数是否大于150
               if(notselects.Count + Convert.ToDecimal(masterParams["billcount"]) > 150){
                    e.Cancel = true;
                    MessageBox.Show("选中后单据超过了150行，请确认！");
                }
            }

        }
        #endregion
        #region 查询函数组
        /// <summary>
        /// A new query drops every earlier bill tick, then reloads grid1 with the header fields and
        /// grid2 with the same fields and no bill ids.
        /// </summary>
        public void doQuery(object sender, EventArgs e)
        {
            strBillIds = "";             
            IHashObject masterParams = Form.SaveData(false,true);

            Form.grid1.Pager.Refresh(masterParams);
            masterParams["nbillids"] = "";
            Form.grid2.Pager.Refresh(masterParams);
        }
        #endregion
        #region 单据确定，Form关闭
        /// <summary>
        /// At least one detail line and one bill must be selected, with the details checked first;
        /// the bill rows and detail rows are then handed back to the caller.
        /// </summary>
        public void doConfirm(object sender, EventArgs e)
        {
            IList notselects = Form.grid2.SelectedItems;
            IList todoselect = Form.grid1.SelectedItems;
            UIUtils.CheckError(notselects.Count <= 0, "请选择明细!");
            UIUtils.CheckError(todoselect.Count <= 0, "请选择单据！");
            Form.SelectedBill.Value = todoselect ;
            Form.SelectedItems.Value = notselects;
            Form.DoOk();
        }
        #endregion

        #region 弹出Form列出信息后触发事件
        public void doFormLoaded(object sender, EventArgs e)
        {
            // The value comes from the stypeid page parameter and the shown text from the
            // sfullname field.
            Form.stypeFullName.Value  = PageParams["stypeid"].ToString();
            Form.stypeFullName.Text = Form.sfullname.Value.ToString();
        }
        #endregion
        #region 表头数据绑定完成事件,回填表头的时候赋值
        /// <summary>
        /// Runs after grid1 binds new data, such as a page change or reload, and ticks again every
        /// row whose billnumberid is in strBillIds, so earlier choices survive rebinding; the
        /// sender must be the DataGrid.
        /// </summary>
        public void doBindHistoryData(object sender, EventArgs e)
        {
            IList data = (sender as DataGrid).DataSource;
            if (strBillIds != "")
            {
                 int i;
                String[] splitstring = strBillIds.Split(',');
                for (i = 0; i < data.Count; i++)
                {
                    IHashObject currrow = (IHashObject)data[i];
                    //如果与选中的单据id一样，就回填复选框
                    for (int j = 0; j < splitstring.Length; j++)
                    {
                        if (currrow["billnumberid"].ToString() == splitstring[j].ToString()) {
                            currrow["selected"] = true;
                        }
                    }
                }
            }
        }
        #endregion
        #region 单据配置生成的事件
        public SelectDraftBillNewAction(SelectDraftBillNewForm form)
            : base(form)
        {
        }
  

        public SelectDraftBillNewAction()
        {
        }

        /// <summary>
        /// Builds the form from the Common/SelectDraftBillNew.gaml layout.
        /// </summary>
        protected override SelectDraftBillNewForm CreateForm()
        {
            return GamlReader.LoadForm<SelectDraftBillNewForm>("Common/SelectDraftBillNew.gaml");
        }
        #endregion
    }
}
