/*
 * Runs a settlement page that sets how much of a receipt or payment total is applied to each
 * outstanding bill in a grid. The rows come from the server context's "BalanceBillData" list held
 * in the `list` field, and grid rows are kept in step with it by matching billnumberid, billtype
 * and id as strings. A row's "nowncompletetotal" is filled by typing, by auto-allocation, by
 * ticking the row, or by the Ok handler of a modal goods-level or Lanvato page that writes its
 * details back. Confirm and re-balance both pass through doSaveData, which checks the grid total
 * against TotalTitle before dealData builds the balancedetails list. Column summaries are
 * recomputed from `list`, not from the grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.ComponentModel;


using Carpa;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using Carpa.Silverlight.Framework;
using CarpaClient.Plug;
using CarpaServer.Vch;
using CarpaServer.Vch.Proxy;
using CarpaClient.Utils;
using CarpaClient.Common;
using CarpaClient.Lanvato;

namespace CarpaClient.Vch
{
    [CommonAttribute.ExtendMap]
    /// <summary>
    /// 结算
    /// </summary>
    public class BalanceBillAction : PageAction<BalanceBillForm, BalanceBillServiceProxy>
    {
        /// <summary>
        /// The settlement rows. Initialize takes them from ServerContext and doQuery replaces them
        /// with query results. Auto-allocation, saving and summaries read this list, and editing
        /// handlers copy grid changes back into it, so a value changed only in the grid is not
        /// saved.
        /// </summary>
        private IList list;
        private GoodsBillUI pack;
        public GoodsBillUI Pack
        {
            // Built from the form on first read. Initialize hands it to the Btype selector, so it
            // exists before any selection is made.
            get {
                if (pack == null)
                    pack = new GoodsBillUI(this.Form);
                return pack;
            }
        }
        //结算总金额
        public decimal balanceTotal { get; set; }

        public object _goodsDetailsIn { get; set; }

        /// <summary>
        /// 表单数据源初始化
        /// </summary>
        public BalanceBillAction(BalanceBillForm form) : base(form) { }
        public BalanceBillAction() { }

        protected override BalanceBillForm CreateForm()
        {
            // Loads the page layout from the named gaml resource as a BalanceBillForm.
            return GamlReader.LoadForm<BalanceBillForm>("Vch/BalanceBill.gaml");
        }

        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            // Runs the base setup before any form control or page parameter below is read.
            base.Initialize();

            // With no business unit name shown, the Btype selector starts disabled.
            if (string.IsNullOrEmpty(this.Form.BtypeName.Text))
            {
                this.Form.Btype.IsEnabled = false;
            }
            ((BtypeColumnSelector)this.Form.Btype.Selector).Pack = Pack;
            this.Form.Btype.Selector.SelectorPageParams["pagetype"] = "balancebill";
            // The sfullname column is shown only when SysData.IfSType is set.
            this.Form.grid.FindColumn("sfullname").IsVisible = SysData.IfSType;

            //复核审核状态下不能调整往来单位
            if (Form.PageParams.GetValue<bool>("isloadbill", false) == true && Form.PageParams.GetValue<int>("AuditValue", 2) == 1
                || Form.PageParams.GetValue<int>("AuditValue", 2) == 0 && Form.BillNumberId.Value != null && Form.BillNumberId.Value.ToString() != "-1")
            {
                // Reached when isloadbill is true and AuditValue is 1, or when AuditValue is 0 and
                // BillNumberId holds something other than "-1". && binds before ||, and a missing
                // AuditValue defaults to 2, which matches neither branch.
                this.Form.Btype.IsEnabled = false;
            }

            // The `as` cast leaves `list` null when the entry is missing or not an IList. The
            // early return below depends on that.
            this.list = ServerContext["BalanceBillData"] as IList;
            // Both header values need "sfullname" and "stypeid" in the server context, because
            // ToString on a missing entry throws.
            this.Form.DataController.SetValue(this.Form.Subsite.DisplayField, ServerContext["sfullname"].ToString());
            this.Form.Subsite.Value = ServerContext["stypeid"].ToString();

            IHashObjectList balanceDetails = this.Form.PageParams.GetValue<HashObjectList>("process");
            // Without a data list the method ends here, so the subsite and employee selector keep
            // their layout.
            if (this.list == null) return;

            //隐藏内部往来单位
            if (!SysData.IfSType)
            {
                // Without IfSType the subsite field is hidden and the employee selector moves from
                // ektypePanel to stypePanel. It is removed first because a control can have only
                // one parent panel.
                this.Form.Subsite.IsVisible = false;
                XWSelectorEdit gw = this.Form.etypeFullName;
                this.Form.ektypePanel.Items.Remove(this.Form.etypeFullName);
                this.Form.stypePanel.Items.Add(gw);
            }
        }


        /// <summary>
        /// Grid data-bound handler. It merges extra detail into the rows, then refills subsite,
        /// business unit and employee from the server context. Each "…name" entry must be present
        /// for its ToString call.
        /// </summary>
        public void doDataBind(object sender, EventArgs e)
        {
            AfterDataBind();
            Form.Subsite.Value = ServerContext["stypeid"];
            Form.Subsite.Text = ServerContext["sfullname"].ToString();

            Form.Btype.Value = ServerContext["dealbtypeid"];
            Form.Btype.Text = ServerContext["dealbname"].ToString();

            Form.etypeFullName.Value = ServerContext["etypeid"];
            Form.etypeFullName.Text = ServerContext["efullname"].ToString();

            // Shows the alert when the pager reports more than 100 pages. The same 100-page limit
            // blocks auto-allocation and saving.
            UIUtils.CheckAlert(this.Form.grid.Pager.PageCount > 100, "对不起，按单结算单据大于100页，不能按单结算！\n\n请改变查询条件，将单据数量控制在100页之内！");
        }

        /// <summary>
        /// 数据绑定后处理
        /// </summary>
        private void AfterDataBind()
        {
            // Works on the `list` field, so the rows AfterDataBind changes are the ones later
            // saved and summed.
            IList list = this.list;
            //是否有从阿拉丁调过来的商品记录
            if (PageParams.GetValue<int>("billnumberid", 0) > 0)
            {
				// Runs only when the page has a positive billnumberid. Each row with a non-zero
				// billnumberid is first asked for goods settlement totals; when none come back, it
				// is asked for Lanvato totals instead. That makes one or two synchronous service
				// calls per such row.
				for (int i = 0; i < list.Count; i++)
                {
                    IHashObject listItem = (HashObject)list[i];
                    int billnumberId = listItem.GetValue<int>("billnumberid", 0);
                    if (billnumberId != 0)
                    {
                        // Passes the row's own bill id and the page's bill id. Only a non-empty
                        // result is stored, so an empty reply leaves any existing "goodsdetails"
                        // unchanged.
                        IList goodsDetails = this.Service.DoQueryCompleteGoodTotal(billnumberId, this.PageParams.GetValue<int>("billnumberid", 0));
                        if (goodsDetails != null && goodsDetails.Count > 0)
                        {
                            listItem["goodsdetails"] = goodsDetails;
                        }
                        else
                        {
                            //商品的匿名单据调过来的 加载出品牌款项数据 
                            IList lanvatoBalance = this.Service.DoQueryCompleteLanvatoTotal(billnumberId.ToString(), listItem.GetValue<int>("billtype", 0), this.PageParams.GetValue<string>("billnumberid", "0"), listItem.GetValue<int>("id", 0));
                            // The Lanvato query takes the ids as strings, along with the row's
                            // billtype and id. As above, only a non-empty reply is attached, here
                            // under "lanvatobalance".
                            if (lanvatoBalance != null && lanvatoBalance.Count > 0)
                            {
                                listItem["lanvatobalance"] = lanvatoBalance;
                            }
                        }
                    }
                }

            }



            // Second pass: saved entries from PageParams "BaLanceDetails" are carried into the
            // matching rows, so amounts from an earlier save show again.
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject listItem = (HashObject)list[i];

                // With no "BaLanceDetails" the loop ends on its first row, so no row is touched.
                // An empty list just gives empty inner loops.
                if (PageParams.GetValue<object>("BaLanceDetails") == null) break;

                string receiptBillType = listItem.GetValue<string>("billtype", "");


                // Each saved entry is compared with the current row. More than one entry may
                // match, and they are applied in order.
                foreach (IHashObject obj in (IList)PageParams.GetValue<object>("BaLanceDetails"))
                {

                    // A match needs equal billnumberid and billtype strings (a null saved billtype
                    // counts as "") and equal id strings. The row must have a "billnumberid"
                    // entry, because ToString is called on it.
                    if (!(listItem["billnumberid"].ToString() == obj["billnumberid"].ToString()
                        && (receiptBillType) == (obj["billtype"] ?? "").ToString()
                        && listItem.GetValue<string>("id", "") == obj.GetValue<string>("id", "")))
                    {
                        continue;
                    }

                    //mod原先是预收预付结算的，类型属于采购订单、销售订单
                    if (AppUtils.CheckExists(receiptBillType, "115,116,128,129"))
                    {
                        //将记录与此张预收预付的ID相同的做设置
                        if (listItem["id"].ToString() != obj["id"].ToString()) continue;
                    }

                    // The matching saved entry is copied into the row through CopyTo, after the id
                    // check that applies to the listed bill types.
                    obj.CopyTo(listItem);
                }
            }

        }

        /// <summary>
        /// 结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doAutoBalance(object sender, EventArgs e)
        {
            // An empty list leaves nothing to allocate, so the grid is not rebound.
            if (this.list.Count == 0) return;

            // Allocation is refused when the pager has more than 100 pages.
            UIUtils.CheckError(this.Form.grid.Pager.PageCount > 100, "结算的单据超过100页,不能自动结算！");

            // The amount to spread is parsed from TotalTitle's text, and Convert.ToDecimal throws
            // on text that is not a number. A negative total is refused on the next line.
            decimal balanceTotal = Convert.ToDecimal(this.Form.TotalTitle.Text);
             UIUtils.CheckError(balanceTotal < 0, "收、付款金额为负，不能自动结算！");

            // Check pass. Rows are only read here, so a rejected row stops the action before any
            // amount is changed. A row already settled by goods or by Lanvato blocks
            // auto-allocation for the whole list.
            foreach (IHashObject data in this.list)
            {
                IList goodsDetails = data.GetValue<IList>("goodsdetails");
                IList goodsDetailsIn = data.GetValue<IList>("goodsdetailsin");
                IList goodsDetailsOut = data.GetValue<IList>("goodsdetailsout");
                int status = data.GetValue<int>("goodstatus2");
                int status3 = data.GetValue<int>("goodstatus3");
                string jsState = data.GetValue<string>("jsstate");
                string jsstyle = data.GetValue<string>("jsstyle");
                int lanvaToStatus1 = data.GetValue<int>("lanvatostatus1");
                int lanvaToStatus2 = data.GetValue<int>("lanvatostatus2");

                // For non-isini rows, any goods detail list or goodstatus2 equal to 1 counts as
                // goods-level settlement. For isini rows, only jsstyle "2" does.
                if (!data.GetValue<bool>("isini"))
                {
                    UIUtils.CheckError(goodsDetails != null || goodsDetailsIn != null
                        || goodsDetailsOut != null || status == 1,
                        "单据：{0}\n\n有按商品结算的单据，不能自动结算！", data["billcode"]);
                }
                else
                {
                    UIUtils.CheckError(jsstyle == "2",
                          "单据：{0}\n\n有按商品结算的单据，不能自动结算！", data["billcode"]);
                }
                // A row with either Lanvato status equal to 1 also blocks auto-allocation.
                UIUtils.CheckError(lanvaToStatus1 == 1 || lanvaToStatus2 == 1,
                          "单据：{0}\n\n有按品牌结算的单据，不能自动结算！", data["billcode"]);
            }

            // Once set, later rows whose uncompleted amount is below what remains get no amount.
            // Example: a total of 150 over rows owing 100, 80 and 30 gives 100 (ticked), 50 (not
            // ticked, since 50 < 80), then null.
            bool complate = false;
            foreach (IHashObject data in this.list)
            {
                // Every row's tick is cleared first, so only rows paid in full by this allocation
                // end up ticked.
                data["isselect"] = false;
                decimal nuncompletetotal = data.GetValue<decimal>("nuncompletetotal");
                // When the remaining total covers the whole uncompleted amount, the row gets that
                // amount and the remainder shrinks. The tick needs the amount to be non-zero, so a
                // row owing 0 gets 0 but stays unticked.
                if (balanceTotal > nuncompletetotal)
                {
                    if (complate)
                    {
                        data["nowncompletetotal"] = null;
                    }
                    else
                    {
                        data["nowncompletetotal"] = nuncompletetotal;
                        balanceTotal -= nuncompletetotal;
                        if (data.GetValue<decimal>("nowncompletetotal", 0) >= data.GetValue<decimal>("nuncompletetotal", 0) && data.GetValue<decimal>("nowncompletetotal", 0) != 0)
                            data["isselect"] = true;
                    }
                }
                else
                {
                    // Otherwise the row takes whatever remains, and the remainder drops to 0. Rows
                    // reached after it get null, because the flag is set below.
                    if (balanceTotal == 0)
                    {
                        data["nowncompletetotal"] = null;
                    }
                    else
                    {
                        data["nowncompletetotal"] = balanceTotal;
                        if (data.GetValue<decimal>("nowncompletetotal", 0) >= data.GetValue<decimal>("nuncompletetotal", 0) && data.GetValue<decimal>("nowncompletetotal", 0) != 0)
                            data["isselect"] = true;
                        balanceTotal = 0;
                    }
                }
                decimal? nowncompletetotal = data.GetValue<decimal?>("nowncompletetotal");
                // A null amount, or a remainder used up, sets the flag. Example: after the
                // remainder reaches 0, a row owing -20 still meets 0 > -20, but the flag gives it
                // null.
                if (nowncompletetotal == null || (balanceTotal == 0 && nowncompletetotal != null))
                {
                    complate = true;
                }
            }
            // The pager is rebound to `list` so the new amounts and ticks show.
            this.Form.grid.Pager.DataSource = this.list;
            this.Form.grid.Pager.RefreshPage();
        }

        /// <summary>
        /// 数据绑定后计算统计
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doAfterDataBindCalSumary(object sender, EventArgs e)
        {
            // Totals come from `list`. A missing value counts as 0.
            decimal sumNowNCompleteTotal = 0;
            decimal sumCompleteTotal = 0;
            decimal sumtotalinmoney2 = 0;
            decimal sumpreferencemoney = 0;
            decimal sumNUnCompleteTotal = 0;
            foreach (IHashObject item in list)
            {
                sumNowNCompleteTotal += item.GetValue<decimal>("nowncompletetotal", 0);
                // completetotal2 and totalinmoney2 are summed only when Limit.LIMIT_CHECKCOSTPRICE
                // is set. Otherwise their summaries are set to 0 below.
                if (Limit.LIMIT_CHECKCOSTPRICE)
                {
                    sumCompleteTotal += item.GetValue<decimal>("completetotal2", 0);
                    sumtotalinmoney2 += item.GetValue<decimal>("totalinmoney2", 0);
                }
                sumpreferencemoney += item.GetValue<decimal>("npreferencemoney", 0);
                sumNUnCompleteTotal += item.GetValue<decimal>("nuncompletetotal", 0);
            }
            this.Form.grid.FindColumn("nowncompletetotal").SummaryValue = sumNowNCompleteTotal;
            this.Form.grid.FindColumn("completetotal2").SummaryValue = sumCompleteTotal;
            this.Form.grid.FindColumn("totalinmoney2").SummaryValue = sumtotalinmoney2;
            this.Form.grid.FindColumn("npreferencemoney").SummaryValue = sumpreferencemoney;
            this.Form.grid.FindColumn("nuncompletetotal").SummaryValue = sumNUnCompleteTotal;
        }

        /// <summary>
        /// 数据单元格为红色字体
        /// </summary>
        public void OnCellRendering(object sender, DataGridCellRenderingEventArgs e)
        {
            // Text turns red only when all of these hold: the billtype is in the listed set,
            // completetotal is negative, and the cell belongs to one of the three named columns.
            IHashObject data = (IHashObject)e.RowData;
            BillType? billType = data.GetValue<BillType?>("billtype");
            decimal? completeTotal = data.GetValue<decimal?>("completetotal");
            if (data != null && billType != null && completeTotal != null && completeTotal != 0)
            {
                // Example: billtype 6 with completetotal -50 makes its completetotal2 cell red,
                // while completetotal 50, or a billtype outside the set, returns here unchanged.
                if (!AppUtils.CheckExists(billType.Value, new BillType[] { 
                            (BillType)6, (BillType)45, (BillType)148, (BillType)149,
                            (BillType)11, (BillType)150, (BillType)151, (BillType)160, (BillType)161
                            }) || completeTotal >= 0)
                {
                    return;
                }
                string dataField = e.Column.DataField;
                if (!AppUtils.CheckExists(dataField, "completetotal2,totalinmoney2,nuncompletetotal"))
                    return;
                e.TextColor = "red";
            }
        }
        #region 行编辑逻辑

        /// <summary>
        /// The grid whose cell edit last started. It is set in doGridCellBeginEdit from the event
        /// sender.
        /// </summary>
        public Galbenia.Windows.Controls.DataGrid currentGrid { get; set; }

        /// <summary>
        /// 行编辑开始时，已按商品结算的单据不能直接编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {

            // jsstyle is read here, before the list copy below, while the other flags are read
            // after it.
            IHashObject row = this.Form.grid.SelectedRowData;

            string jsstyle = row.GetValue<string>("jsstyle");
            // When the page is set for Lanvato settlement, no cell edit is allowed.
            if (PageParams.GetValue<int>("islanvatobalance", 0) == 1)
            {
                e.Cancel = true;
                return;
            }
            this.currentGrid = (Galbenia.Windows.Controls.DataGrid)sender;
            // The row's values in `list` are copied into the selected row first. Re-reading
            // SelectedRowData below makes the checks use them, including details set through
            // another path.
            ListDataCopyToCurrRowData((IHashObject)e.RowData);

            row = this.Form.grid.SelectedRowData;

            string jsState = row.GetValue<string>("jsstate");
            IList goodsDetails = row.GetValue<IList>("goodsdetails");
            IList goodsDetailsIn = row.GetValue<IList>("goodsdetailsin");
            IList goodsDetailsOut = row.GetValue<IList>("goodsdetailsout");
            int status = row.GetValue<int>("goodstatus2");
            int status3 = row.GetValue<int>("goodstatus3");
            //如果结算的是核销单，status3为1，但核销单应按单结算
            if (row.GetValue<int>("ischarge", 0).Equals(1) && status3.Equals(1))
            {
                status3 = 0;
            }
            // Summaries are recomputed from `list` before deciding, so the footer matches the data
            // whether or not the edit goes ahead.
            doAfterDataBindCalSumary(sender, e);
            // An isini row may be edited only while neither jsstate nor jsstyle is "2". Any other
            // row may be edited only with no goods detail lists and neither goodstatus2 nor
            // goodstatus3 equal to 1. Every other case falls through to cancel.
            if (row.GetValue<bool>("isini"))
            {
                if (jsState != "2" && jsstyle != "2") return;
            }
           else
            {
                if (goodsDetails == null && goodsDetailsIn == null && goodsDetailsOut == null && status != 1 && status3 != 1)
                    return;
            }
            e.Cancel = true;
        }
        #endregion

        /// <summary>
        /// 重结算回写
        /// </summary>
        public void doReBalance(object sender, EventArgs e)
        {
            // A true argument makes dealData send the details for re-settlement instead of just
            // closing the form.
            doSaveData(true);
        }

        /// <summary>
        /// 确认
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doConfirm(object sender, EventArgs e)
        {
            // A false argument saves by closing the form with balancedetails filled in.
            doSaveData(false);
        }

        /// <summary>
        /// 对数据进行保存
        /// </summary>
        /// <param name="ifReBalance"></param>
        public void doSaveData(bool ifReBalance)
        {
            // Ends any open cell edit first, so the value being typed is counted in the column
            // summary read below.
            this.Form.grid.EndEdit();

            // Mixed branch ids block saving only when SysData.IfSType is set.
            UIUtils.CheckError(!CheckStype() && SysData.IfSType, "单据分支机构不一致，不能结算！");
            UIUtils.CheckError(this.Form.grid.Pager.PageCount > 100, "结算的单据超过100页,不能结算！");
            // A missing summary counts as 0, and TotalTitle must hold a number for decimal.Parse.
            decimal nowCompleteTotal = this.Form.grid.Columns["nowncompletetotal"].SummaryValue ?? 0;
            decimal balanceTotal = decimal.Parse(Form.TotalTitle.Text);
            decimal? dealMoney = 0;
            decimal? dealNowMoney = 0;
            // When the total and the settled sum have the same sign, their absolute values are
            // compared. Otherwise the raw values are. Example: total -300 with sum -200 compares
            // 300 and 200 and passes. Total 0 with sum 20 compares 0 and 20 and fails.
            if (balanceTotal * nowCompleteTotal > 0)
            {
                dealNowMoney = Math.Abs(nowCompleteTotal);
                dealMoney = Math.Abs(balanceTotal);
            }
            else
            {
                dealNowMoney = nowCompleteTotal;
                dealMoney = balanceTotal;
            }
            UIUtils.CheckError(dealMoney < dealNowMoney, "收(付)款金额不能小于结算的总金额！");
            // With UserConfig.GatherbillMoneyNotGtComplete set, any surplus of the total over the
            // settled sum is refused outright. Without it, the user is asked to confirm before
            // dealData runs.
            if (UserConfig.GatherbillMoneyNotGtComplete && dealMoney > dealNowMoney)
            {
                UIUtils.CheckError(true, "收(付)款单收(付)款金额大于单据结算金额，不能保存");
            }
            if (dealMoney > dealNowMoney)
            {
                MessageBoxConfirm.ConfirmOk("收(付)款总金额大于结算的总金额，您确认要继续结算吗？", delegate
                {
                    dealData(ifReBalance);
                });
            }
            else
            {
                dealData(ifReBalance);
            }

        }

        /// <summary>
        /// Returns true when every row has the same stypeid as the first, and false at the first
        /// row that differs. It reads the list from ServerContext again, not the `list` field.
        /// </summary>
        private bool CheckStype()
        {
            string stypeId = "";//BUG#36518
            IHashObject curStype = null;
            IList list = ServerContext["BalanceBillData"] as IList;
            //当单据还没保存过时列表为空
            if (list.Count == 0) return true;


            stypeId = (list[0] as IHashObject).GetValue<string>("stypeid");
            for (int i = 1; i < list.Count; i++)
            {
                curStype = null;
                curStype = list[i] as IHashObject;

                if (stypeId != curStype.GetValue<string>("stypeid")) return false;

                stypeId = curStype.GetValue<string>("stypeid");
            }

            return true;
        }

        private void dealData(bool ifReBalance)
        {
            // The same btypeid from PageParams is written into every entry sent.
            string btypeId = PageParams.GetValue<string>("btypeid");
            string pre = "单据 ：{0}\n\n";
            IHashObjectList returnDetails = new HashObjectList();
            bool isStatusHavePart = false;
            foreach (IHashObject data in list)
            {
                decimal? nowncompletetotal = data.GetValue<decimal?>("nowncompletetotal");
                decimal? nuncompletetotal = data.GetValue<decimal?>("nuncompletetotal");
                IList goodsDetails = data.GetValue<IList>("goodsdetails");
                IList goodsDetailsIn = data.GetValue<IList>("goodsdetailsin");
                IList goodsDetailsOut = data.GetValue<IList>("goodsdetailsout");
                int? status3 = data.GetValue<int?>("goodstatus3");
                int status2 = data.GetValue<int>("goodstatus2");
                BillType? billType = data.GetValue<BillType?>("billtype");
                string billCode = data.GetValue<string>("billcode");
                // Skipped rows: those with no amount, and those with amount 0 that have no in/out
                // goods lists and a null goodstatus3. Such rows are left out of balancedetails.
                if (nowncompletetotal == null || (nowncompletetotal == 0 && goodsDetailsIn == null && goodsDetailsOut == null && status3 == null))
                {
                    continue;
                }

                // Range checks run for rows with a non-zero amount, no in/out goods lists, and a
                // billtype outside the two listed. billtype must be present here for .Value.
                if (nowncompletetotal != 0 && goodsDetailsIn == null && goodsDetailsOut == null
                    && !AppUtils.CheckExists(billType.Value, new BillType[] { 
                        (BillType)160, (BillType)161
                        }))
                {
                    // If the uncompleted amount is above 0, the amount must lie in (0,
                    // uncompleted]. Otherwise it must be negative and no larger in absolute value.
                    // Example: uncompleted 100 refuses 120 and -5. Uncompleted -80 refuses 10 and
                    // -90 but takes -60.
                    UIUtils.CheckError(nuncompletetotal > 0 && nowncompletetotal > nuncompletetotal,
                         pre + "本次结算金额【{1}】不能大于未结算金额【{2}】！",
                        billCode, AppUtils.FormatNumberZero(nowncompletetotal, 2), AppUtils.FormatNumberZero(nuncompletetotal, 2));
                    UIUtils.CheckError(nuncompletetotal > 0 && nowncompletetotal <= 0,
                        pre + "未结算金额【{1}】大于0，本次结算金额不能小于等于0！",
                        billCode, AppUtils.FormatNumberZero(nuncompletetotal, 2));
                    UIUtils.CheckError(nuncompletetotal <= 0 && nowncompletetotal >= 0,
                        pre + "本次结算金额【{1}】不能大于未结算金额【{2}】！",
                        billCode, AppUtils.FormatNumberZero(nowncompletetotal, 2), AppUtils.FormatNumberZero(nuncompletetotal, 2));
                    UIUtils.CheckError(nuncompletetotal <= 0 && nowncompletetotal < 0 && Math.Abs((decimal)nowncompletetotal) > Math.Abs((decimal)nuncompletetotal),
                        pre + "本次结算金额【{1}】不能小于未结算金额【{2}】！",
                        billCode, AppUtils.FormatNumberZero(nowncompletetotal, 2), AppUtils.FormatNumberZero(nuncompletetotal, 2));
                }
                // Each entry carries only this fixed set of keys. Any other row value is not part
                // of what is saved.
                HashObject field = new HashObject();
                field["btypeid"] = btypeId;
                field["billnumberid"] = data["billnumberid"];
                field["nowncompletetotal"] = data["nowncompletetotal"];
                field["isini"] = data.GetValue<bool>("isini");
                field["billcode"] = data["billcode"];
                field["goodstatus3"] = data["goodstatus3"];
                field["cid"] = PageParams.GetValue<string>("cid");// BUG#3316
                field["id"] = data["id"];
                field["billtype"] = data["billtype"];
                // A row never ticked is sent with isselect false, and jsstyle is sent as an int.
                field["isselect"] = data.ContainsKey("isselect") ? data["isselect"] : false;
                field["jsstyle"] = data.GetValue<int>("jsstyle");
                if (data.ContainsKey("lanvatobalance"))
                {
                    field["lanvatobalance"] = data["lanvatobalance"];
                }

                // Goods details are copied into fresh lists. makeDetailData adds a key only when
                // the row's list exists.
                makeDetailData(goodsDetails, field, "goodsdetails");
                makeDetailData(goodsDetailsIn, field, "goodsdetailsin");
                makeDetailData(goodsDetailsOut, field, "goodsdetailsout");
                returnDetails.Add(field);

                if (!(goodsDetails == null && goodsDetailsIn == null && goodsDetailsOut == null && status2 != 1))
                {
                    isStatusHavePart = true;
                }

                //按商品结算且结算金额不为0时，必须有商品结算明细
                if (data.GetValue<int>("jsstyle").Equals(2) && nowncompletetotal != null && nowncompletetotal != 0)
                {
                    UIUtils.CheckError(goodsDetails == null && goodsDetailsIn == null && goodsDetailsOut == null, "列表中有单据未进行按商品结算，不能保存草稿/过账！");
                }
            }

            // An empty result is stored as null rather than an empty list.
            this.Form.balancedetails.Value = returnDetails.Count == 0 ? null : returnDetails;
            if (ifReBalance)
            {
                // Re-settlement needs at least one entry, then asks for confirmation.
                UIUtils.CheckError(returnDetails.Count == 0, "请选择单据进行重新结算！");
                MessageBoxConfirm.ConfirmOk("您确定此张单据要重新结算吗？", delegate
                {
                    // The page parameters come from Clone, with "balancedetails" set on that
                    // object before it is sent to ReBalance. The form closes with DoOk only after
                    // the success message is dismissed.
                    IHashObject balanceReData = Form.PageParams.Clone();//勿删：PageParams内容格式错了要重新转化，有时间把文件写在外面
                    balanceReData["balancedetails"] = returnDetails;
                    Service.ReBalance(balanceReData, delegate
                    {
                        Galbenia.Windows.Common.MessageBox.Show("重新结算保存成功！", delegate
                        {
                            Form.DoOk();
                        });
                    });
                });
            }
            else
            {
                // A plain confirm closes the form at once, leaving the result in the
                // balancedetails field.
                Form.DoOk();
            }
        }


        /// <summary>
        /// 做单据之间的结算明细转换
        /// </summary>
        /// <param name="goodsDetails"></param>
        /// <param name="newData"></param>
        /// <param name="detailsName"></param>
        private static void makeDetailData(IList goodsDetails, IHashObject newData, string detailsName)
        {
            // A null list leaves the key absent. An empty list stores an empty HashObjectList
            // under the key.
            if (goodsDetails == null) return;

            // Each detail becomes a new HashObject with seven keys, and a missing isselect becomes
            // false. Example: two goods details yield a two-item list under detailsName.
            newData[detailsName] = new HashObjectList();

            foreach (IHashObject detail in goodsDetails)
            {
                IHashObject obj = new HashObject();
                obj["billnumberid"] = detail["billnumberid"];
                obj["ptypeid"] = detail["ptypeid"];
                obj["ntaxprice"] = detail["ntaxprice"];
                obj["completegoodqty"] = detail["completegoodqty"];
                obj["ncompletegoodtotal"] = detail["ncompletegoodtotal"];
                obj["id"] = detail["id"];
                obj["isselect"] = detail.ContainsKey("isselect") ? detail["isselect"] : false;
                ((HashObjectList)newData[detailsName]).Add(obj);
            }
        }

        /// <summary>
        /// 显示单据到当前tab中
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doShowBill(object sender, EventArgs e)
        {
            // Nothing happens without a selected row.
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;

            IHashObject url = CommonUtils.doReturnVchUrl(data.GetValue<int>("billtype"));
            // The row's billtype picks both the permission check and the page address. A missing
            // "url" entry is refused.
            if (!AppUtils.GetLoadBillLimit(data.GetValue<int>("billtype")))
                UIUtils.CheckError(true, "你没有此单据的调阅权限！");
            UIUtils.CheckError(string.IsNullOrEmpty(url.GetValue<string>("url", "")), "没有找到单据链接地址！");
            HashObject hash = new HashObject();
            // The selected bill's id is passed together with view flags. "isini" is added only for
            // rows flagged isini.
            hash.Add("BillnumberId", data["billnumberid"]);
            hash.Add("HidenRedWord", "1");
            hash.Add("showsourcebill", "1");//单据查看源单不走Ok事件
            hash.Add("ischeck", "1");//单据是审核状态
            if (data.ContainsKey("isini") && data.GetValue<bool>("isini"))//预收预付
            {
                hash.Add("isini", "1");
            }

            // The bill opens modally at the size given by the url entry's width and height, both
            // of which must convert to double.
            Form form = Galbenia.Windows.Controls.PageManager.ShowModal(url["url"].ToString(), hash, Convert.ToDouble(url["width"]), Convert.ToDouble(url["height"]));
            form.Closed += delegate
            {
            }; 

        }

        /// <summary>
        /// 查询
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doQuery(object sender, EventArgs e)
        {
            // Both dates must be non-empty strings, because the control values are cast to string.
            string startDate = (string)this.Form.StartDate.Value;
            string endDate = (string)this.Form.EndDate.Value;

            UIUtils.CheckError(string.IsNullOrEmpty(startDate), "请输入开始日期！");
            UIUtils.CheckError(string.IsNullOrEmpty(endDate), "请输入结束日期！");

            // query is the form's own PageParams object, so these filters stay in PageParams after
            // the query. Btype must hold a value for ToString.
            IHashObject query = Form.PageParams;
            query["startdate"] = startDate;
            query["enddate"] = endDate;
            query["etypeid"] = this.Form.etypeFullName.Value;
            query["ktypeid"] = this.Form.ktypeFullName.Value;
            query["stypeid"] = this.Form.Subsite.Value;
            query["billcode"] = this.Form.BillCode.Value;
            query["billtypelist"] = this.Form.BillTypeList.Value;
            query["comment"] = this.Form.Comment.Value;
            query["reconciliationbill"] = this.Form.isReconciliationBill.Value;
            query["btypelist"] = this.Form.Btype.Value.ToString();
            // On reply, `list` is replaced, AfterDataBind merges goods, Lanvato and saved details
            // into the new rows, and the pager is rebound.
            this.Service.RefreshQuery(query, delegate(IList result)
            {
                list = result;
                AfterDataBind();
                this.Form.grid.Pager.DataSource = this.list;
                this.Form.grid.Pager.RefreshPage();
            });
        }

        /// <summary>
        /// 判断是否撤销结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        public void doIfDelReBalance(object sender, EventArgs e)
        {
            //撤销确认
            if (this.Form.reBalance.IsVisible == true)
            {
                //点撤销时判断有没有启用收付款环节按单/商品结算配置
                if (UserConfig.paymentforptype || UserConfig.paymenforbill)
                {
                    // With either settlement setting on, closing is refused while the settlement
                    // can still be undone.
                    UIUtils.CheckError(true, "系统已启用【收付款环节按单/商品结算】配置，必须完成按单或按商品结算后才能关闭！");
                }
                // After confirmation, the delete request is sent for the page's billnumberid,
                // which must be a boxed int. The form closes right away, without waiting for the
                // reply.
                MessageBoxConfirm.ConfirmOk("确认放弃结算该单据吗？", delegate
                {
                    Service.DeleteBalance((int)PageParams["billnumberid"],delegate
                    {
                    });
                    this.Form.Close();
                });
            }
            else this.Form.Close();
        }

        #region patch.10.0BUG27594【超级账无忧历史产品BUG】收付款单“按单结算，只有三个小数位；

        public void doDblClickNowCompleteTotal(object sender, EventArgs e)
        {
            // With Lanvato settlement set on the page, settling by bill from this column is
            // refused.
            UIUtils.CheckError(PageParams.GetValue<int>("islanvatobalance", 0) == 1, "已勾选按品牌收款，只能按商品或是按品牌结算！");

            Column col = (Column)sender;
            IHashObject row = col.OwningGrid.SelectedRowData;
            // A column not in edit mode means the edit was cancelled in doGridCellBeginEdit, which
            // happens for goods-settled rows.
            UIUtils.CheckError(!col.IsEditing, "已经有按商品结算记录的单据，不能再按单结算！");
        }
        #endregion

        /// <summary>
        /// 款项结算 本次结算金额Change事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCurTotalChange(object sender, ColumnChangeEventArgs e)
        {
            // Uses the selected row, so the changed cell is taken to be on the selected row.
            IHashObject data = this.Form.grid.SelectedRowData;
            int rowIndex = this.Form.grid.SelectedRowIndex;
            decimal? nowCompleteTotal = data.GetValue<decimal?>("nowncompletetotal");
            decimal? nUnCompleteTotal = data.GetValue<decimal?>("nuncompletetotal");
            IList goodsDetailsIn = data.GetValue<IList>("goodsdetailsin");
            IList goodsDetailsOut = data.GetValue<IList>("goodsdetailsout");
            // The footer total is updated by difference. Example: summary 200, old value 30, new
            // value 50 gives 220.
            decimal disCom = this.Form.grid.FindColumn("nowncompletetotal").SummaryValue ?? 0;
            disCom -= Convert.ToDecimal(e.OldValue ?? 0);
            disCom += Convert.ToDecimal(e.Value ?? 0);
            this.Form.grid.FindColumn("nowncompletetotal").SummaryValue = disCom;
            // Rows with no amount, or with in/out goods lists, skip the range checks.
            if (nowCompleteTotal == null || goodsDetailsIn != null || goodsDetailsOut != null)
            {
                //不做限制
            }
            else
            {
                string msg = string.Empty;
                // The same ranges as dealData, except that an uncompleted amount of exactly 0
                // falls into the first two checks here.
                if (nUnCompleteTotal >= 0 && (nowCompleteTotal > nUnCompleteTotal))
                    msg = string.Format("本次结算金额【{0}】不能大于未结算金额【{1}】！", AppUtils.FormatNumberZero(nowCompleteTotal, 2), AppUtils.FormatNumberZero(nUnCompleteTotal, 2));
                else if (nUnCompleteTotal >= 0 && (nowCompleteTotal <= 0))
                    msg = string.Format("未结算金额【{0}】大于0，本次结算金额【{1}】不能小于等于0！", AppUtils.FormatNumberZero(nUnCompleteTotal, 2), AppUtils.FormatNumberZero(nowCompleteTotal, 2));
                else if (nUnCompleteTotal < 0 && (nowCompleteTotal >= 0))
                    msg = string.Format("本次结算金额【{0}】不能大于未结算金额【{1}】！", AppUtils.FormatNumberZero(nowCompleteTotal, 2), AppUtils.FormatNumberZero(nUnCompleteTotal, 2));
                else if (nUnCompleteTotal < 0 && nowCompleteTotal < 0 && Math.Abs((decimal)nowCompleteTotal) > Math.Abs((decimal)nUnCompleteTotal))
                    msg = string.Format("本次结算金额【{0}】不能小于未结算金额【{1}】！", AppUtils.FormatNumberZero(nowCompleteTotal, 2), AppUtils.FormatNumberZero(nUnCompleteTotal, 2));
                // A valid value is copied, together with the tick, into the matching `list` row,
                // so it is both saved and summed.
                if (msg == string.Empty)
                {
                    if (list != null && list.Count > 0)
                    {
                        foreach (IHashObject row in list)
                        {
                            if (row.GetValue<string>("billnumberid", "").Equals(data.GetValue<string>("billnumberid", ""))
                                && row.GetValue<string>("billtype", "").Equals(data.GetValue<string>("billtype", ""))
                                && row.GetValue<string>("id", "").Equals(data.GetValue<string>("id", ""))
                                )
                            {
                                row["nowncompletetotal"] = data.GetValue<decimal?>("nowncompletetotal", null);
                                row["isselect"] = data.GetValue<bool>("isselect", false);
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // On an invalid value, a message is shown. When it is closed, the row's goods
                    // lists and amount are cleared, the row is refreshed, and the grid is focused.
                    Galbenia.Windows.Common.MessageBox.Show(msg, delegate
                    {
                        /*处理规则：清除结算明细与结算金额*/
                        data["goodsdetails"] = null;
                        data["goodsdetailsin"] = null;
                        data["goodsdetailsout"] = null;
                        data["nowncompletetotal"] = null;
                        this.Form.grid.ModifyRowData(rowIndex, data, true);
                        this.Form.grid.Focus();
                    });
                    // The exception is thrown right after the message is shown, ending the change
                    // handler without copying the value into `list`.
                    throw new Galbenia.Windows.Controls.AbortException();
                }
            }


        }


        /// <summary>
        /// 款项结算也可以录商品结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPtypeBalance(object sender, EventArgs e)
        {
            // The selected row is refreshed from `list` before its flags are read, so goods or
            // Lanvato details set elsewhere are counted.
            ListDataCopyToCurrRowData(this.Form.grid.SelectedRowData);
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;

            int lanvatoStatus1 = data.GetValue<int>("lanvatostatus1");
            int lanvatoStatus2 = data.GetValue<int>("lanvatostatus2");

            UIUtils.CheckError(lanvatoStatus1 == 1 || lanvatoStatus2 == 1, "该单据已按品牌结算！");

            // These billtypes and charged rows get an alert, and the goods page is not opened.
            if (data.GetValue<int>("billtype", 0).Equals(450))
            {
                UIUtils.CheckAlert(true, "往来核销单不支持按商品结算！");
            }
            else if (data.GetValue<int>("billtype", 0).Equals(423) || data.GetValue<int>("billtype", 0).Equals(424) || data.GetValue<int>("billtype", 0).Equals(426))
            {
                UIUtils.CheckAlert(true, "优惠券单据不支持按商品结算！");
            }
            else if (data.GetValue<int>("ischarge", 0).Equals(1))
            {
                UIUtils.CheckAlert(true, "已核销的单据不能按商品结算，请重试！");
            }
            else
            {

                string goodsBillCode = data.GetValue<string>("billcode");
                string goodsBillType = data.GetValue<string>("billtype");
                string goodsBillName = ((DropDownColumn)this.Form.grid.Columns["billtype"]).GetListItemText(data.GetValue<object>("billtype"));

                string message = "单据:【{0}】只能按单据结算！";

                if (PageParams.GetValue<int>("islanvatobalance", 0) == 1)
                {
                    message = "单据:【{0}】只能按品牌结算！";
                }

                // These billtypes are refused. The message says bill-only, or Lanvato-only when
                // the page is set for Lanvato settlement.
                UIUtils.CheckError(goodsBillType == "195" || goodsBillType == "196"
                    || goodsBillType == "200" || goodsBillType == "179" || goodsBillType == "181"
                    || goodsBillType == "312" || goodsBillType == "182" || goodsBillType == "115"
                    || goodsBillType == "116" || goodsBillType == "128" || goodsBillType == "129", message, goodsBillName);
                decimal? dealPreferenceMoney = data.GetValue<decimal?>("npreferencemoney");
                int goodStatus1 = data.GetValue<int>("goodstatus1");
                int goodStatus3 = data.GetValue<int>("goodstatus3");
                int status = data.GetValue<int>("status");
                decimal totalInMoney = data.GetValue<decimal>("ntotalinmoney");
                BillType billType = data.GetValue<BillType>("billtype");
                // BillNumberId must hold a boxed int and ifEnabled a boxed bool, or these casts
                // throw.
                int moneyBillNumberId = (int)this.Form.BillNumberId.Value;

                int goodsBillNumberid = data.GetValue<int>("billnumberid");
                string efullname = data.GetValue<string>("efullname");
                bool ifEnabled = (bool)this.Form.ifEnabled.Value;
                //将结算总金额也传到“弹出款项结算按”商品结算表单中,用于判断结算金额是不是按照从大到小的顺序填写的
                decimal? nowCompleteTotal = data.GetValue<decimal?>("nowncompletetotal");

                string jsState = data.GetValue<string>("jsstate");
                string jsstyle = data.GetValue<string>("jsstyle");

                // A row with a non-zero npreferencemoney cannot be settled by goods.
                UIUtils.CheckError(dealPreferenceMoney != null && dealPreferenceMoney != 0, "单据【{0}】有抹零金额，不能按商品结算！", goodsBillCode);

                //预收付单
                //按单结算sw880
                if (!data.GetValue<bool>("isini"))
                {
                    //bug#24659
                    UIUtils.CheckError(goodStatus1 == 0 && status == 1,
                        "单据【{0}】已经有按单据结算的记录，不能再按商品结算！", goodsBillCode);

                    UIUtils.CheckError(goodStatus1 != 1 && totalInMoney != 0,
                      "单据【{0}】已经有收/付款记录，不能再按商品结算！", goodsBillCode);
                }
                else
                {
                    UIUtils.CheckError(jsstyle == "1", "单据【{0}】已经有按单据结算的记录，不能再按商品结算！", goodsBillCode);
                }

                // Goods settlement is also refused for these billtypes.
                UIUtils.CheckError(AppUtils.CheckExists(billType, new BillType[] {
                        (BillType)150, (BillType)151, (BillType)36, (BillType)84, (BillType)148, (BillType)149,
                        (BillType)93, (BillType)85, (BillType)172, (BillType)178, (BillType)186, (BillType)115,
                        (BillType)116, (BillType)128, (BillType)129, (BillType)212, (BillType)213
                        }), "【{0}】，不能按商品结算！", goodsBillName);

                PageAction action;

                //有单据用匿名方式调过来的，需要传预收预付未结算的商品记录
                if (AppUtils.CheckExists(billType, new BillType[] { (BillType)160, (BillType)161 }))
                {
                    BalanceDoubleGoodsBillAction temp = ObjectFactory.Create<BalanceDoubleGoodsBillAction>
                                                            (typeof(BalanceDoubleGoodsBillAction));
                    temp._goodsDetailsIn = data.GetValue<IList>("goodsdetailsin");
                    temp._goodsDetailsOut = data.GetValue<IList>("goodsdetailsout");

                    temp.nowCompleteTotal = nowCompleteTotal;
                    temp.goodStatus3 = goodStatus3;
                    DebugUtils.Log(temp._goodsDetailsIn);
                    DebugUtils.Log(temp._goodsDetailsOut);
                    DebugUtils.Log(temp.nowCompleteTotal);
                    DebugUtils.Log(temp.goodStatus3);
                    action = temp;
                }
                else
                {
                    BalanceGoodsBillAction temp = ObjectFactory.Create<BalanceGoodsBillAction>
                                                            (typeof(BalanceGoodsBillAction));
                    temp._goodsDetails = data.GetValue<IList>("goodsdetails");
                    temp.nowCompleteTotal = nowCompleteTotal;
                    temp.goodStatus3 = goodStatus3;
                    DebugUtils.Log(temp._goodsDetails);
                    DebugUtils.Log(temp.nowCompleteTotal);
                    DebugUtils.Log(temp.goodStatus3);
                    action = temp;
                }

                // Both pages receive the same ids, names and flags. billtype defaults to -1 when
                // the row has none.
                action.PageParams["moneybillnumberid"] = moneyBillNumberId;
                action.PageParams["goodsbillnumberid"] = goodsBillNumberid;
                action.PageParams["goodsbilltype"] = billType;
                action.PageParams["goodsbillcode"] = goodsBillCode;
                action.PageParams["goodsbillname"] = goodsBillName;
                action.PageParams["goodsbillefullname"] = efullname;
                action.PageParams["ifenabled"] = ifEnabled;

                //在币种切换换算金额  sw812182 币种有问题就改
                action.PageParams["cidfullname"] = this.Form.CurrencyLabel.Text;
                action.PageParams["billtype"] = data.GetValue<int>("billtype", -1);  //没有结算行时，结算类型（预收、预付）值为-1，不弹出商品结算界面
                DebugUtils.Log(action.PageParams);
                action.ExecuteModal();
                // On Ok, the row's detail lists and amount are taken from the dialog's hidden
                // fields. A field the dialog lacks gives null.
                action.Form.Ok += delegate(object sender2, CancelEventArgs e2)
                {
                    Galbenia.Windows.Controls.HiddenField goodsDetail = action.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("goodsdetails");
                    Galbenia.Windows.Controls.HiddenField goodsDetailIn = action.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("goodsdetailsin");
                    Galbenia.Windows.Controls.HiddenField goodsDetailOut = action.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("goodsdetailsout");
                    Galbenia.Windows.Controls.HiddenField curCompleteTotal = action.Form.FindControl<Galbenia.Windows.Controls.HiddenField>("nowcompletetotal");

                    data["goodsdetails"] = goodsDetail == null ? null : goodsDetail.Value;
                    data["goodsdetailsin"] = goodsDetailIn == null ? null : goodsDetailIn.Value;
                    data["goodsdetailsout"] = goodsDetailOut == null ? null : goodsDetailOut.Value;

                    if (curCompleteTotal != null)
                    {
                        data["nowncompletetotal"] = curCompleteTotal.Value;
                    }
                    else
                    {
                        data["nowncompletetotal"] = null;
                    }
                    // goodstatus3 ends as 1 when any detail list came back and 0 when none did.
                    // The tick is cleared in both cases.
                    if (data["goodsdetails"] == null && data["goodsdetailsin"] == null && data["goodsdetailsout"] == null)
                    {
                        data["goodstatus3"] = 0;
                    }
                    data["isselect"] = false;
                    if (data["goodsdetails"] != null || data["goodsdetailsin"] != null || data["goodsdetailsout"] != null)
                    {
                        data["goodstatus3"] = 1;
                    }
                    // The selected row is refreshed and its edit ended, then the same values are
                    // copied into the matching `list` row.
                    this.Form.grid.ModifySelectedRowData(data);
                    this.Form.grid.EndEdit();
                    if (list != null && list.Count > 0)
                    {
                        foreach (IHashObject row in list)
                        {
                            if (row.GetValue<string>("billnumberid", "").Equals(data.GetValue<string>("billnumberid", ""))
                                && row.GetValue<string>("billtype", "").Equals(data.GetValue<string>("billtype", ""))
                                && row.GetValue<string>("id", "").Equals(data.GetValue<string>("id", ""))
                                )
                            {
                                row["goodsdetails"] = data["goodsdetails"];
                                row["goodsdetailsin"] = data["goodsdetailsin"];
                                row["goodsdetailsout"] = data["goodsdetailsout"];
                                row["nowncompletetotal"] = data.GetValue<decimal?>("nowncompletetotal", null);
                                row["isselect"] = data.GetValue<bool>("isselect", false);
                                row["goodstatus3"] = data["goodstatus3"];
                                break;
                            }
                        }
                    }
                    // The footer is adjusted by difference from the amount before the dialog.
                    // Example: summary 500, row 120 before, 80 after gives 460.
                    decimal sum = this.Form.grid.FindColumn("nowncompletetotal").SummaryValue ?? 0;//双击结算小单位数没有参考价时候union过来的小计数据没有重新计算，造成未结算金额显示为负数

                    sum -= Convert.ToDecimal(nowCompleteTotal ?? 0);//直接赋值，didichange不通过
                    sum += Convert.ToDecimal(data["nowncompletetotal"] ?? 0);
                    this.Form.grid.FindColumn("nowncompletetotal").SummaryValue = sum;
                };
            }
        }

        /// <summary>
        /// 数据复制
        /// </summary>
        /// <param name="curData"></param>
        private void ListDataCopyToCurrRowData(IHashObject curData)
        {
            // A null row is ignored. Otherwise every matching list row is written into the
            // selected row, with no break, so with duplicates the last one wins.
            if (curData == null) return;
            //行编辑的时候，不管是按单结算还是商品结算，将两种都列表绑定的list中数据放到一起通用，以防用户先发生按单后又按商品的切换
            foreach (IHashObject row in list)
            {
                //sw828116不同单据之间billnumberid可能相同
                if (row.GetValue<string>("billnumberid", "").Equals(curData.GetValue<string>("billnumberid", ""))
                    && row.GetValue<string>("billtype", "").Equals(curData.GetValue<string>("billtype", ""))
                    && row.GetValue<string>("id", "").Equals(curData.GetValue<string>("id", ""))
                    )
                {
                    this.Form.grid.ModifySelectedRowData(row);
                }
            }
        }

        /// <summary>
        /// 本次结算未结算改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoSelectChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;

            // Unticking clears the amount.
            if (!data.GetValue<bool>("isselect"))
            {
                data["nowncompletetotal"] = null;
                this.Form.grid.ModifyRowData(this.Form.grid.SelectedRowIndex, data, true);
            }
            else
            {
                // Ticking sets the amount to the full uncompleted amount. The only exception is a
                // TotalTitle of 0 with an uncompleted amount of 0 or more, which leaves it null.
                // Example: total 30 with 100 owed gives 100. Total 0 with 50 owed gives null.
                // Total 0 with -20 owed gives -20.
                decimal balanceTotal = Convert.ToDecimal(this.Form.TotalTitle.Text);
                IList goodsDetails = data.GetValue<IList>("goodsdetails");
                IList goodsDetailsIn = data.GetValue<IList>("goodsdetailsin");
                IList goodsDetailsOut = data.GetValue<IList>("goodsdetailsout");


                int status = data.GetValue<int>("goodstatus2");
                int status3 = data.GetValue<int>("goodstatus3");
                string jsState = data.GetValue<string>("jsstate");
                string jsstyle = data.GetValue<string>("jsstyle");

                bool complate = false;
                decimal nuncompletetotal = data.GetValue<decimal>("nuncompletetotal");
                if (balanceTotal > nuncompletetotal)
                {
                    if (complate)
                    {
                        data["nowncompletetotal"] = null;
                    }
                    else
                    {
                        data["nowncompletetotal"] = nuncompletetotal;
                        balanceTotal -= nuncompletetotal;
                    }
                }
                else
                {
                    if (balanceTotal == 0)
                    {
                        data["nowncompletetotal"] = null;
                    }
                    else
                    {
                        data["nowncompletetotal"] = data["nuncompletetotal"];
                        balanceTotal = 0;
                    }
                }
                decimal? nowncompletetotal = data.GetValue<decimal?>("nowncompletetotal");
                if (nowncompletetotal == null || (balanceTotal == 0 && nowncompletetotal != null))
                {
                    complate = true;
                }

                // The changed row is pushed back into the grid at the selected index.
                this.Form.grid.ModifyRowData(this.Form.grid.SelectedRowIndex, data, true);
            }

            //同步当前行的结算金额与勾选状态到列表数据
            foreach (IHashObject row in list)
            {
                // Empty list rows are skipped. The first match receives the new amount and tick.
                if (row != null && row.Count > 0)
                {
                    //sw828116不同单据之间billnumberid可能相同
                    if (row.GetValue<string>("billnumberid", "").Equals(data.GetValue<string>("billnumberid", ""))
                        && row.GetValue<string>("billtype", "").Equals(data.GetValue<string>("billtype", ""))
                        && row.GetValue<string>("id", "").Equals(data.GetValue<string>("id", ""))
                        )
                    {
                        row["nowncompletetotal"] = data.GetValue<decimal?>("nowncompletetotal", null);
                        row["isselect"] = data.GetValue<bool>("isselect", false);
                        break;
                    }
                }
            }

            // Summaries are recomputed from `list` after the sync, so the footer includes this
            // change.
            doAfterDataBindCalSumary(sender, e);

            
        }

        /// <summary>
        /// 款项结算双击单元格时调出品牌款项结算
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void doLanvatoBalance(object sender, EventArgs e)
        {
            // The selected row is refreshed from `list` first, so goods settlement set through
            // another path is caught below.
            this.ListDataCopyToCurrRowData(this.Form.grid.SelectedRowData);
            /* LanvatoBalanceAction 弹出品牌款项结算界面*/
            IHashObject row = this.Form.grid.SelectedRowData;
            if (row == null) return;
            int goodStatus2 = row.GetValue<int>("goodstatus2");
            int goodstatus3 = row.GetValue<int>("goodstatus3");
            int jsstyle = row.GetValue<int>("jsstyle", 0);
            // Goods settlement is shown by goodstatus2, goodstatus3 or jsstyle 2. Any of them
            // blocks Lanvato settlement.
            UIUtils.CheckError(goodStatus2 == 1 || goodstatus3 == 1 || jsstyle == 2, "该单据已按商品结算！");

            // The row index is captured before the dialog, and the Ok handler refreshes that
            // index.
            int rowindex = this.Form.grid.SelectedRowIndex;
            IHashObject lanvatoInfo = this.PageParams.GetValue<HashObject>("lanvatototalinfo", new HashObject());
            IList rowLanvatoInfo = row.GetValue<HashObjectList>("lanvatobalance", new HashObjectList());

            LanvatoBalanceAction action = ObjFty.NewT<LanvatoBalanceAction>();

            action.PageParams["billcode"] = row["billcode"];
            action.PageParams["billname"] = ((BillType)row.GetValue<int>("billtype", 0)).CheckBillInfo(2);
            action.PageParams["efullname"] = row["efullname"];
            action.PageParams["goodsbillid"] = row.GetValue<string>("billnumberid", "0");
            action.PageParams["billtype"] = row.GetValue<int>("billtype", 0);
            // A page billnumberid of -1 is sent as 0. needquery makes the dialog query again
            // instead of trusting the passed row data.
            action.PageParams["moneybillid"] = PageParams.GetValue<int>("billnumberid", 0) == -1 ? 0 : PageParams.GetValue<int>("billnumberid", 0);
            action.PageParams["detailid"] = row.GetValue<int>("id", 0); //单据对应品牌的id暂时不知道作何用处和gatherbillid有点重复
            action.PageParams["needquery"] = 1; //每次进入重新查询，以验证数据

            action.PageParams["gatherbilllanvatototalinfo"] = lanvatoInfo;
            action.PageParams["rowlanvatoinfo"] = rowLanvatoInfo;
            action.ExecuteModal();
            // On Ok, the returned entries replace the row's "lanvatobalance" and their
            // ncompletetotal values are summed. Example: 40 and 60 give 100 with lanvatostatus2 1.
            // A sum of 0 clears the amount and sets lanvatostatus2 to 0.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                IList result = (action as LanvatoBalanceAction).ReturnData;
                row["lanvatobalance"] = result;
                decimal total = 0;
                foreach (var item in result)
                {
                    total += ((HashObject)item).GetValue<decimal>("ncompletetotal", 0);
                }
                int status = 0;
                if (total == 0)
                {
                    row["nowncompletetotal"] = null;
                    row["lanvatostatus2"] = 0;
                }
                else
                {
                    row["nowncompletetotal"] = total;
                    row["lanvatostatus2"] = 1;
                }

                // The row is refreshed and its edit ended. Then the tick, amount and Lanvato
                // status are copied into the matching `list` row before the summaries are
                // recomputed.
                this.Form.grid.ModifyRowData(rowindex, row, true);
                this.Form.grid.EndEdit();
                //list重新赋值
                if (list != null && list.Count > 0)
                {
                    foreach (IHashObject listobj in list)
                    {
                        if (listobj.GetValue<string>("billnumberid", "").Equals(row.GetValue<string>("billnumberid", ""))
                            && listobj.GetValue<string>("billtype", "").Equals(row.GetValue<string>("billtype", ""))
                            && listobj.GetValue<string>("id", "").Equals(row.GetValue<string>("id", ""))
                            )
                        {
                            listobj["isselect"] = row.GetValue<bool>("isselect", false);
                            listobj["nowncompletetotal"] = row["nowncompletetotal"];
                            listobj["lanvatostatus2"] = row["lanvatostatus2"];
                            break;
                        }
                    }
                }
                this.doAfterDataBindCalSumary(sender, e);
            };
        }
    }

}
