/*
 * Builds the bill page for two voucher types, the profit execution bill (获利) and the rebate
 * execution bill (返利), on top of the shared goods-bill page. InitTitle and InitColumns relabel the
 * form and grid for the current VchModel.VchType. ProfitCalc_Click sends the counterparty and date
 * range to the service, loads the returned rows into the grid, and caches each row's calculation
 * details and records in ProfitDetails and ProfitRecord. loadDataAfted fills the same caches again
 * when an existing bill is reopened, and row deletion prunes them by fvchcode. On save,
 * RebuildBillIndex spreads the edited received amounts over the cached details through
 * ReCalcProfitDetails and attaches ProfitRecord to the bill index.
 */
namespace CarpaClient.Bill.ProfitBill
{
    using CarpaClient.BillRunner;
    using CarpaClient.Other;
    using CarpaClient.Report;
    using CarpaClient.Tc;
    using CarpaClient;
    using CarpaClient.Common;
    using CarpaClient.Bill;
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaServer.Common.Proxy;
    using CarpaServer.Bill.Proxy;
    using CarpaClientScheme.Input;
    using ProfitCalcDetails = SelneFen.Report.ProfitCalcDetails;
    using GraspControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Controls;
    

    /// <summary>
    /// Every branch in this class depends on VchModel.VchType being ProfitBill or ReturnProfitBill.
    /// Where a method tests only for ProfitBill, any other type follows the rebate path.
    /// </summary>
    public class ProfitBillPage : GoodsPage<ProfitBillPageServiceProxy>
    {
        public ProfitBillPage()
        {

        }

        /// <summary>
        /// Each read creates a new ProfitBill, but every instance shares the single billModel
        /// field. The dates and counterparty written by FormLoaded and ProfitCalc_Click are
        /// therefore visible to whichever instance reads them later.
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            get
            {
                return new ProfitBill(this, this.billModel);
            }
        }

        /// <summary>
        /// Holds the per-row calculation details, keyed by "fvchcode". ReCalcProfitDetails filters
        /// this list by that key, and ReMoveDetails replaces it with a new filtered list, so a
        /// reference taken before a row deletion points to the old list.
        /// </summary>
        public IList ProfitDetails = new List<IHashObject>();
        /// <summary>
        /// Holds cloned calculation records, keyed by "fvchcode". They are saved as "profitrecord"
        /// and compared against fresh service data in GetProfitCalcDetail_Click to detect changed
        /// source bills.
        /// </summary>
        public IList ProfitRecord = new List<IHashObject>();
        private ProfitBillModel billModel = new ProfitBillModel(); //獲利返明細計算参数
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// The switch only sets captions. The visibility and label settings below run for both
        /// voucher types. Labels that differ by type are chosen with a ProfitBill test, so any
        /// non-profit type gets the rebate wording.
        /// </summary>
        protected override void InitTitle()
        {
            switch (VchModel.VchType)
            {
                case VchType.ProfitBill://获利
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "获利执行单";
                    Form.ProfitBeginData.Label = "获利计算开始日期";
                    Form.ProfitEndData.Label = "获利计算结束日期";
                    break;
                case VchType.ReturnProfitBill://返利
                    GoodsBill.FormTitle = GoodsBill.HelpItem = "返利执行单";
                    Form.ProfitBeginData.Label = "返利计算开始日期";
                    Form.ProfitEndData.Label = "返利计算结束日期";
                    Form.GatherTotal.Label = "付款金额";
                    break;
            }

            Form.Ktype.IsVisible = false;
            Form.Ktype2.IsVisible = false;
            Form.Dtype.IsVisible = false;
            Form.GatherDate.IsVisible = false;
            Form.Mtype.IsVisible = false;
            Form.ProfitBeginData.IsVisible = true;
            Form.ProfitEndData.IsVisible = true;
            Form.ProfitPanel.IsVisible = true;
            Form.ProfitCalc.IsVisible = true;
            Form.ProfitCalcSet.IsVisible = true;
            Form.PreferenTotal.IsVisible = false;
            Form.PreferenedTotal.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.SaleOrder.IsVisible = false;
            Form.BillType.IsVisible = false;
            Form.ProfitAtype.IsVisible = true;
            Form.VipCard.IsVisible = false;
            Form.ProfitAtype.Label = VchModel.VchType == VchType.ProfitBill ? "获利科目" : "返利科目";
            Form.Atype.Label = VchModel.VchType == VchType.ProfitBill ? "收款账户" : "付款账户";
            Form.Btype.Label = VchModel.VchType == VchType.ProfitBill ? "供货单位" : "购买单位";
            Form.GetProfitCalcDetail.Text = VchModel.VchType == VchType.ProfitBill ? "获利计算明细" : "返利计算明细";
            // The Summary editor is moved from TopPane2 to TopPane3 only when TopPane2 still
            // contains it, so calling InitTitle again does not add it twice.
            GraspTextEdit topPane3 = this.Form.Summary;

            if (this.Form.TopPane2.Items.Contains(topPane3))
            {
                this.Form.TopPane2.Items.Remove(topPane3);
                this.Form.TopPane3.Items.Add(topPane3);
            }
            base.InitTitle();
        }
        
        /// <summary>
        /// The base visibility settings are applied first, and this method then hides the barcode,
        /// merge, import, code-switch and product-detail tools, so these hidden states win over
        /// anything the base set.
        /// </summary>
        public override void SetBillControlVisible()
        {
            base.SetBillControlVisible();
            Form.BarCodeEntry.IsVisible = false;//条形码录入
            Form.BarCodePrint.IsVisible = false;//标签打印
            Form.BarCodeSetting.IsVisible = false;//标签参数设置
            Form.PtypeMerger.IsVisible = false;//批量合并
            Form.BillImport.IsVisible = false;//单据导入
            Form.PtypeCodeSwith.IsVisible = false;//商品编码转换
            Form.PtypeDetail.IsVisible = false;//商品明细
        }

        /// <summary>
        /// The columns added with TextColumnVis("", ..., true) carry keys that later code reads
        /// from grid rows: fvchcode, fitdlyorder, orderdlycode and pickupmode. The caption prefixes
        /// switch between purchase wording (进货) and sales wording (销售) by voucher type.
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();
            
            var name = VchModel.VchType == VchType.ProfitBill ? "获利" : "返利";
            var nameQty = VchModel.VchType == VchType.ProfitBill ? "进货" : "销售";

            Add(BillColumn.TextColumnVis("", "vchcode", true), "Grid");
            Add(BillColumn.TextColumnVis("", "dlyorder", true), "Grid");
            Add(BillColumn.TextColumnVis("", "fvchcode", true), "Grid");
            Add(BillColumn.TextColumnVis("", "fitdlyorder", true), "Grid");
            Add(BillColumn.TextColumnVis("", "orderdlycode", true), "Grid");
            Add(BillColumn.TextColumn("方案编号", "number"), "Grid");
            Add(BillColumn.TextColumn("方案名称", "planname"), "Grid");
            Add(BillColumn.TextColumnVis("", "pickupmode", true), "Grid");
            // This column is not returned by the calculation. DealRowDataAfter fills it from the
            // numeric pickupmode code.
            Add(BillColumn.TextColumn(name + "方式", "pickupmodename"), "Grid");
            Add(BillColumn.QtyColumn(nameQty + "数量", "qty", true, true, true), "Grid");
            Add(BillColumn.TotalColumn(nameQty + "金额", "total", true, true, true), "Grid");
            Add(BillColumn.ProfitClacColumn(name + "基数", "calctotal", true, true), "Grid");
            Add(BillColumn.TotalColumn("应" + name + "金额", "shouldtotal", true, true, true), "Grid");
            // This is the only amount column built with ProfitTotalColumn. Its SummaryValue gives
            // the bill total in RebuildBillIndex and the amount for this bill in dmp and dmq.
            var column = BillColumn.ProfitTotalColumn("实" + name + "金额", "receivedtotal", true, false);
            Add(column, "Grid");
            // This must run after the columns above exist, because SetColumnLimit indexes the
            // "total" and "calctotal" columns by name.
            SetColumnLimit();
        }

        /// <summary>
        /// The four button states are set in a fixed order, and each later rule overrides the
        /// earlier ones. They start as the inverse of the read-only flag. An opened bill then
        /// always blocks recalculation and settings but allows both detail views. When RedOld is
        /// "T", the calculation-detail button is disabled last, whatever came before.
        /// </summary>
        public override void SetControlsReadOnly(bool readOnlyFlag = false)
        {
            base.SetControlsReadOnly(readOnlyFlag);
            
            Form.ProfitCalc.IsEnabled = !GoodsBillState.BillReadOnlyFlag;
            Form.ProfitCalcSet.IsEnabled = !GoodsBillState.BillReadOnlyFlag;
            Form.PlanDetail.IsEnabled = !GoodsBillState.BillReadOnlyFlag;
            Form.GetProfitCalcDetail.IsEnabled = !GoodsBillState.BillReadOnlyFlag;

            if (GoodsBillState.BillOpenState == BillOpenState.BillOpen)
            {
                Form.ProfitCalc.IsEnabled = false;
                Form.ProfitCalcSet.IsEnabled = false;
                Form.PlanDetail.IsEnabled = true;
                Form.GetProfitCalcDetail.IsEnabled = true;
            }
            if (VchModel.RedOld == "T")
            {
                Form.GetProfitCalcDetail.IsEnabled = false;
            }
        }

        /// <summary>
        /// 显示往来账信息或付款金额
        /// </summary>
        protected override void DisArAp()
        {
            //获利单
            if (VchModel.VchType == VchType.ProfitBill)
            {
                // The profit path uses the gather counterparty only when its control is visible
                // and has a value, and otherwise falls back to the bill's own counterparty. The
                // result is shown by the dmp callback.
                var btypeid = (Form.GatherBtype.IsVisible && Form.GatherBtype.Value != null) ? VchModel.GatherBtypeID : VchModel.BtypeID; //收款单位
                BillService.GetDisArAp(btypeid, VchModel.VchCode, dmp);
            }
            else if (VchModel.VchType == VchType.ReturnProfitBill) //返利单
            {
                // The rebate path always uses the bill counterparty and shows its balances through
                // dmq.
                SelfService.GetArAp(VchModel.BtypeID, dmq);
            }
        }

        protected override void InitSelectorFormAtypeModel()
        {
            base.InitSelectorFormAtypeModel();

            // The subject types restrict the account selectors differently for each voucher type.
            // Any other type leaves the values set by the base method.
            switch (VchModel.VchType)
            {
                case VchType.ProfitBill://获利
                    Form.Atype.Subjecttype = 15;//收款账户
                    Form.ProfitAtype.Subjecttype = 7;
                    break;
                case VchType.ReturnProfitBill://返利
                    Form.Atype.Subjecttype = 16;//付款账户
                    Form.ProfitAtype.Subjecttype = 8;
                    break;
            }
        }

        /// <summary>
        /// These handlers are attached before the base bindings. The row-deleting handler is what
        /// keeps ProfitDetails and ProfitRecord in step with the grid.
        /// </summary>
        public override void BindControlEvents()
        {
            Form.ProfitCalcSet.Click += new EventHandler(this.ProfitCalcSet_Click);
            Form.ProfitCalc.Click += new EventHandler(this.ProfitCalc_Click);
            Form.GetProfitCalcDetail.Click += new EventHandler(this.GetProfitCalcDetail_Click);
            Form.PlanDetail.Click += new EventHandler(this.PlanDetail_Click);
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(Grid_SelectedRowDeleting);
            Form.GatherTotal.LostFocus += new EventHandler(GatherTotal_LostFocus);
            base.BindControlEvents();
        }

        /// <summary>
        /// Clamps a negative gather amount to zero when focus leaves the field. Zero and positive
        /// values are left as entered.
        /// </summary>
        void GatherTotal_LostFocus(object sender, EventArgs e)
        {
            decimal col = FormatData.ObjToDecimal(Form.GatherTotal.Value);
            if (col < 0)
            {
                Form.GatherTotal.Value = 0;
            }
        }

        /// <summary>
        /// Only rows that carry an "fvchcode" key have cached details. ReMoveDetails also ignores a
        /// code of 0, so a row whose key holds 0 removes nothing.
        /// </summary>
        void Grid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            var row = Form.Grid.SelectedRowData;
            if (row == null || !row.ContainsKey("fvchcode"))
            {
                return;
            }

            ReMoveDetails(row.GetValue<int>("fvchcode", 0));
        }

        /// <summary>
        /// Before the selection moves, a selected row with no "fvchcode" key is deleted. This keeps
        /// only rows that came from a calculation or a saved bill in the grid.
        /// </summary>
        protected override void DoSelectionBeforeChanged(object sender, EventArgs e)
        {
            var data = this.Form.Grid.SelectedRowData;

            if (data == null)
            {
                return;
            }

            if (!data.ContainsKey("fvchcode"))
            {

                Form.Grid.DeleteSelectedRow();
            }
        }

       
        //获利推广执行情况
        private void PlanDetail_Click(object sender, EventArgs e)
        {

            // Returns quietly when the grid has no rows or no row is selected. The permission
            // check below is made only after both tests pass.
            if (Form.Grid.SaveData().Count <= 0)
            {
                return;
            }

            var row = Form.Grid.SelectedRowData;
            if (row == null || row.Count==0)
            {
                return;
            }
            LimitUtils.Limit(VchModel.VchType == VchType.ProfitBill ? 777 : 778, OperatorLimit.Browse, 1);

            // The selected row itself becomes the page parameters. The following lines then set
            // "vchcode" from the row's fvchcode, a mode of 0 for profit or 1 for rebate, and the
            // BillProfitEnd status.
            var vch = new GetAndReturnProfitsSetAction
            {
                PageParams = row
            };

            vch.PageParams["vchcode"] = row.GetValue<int>("fvchcode",0);
            vch.PageParams["mode"] = VchModel.VchType == VchType.ProfitBill ? 0 : 1;
            vch.PageParams["status"] = NormaleStatus.BillProfitEnd;

            vch.ExecuteModal();

        }

        /// <summary>
        /// 获利返利计算明细清单
        /// </summary>

        private void GetProfitCalcDetail_Click(object sender, EventArgs e)
        {
            // Needs a non-empty grid, a selected row and permission 314 to browse. If any of these
            // is missing, the method returns without opening anything.
            if (Form.Grid.SaveData().Count <= 0)
            {
                return;
            }

            var getcaldata = Form.Grid.SelectedRowData;
            if (getcaldata == null || getcaldata.Count == 0)
            {
                return;
            }

            if (!LimitUtils.Limit(314, OperatorLimit.Browse, 1))
            {
                return;
            }
            // Builds the query for the selected row from the hidden key columns, the range stamped
            // onto the row by ProfitCalc_Click or loadDataAfted, and the plan text columns.
            // Missing text values default to empty strings.
            var detail = new HashObject();
            detail["vchtype"] = VchModel.VchType;
            detail["btypeid"] = getcaldata.GetValue<string>("btypeid");
            detail["fvchcode"] = getcaldata.GetValue<int>("fvchcode");
            detail["dlyorder"] = getcaldata.GetValue<int>("fitdlyorder");
            detail["begindate"] = getcaldata.GetValue<string>("begindate");
            detail["enddate"] = getcaldata.GetValue<string>("enddate");
            detail["orderdlycode"] = getcaldata.GetValue<string>("orderdlycode");
            // The current open state is sent as "draft", the same way the calculation calls in
            // ProfitCalc_Click and loadDataAfted send it.
            detail["draft"] = (int)GoodsBillState.BillOpenState;
            detail["number"] = getcaldata.GetValue<string>("number", string.Empty);
            detail["planname"] = getcaldata.GetValue<string>("planname", string.Empty);
            detail["pickupmode"] = getcaldata.GetValue<string>("pickupmode", string.Empty);
            detail["pickupmodename"] = getcaldata.GetValue<string>("pickupmodename", string.Empty);

            // Only new or edited bills are checked, because their cached records come from the
            // last calculation. The records are fetched again and compared by count with the
            // cached ProfitRecord entries that share this row's fvchcode. For example, 5 fetched
            // records against 4 cached ones raises the message asking the user to calculate again.
            if (GoodsBillState.BillOpenState == BillOpenState.BillNew || GoodsBillState.BillOpenState == BillOpenState.BillEdit)
            {
                var detailsList = SelfService.LoadProfitCalcRecord(detail);

                var ProfitRecordList =
                        ProfitHelper.TransformList(ProfitRecord).Where(a => a.GetValue<int>("fvchcode") == getcaldata.GetValue<int>("fvchcode")).
                        ToList();
                UIUtils.CheckError(detailsList.Count != ProfitRecordList.Count, "计算单据发生改变，点击计算后重试！");
            }

            // The detail report opens as an MDI window. Its input label list holds only
            // InputUnit.Vch, and its date mode is implicit.
            var vch = new ProfitCalcDetails();

            var listLable = new List<InputUnit>();
            listLable.Add(InputUnit.Vch);
            detail["lable"] = listLable;
            detail["datemode"] = InputDataMode.Implicit;
            vch.PageParams = detail;
            vch.ExecuteMDI();
        }

        /// <summary>
        /// First counts the account rows whose total is non-zero, and sets isMulti once that count
        /// passes 1. For example, totals of 50, 0 and 30 give a count of 2, so the multi-account
        /// path runs. Totals of 0 and 40 give a count of 1, so the single-account path runs, using
        /// the bill's account and gather total rather than the 40.
        /// </summary>
        public override IList BillAccounts(IHashObject billData)
        {
            var rebuildVchData = new RebuildVchData(Action);
            IList accounts = new List<IHashObject>();
            var isMulti = false;//是否为多账户
            var accountCount = 0;//实收、付账户数
            // A missing "accountdetails" entry becomes an empty list. With an empty list the count
            // stays 0 and the single-account path runs.
            var accountdetails = billData["accountdetails"] as IList ?? new List<IHashObject>();

            foreach (IHashObject row in accountdetails)
            {
                if (row.GetValue<decimal>("total", 0) != 0)
                {
                    accountCount++;
                    if (accountCount > 1)
                    {
                        isMulti = true;
                    }
                }

            }
            // Each non-zero row is rebuilt and tagged with usedtype "3". Zero rows are skipped
            // here as well, so the number of accounts equals accountCount.
            if (isMulti)
            {
                foreach (IHashObject row in accountdetails)
                {
                    if (row.GetValue<decimal>("total", 0) == 0) continue;
                    var account = new HashObject();
                    account = rebuildVchData.RebuildAccounts(row);
                    account["usedtype"] = "3";//多账户
                    // In the BillEndEdit state, when the account text is not the multi-account
                    // label (现金银行多账户) and the gather date is editable, each account's total is
                    // replaced by the bill's gather total.
                    if (GoodsBillState.BillOpenState == BillOpenState.BillEndEdit && Form.Atype.Text.Trim() != "现金银行多账户" && !Form.GatherDate.IsReadOnly)
                    {   //转款单手动录入金额保存时报错
                        account["total"] = VchModel.GatherTotal;
                    }
                    accounts.Add(account);
                }
            }
            else
            {
                // A single account, tagged usedtype "2", is produced only when an atypeid is
                // present and the gather total is non-zero. Otherwise the returned list is empty.
                if (!CustomString.Empty(Data.GetValue<string>("atypeid", string.Empty)) && VchModel.GatherTotal != 0)
                {
                    //收付属性：暂不支持多账户时
                    var acountValues = new HashObject();
                    acountValues = rebuildVchData.RebuildAccounts(acountValues);
                    acountValues["atypeid"] = VchModel.AtypeID;
                    acountValues["total"] = VchModel.GatherTotal;
                    acountValues["usedtype"] = "2";
                    accounts.Add(acountValues);
                }
            }

            return accounts;
        }

        /// <summary>
        /// Clears "olddata" so that the copy of the source row does not travel with the saved
        /// account data.
        /// </summary>
        public override IHashObject RebuildBillAccounts(IHashObject data)
        {
            data["olddata"]=null;
            return data;
        }

        /// <summary>
        /// In edit mode the modify permission for this voucher type is checked first. The date
        /// order and the counterparty are then validated before any service call.
        /// </summary>
        private void ProfitCalc_Click(object sender, EventArgs e)
        {
            if (GoodsBillState.BillOpenState == BillOpenState.BillEdit)
            {
                LimitUtils.Limit((int)VchModel.VchType, OperatorLimit.Modify, 1);
            }
            // Both dates are parsed from the display text with Convert.ToDateTime. Text that
            // cannot be parsed throws here, before the comparison is made.
            if (Convert.ToDateTime(Form.ProfitBeginData.Text) > Convert.ToDateTime(Form.ProfitEndData.Text))
            {
                Form.ProfitBeginData.Focus(true);
                UIUtils.CheckError(true, "计算开始时间不能大于结束时间！");
            }
            // An empty counterparty focuses the Btype control and raises the message, which names
            // the supplier (供货单位) for profit bills and the buyer (购买单位) for rebate bills.
            if (Form.Btype.Value.ToString().Equals(string.Empty))
            {
                Form.Btype.Focus();
                UIUtils.CheckError(true, (VchModel.VchType == VchType.ProfitBill ? "供货单位" : "购买单位") + "不能为空！");
            }
            var btype = Form.Btype.Value.ToString();
            var begindate = Form.ProfitBeginData.Value.ToString();
            var enddate = Form.ProfitEndData.Value.ToString();

            // The service returns the calculated rows through a callback, and all remaining work
            // happens inside it.
            SelfService.ProfitCalc((int)VchModel.VchType, btype, begindate, enddate, list =>
                {
                    // An empty or missing result clears the grid before the no-data message is
                    // raised.
                    if (list == null || list.Count == 0)
                    {
                        Form.Grid.Refresh(null);
                        UIUtils.CheckError(true, "当前时间段没有数据!");
                    }
                    // Each row is stamped with the counterparty and the range, because
                    // GetProfitCalcDetail_Click later reads btypeid, begindate and enddate from
                    // the selected grid row.
                    foreach (IHashObject row in list)
                    {
                        row["btypeid"] = btype;

                        row["begindate"] = begindate;
                        row["enddate"] = enddate;
                    }

                    // Stores the parsed range and counterparty in the shared billModel, which
                    // ProfitBill instances read through AdjectiveLogic.
                    billModel.CalcBegindate = FormatData.StringToDate(begindate, "");
                    billModel.CalcEnddate = FormatData.StringToDate(enddate, "");
                    billModel.BtypeId = btype;

                    Form.Grid.Refresh(list);

                    ProfitDetails.Clear();//一定要清空,不然重复计算会明细累加到一起
                    ProfitRecord.Clear();
                    //获取计算明细
                    foreach (IHashObject row in list)
                    {
                        // For every returned row, two service calls are made, one for the details
                        // and one for the records. Their results are cloned into the caches, so
                        // editing a cached entry does not change the list the service returned.
                        var detail = new HashObject();
                        detail["vchtype"] = row.GetValue<int>("vchtype");
                        detail["btypeid"] = Form.Btype.Value;
                        detail["fvchcode"] = row.GetValue<int>("fvchcode");
                        detail["dlyorder"] = row.GetValue<int>("fitdlyorder");
                        detail["begindate"] = Form.ProfitBeginData.Value;
                        detail["enddate"] = Form.ProfitEndData.Value;
                        detail["draft"] = (int)GoodsBillState.BillOpenState;
                       var detailsList= SelfService.ProfitCalcDetails(detail);
                       var detailsRecord = SelfService.LoadProfitCalcRecord(detail);

                        foreach (IHashObject seDetail in detailsList)
                        {
                            var newDetail = seDetail.Clone();
                            ProfitDetails.Add(newDetail);
                        }
                        foreach (IHashObject record in detailsRecord)//缓存计算当时单据的record
                        {
                            var recordDetail = record.Clone();
                            // Each cached record is keyed by fvchcode, taken from the record's own
                            // vchcode. Its vchcode is then reset to 0 and its vchtype is set to
                            // the current voucher type, ready to be saved under this bill.
                            recordDetail["vchtype"] = (int)VchModel.VchType;
                            recordDetail["fvchcode"] = record.GetValue<int>("vchcode");
                            recordDetail["vchcode"] = 0;
                            ProfitRecord.Add(recordDetail);
                        }
                       
                    }
                });
        }

        /// <summary>
        /// Opens the voucher-type settings chooser for this page's type. Nothing on the page is
        /// refreshed afterwards.
        /// </summary>
        private void ProfitCalcSet_Click(object sender,EventArgs e)
        {
            SetVCH();
            
        }

        /// <summary>
        /// Seeds billModel from the form after the base load, so AdjectiveLogic has a range and
        /// counterparty even before any calculation runs. The dates are parsed from the control
        /// values with an empty format argument.
        /// </summary>
        public override void FormLoaded()
        {
            base.FormLoaded();

           
            billModel.CalcBegindate = FormatData.StringToDate(Form.ProfitBeginData.Value.ToString(), "");
            billModel.CalcEnddate = FormatData.StringToDate(Form.ProfitEndData.Value.ToString(), "");
            billModel.BtypeId = Form.Btype.Value.ToString();

        }

        protected override void DealRowDataAfter(IHashObject rowData)
        {
            base.DealRowDataAfter(rowData);
         
            // A missing code defaults to 0. A code with no case in the matching switch leaves
            // pickupmodename unchanged. Profit bills map codes 0 to 2, and rebate bills map codes
            // 0 to 4.
            var pickupmode = rowData.GetValue<int>("pickupmode", 0);
            if (this.VchModel.VchType == VchType.ProfitBill)
            {
                switch (pickupmode)
                {
                    case 0:
                        rowData["pickupmodename"] = "按商品进货数量";
                        break;
                    case 1:
                        rowData["pickupmodename"] = "按商品进货金额";
                        break;
                    case 2:
                        rowData["pickupmodename"] = "按单位进货金额";
                        break;

                }
            }
            else
            {
                // The rebate labels add gross-profit bases (毛利) and customer-level bases (客户) that
                // the profit switch does not have.
                switch (pickupmode)
                {
                    case 0:
                        rowData["pickupmodename"] = "按商品销售数量";
                        break;
                    case 1:
                        rowData["pickupmodename"] = "按商品销售金额";
                        break;
                    case 2:
                        rowData["pickupmodename"] = "按商品销售毛利";
                        break;
                    case 3:
                        rowData["pickupmodename"] = "按客户销售金额";
                        break;
                    case 4:
                        rowData["pickupmodename"] = "按客户销售毛利";
                        break;
                }
            }
        }


        #region 选择器

        //实方科目
        protected override void InitSelectorModel()
        {
            // The ProfitAtype selector takes a clone of the registered "atype"/"vchatype"
            // selector, so changes to this control's mode do not reach the shared registration.
            base.InitSelectorModel();
            var mode = GraspSelectorManager.FindSelector("atype", "vchatype").Clone();
            Form.ProfitAtype.Mode = mode.Clone();

        }

        #endregion

        /// <summary>
        /// A new bill's caches come only from ProfitCalc_Click. For an opened or edited bill, both
        /// caches are cleared and rebuilt from the rows loaded into the grid.
        /// </summary>
        public override void loadDataAfted()
        {
            base.loadDataAfted();

            if (GoodsBillState.BillOpenState != BillOpenState.BillNew)
            {
                var data = Form.Grid.SaveData();
                ProfitDetails.Clear();
                ProfitRecord.Clear();
                var btype = Form.Btype.Value.ToString();
                var begindate = Form.ProfitBeginData.Value.ToString();
                var enddate = Form.ProfitEndData.Value.ToString();
                
                // The rows are stamped with the form's counterparty and range, as ProfitCalc_Click
                // does, so the detail view and the stale-record check can read them from the
                // selected row.
                foreach (IHashObject row in data)
                {
                    row["btypeid"] = btype;
                    row["begindate"] = begindate;
                    row["enddate"] = enddate;
                   
                }
                
                // Unlike the query in ProfitCalc_Click, this one also sends "orderdlycode". It
                // sends the current open state as "draft", so the service is queried for the saved
                // bill.
                foreach (IHashObject row in data)
                {
                    var detail = new HashObject();
                    detail["vchtype"] = row.GetValue<int>("vchtype");
                    detail["btypeid"] = Form.Btype.Value;
                    detail["fvchcode"] = row.GetValue<int>("fvchcode");
                    detail["dlyorder"] = row.GetValue<int>("fitdlyorder");
                    detail["orderdlycode"] = row.GetValue<string>("orderdlycode");
                    detail["begindate"] = Form.ProfitBeginData.Value;
                    detail["enddate"] = Form.ProfitEndData.Value;
                    detail["draft"] = (int)GoodsBillState.BillOpenState;

                    var detailsList = SelfService.ProfitCalcDetails(detail);
                   
                    foreach (IHashObject seDetail in detailsList)
                    {
                        var newDetail = seDetail.Clone();
                        ProfitDetails.Add(newDetail);
                    }

                    var detailsRecord = SelfService.LoadProfitCalcRecord(detail);
                    // Records are cloned and keyed by the row's fvchcode, which ReMoveDetails and
                    // the stale check filter on.
                    foreach (IHashObject record in detailsRecord)
                    {
                        var recordDetail = record.Clone();
                        recordDetail["fvchcode"] = row.GetValue<int>("fvchcode");
                        ProfitRecord.Add(recordDetail);
                    }
                    
                }
            }
        }

        #region 重构方法

        //保存单据时，重造单据索引数据
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            // Fills the index from VchModel and the form before saving. Note that "atypeid" comes
            // from the ProfitAtype selector, while the payment account is sent separately through
            // BillAccounts.
            data.GetValue<IHashObject>("olddata");
            data["inputno"] = UserInfo.UserID;
            data["postno"] = UserInfo.UserID;
            data["draft"] = VchModel.Draft;
            data["billtype"] = GoodsBill.BillType;
            data["gatheringdate"] = VchModel.GatheringDate;
            data["vchcode"] = VchModel.VchCode;
            data["date"] = FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["atypeid"] = Form.ProfitAtype.Value;//实方科目

            data["number"] = VchModel.BillNumber;
            data["begindate"] = Form.ProfitBeginData.Value;
            data["enddate"] = Form.ProfitEndData.Value;
            data["vchtype"] = VchModel.VchType;
            data["btypeid"] = Form.Btype.Value;
             data["etypeid"] = VchModel.EtypeID;
            data["inputno"] = UserInfo.UserID;
            // Multi-level audit runs only when the audit flag is 1 and more than one input level
            // exists. It checks each level from 2 up to inputn.
            if (HightAuditData.GetValue<int>("hightaudit", 0) == 1 && HightAuditData.GetValue<int>("inputn", 0) > 1)
            {
                var strInputno1 = "";
                var auditFinishValidate = new AuditFinishValidate(GoodsBill);
                var flag = true;
                // Every level that passes appends "P" plus its number to the flag string. Any
                // failure clears the flag, although later passing levels are still appended. For
                // example, with inputn 3, a pass at level 2 and a failure at level 3 give "P2" and
                // set HightAudit to 0.
                for (var i = 2; i <= HightAuditData.GetValue<int>("inputn", 0); i++)
                {
                    if (auditFinishValidate.GetCheckResult(VchModel, i, "asc"))
                    {
                        strInputno1 = strInputno1 + "P" + i;

                    }
                    else
                    {
                        flag = false;
                    }

                }
                Form.HightAuditFlag.Value = strInputno1;
                data["inputno1"] = strInputno1;
                Form.HightAudit.Value = flag ? 1 : 0;

            }
            else
            {
                Form.HightAudit.Value = 0;
            }
           
            // The bill total is the grid summary of the received-amount column, passed through
            // FormatTotal.
            data["total"] =FormatData.FormatTotal((decimal?)Form.Grid
                .Columns["receivedtotal"].SummaryValue);
            // Sends the details, with amounts spread by row, and the cached records together with
            // the index. The detail list is rebuilt from ProfitDetails at save time, so it follows
            // the latest edits in the grid.
            data["details2"]=ReCalcProfitDetails();
            data["profitrecord"]=ProfitRecord;
            return data;
        }

        public override IHashObject RebuildBillDetails(IHashObject detail)
        {

            // The base rebuild runs first. Its "olddata" entry holds the source row, and that
            // row's "grid2" flag, defaulting to false, selects which mapping is applied.
            detail = base.RebuildBillDetails(detail);

            var data = detail.GetValue<IHashObject>("olddata");
            var grid2 = data.GetValue<bool>("grid2", false);

            if (!grid2)
            {
                SetRebuildBillDetailsGrid1(data, detail);
            }
            else
            {
                SetRebuildBillDetailsGrid2(data, detail);
            }
            return detail;
        }

        /// <summary>
        /// Maps a main-grid row. Missing numbers become 0 and missing text becomes empty, and a
        /// received amount stored as an empty string is saved as 0.
        /// </summary>
        private void SetRebuildBillDetailsGrid1(IHashObject data, IHashObject detail)
        {
            detail["vchcode"] = VchModel.VchCode;
            detail["vchtype"] = (int)VchModel.VchType;
            detail["number"] = data.GetValue<string>("number", string.Empty);
            detail["fvchcode"] = data.GetValue<int>("fvchcode", 0);
            detail["fitdlyorder"] = data.GetValue<int>("fitdlyorder", 0);
            detail["qty"] = data.GetValue<decimal>("qty", 0);
            detail["total"] = data.GetValue<decimal>("total", 0);
            detail["calctotal"] = data.GetValue<decimal>("calctotal", 0);
            detail["shouldtotal"] = data.GetValue<decimal>("shouldtotal", 0);
            detail["receivedtotal"] = data.GetValue<string>("receivedtotal", string.Empty) == string.Empty?0:data.GetValue<decimal>("receivedtotal", 0);
            detail["comment"] = data.GetValue<string>("comment", string.Empty);
            detail["olddata"] = null;
        }

        /// <summary>
        /// Maps a detail row. The source "dlyorder" is written to the "fitdlyorder" field, and the
        /// product and counterparty ids are added. There is no number or comment field in this
        /// mapping.
        /// </summary>
        private void SetRebuildBillDetailsGrid2(IHashObject data, IHashObject detail)
        {
            detail["vchcode"] = VchModel.VchCode;
            detail["fvchcode"] = data.GetValue<int>("fvchcode", 0);
            detail["vchtype"] = (int)VchModel.VchType;
            detail["btypeid"] = data.GetValue<string>("btypeid", "");
            detail["ptypeid"] = data.GetValue<string>("ptypeid", "");
            detail["fitdlyorder"] = data.GetValue<int>("dlyorder", 0);
            detail["qty"] = data.GetValue<decimal>("qty", 0);
            detail["total"] = data.GetValue<decimal>("total", 0);
            detail["calctotal"] = data.GetValue<decimal>("calctotal", 0);
            detail["shouldtotal"] = data.GetValue<decimal>("shouldtotal", 0);
            detail["receivedtotal"] = data.GetValue<string>("receivedtotal", string.Empty) == string.Empty
                                          ? 0
                                          : data.GetValue<decimal>("receivedtotal", 0);
            detail["olddata"] = null;
           
        }

        private void SetVCH()
        {
            var vch = new VchTypeChooseAction();
            vch.PageParams["formvchtype"] = (int)VchModel.VchType;
            // The Ok handler is attached before the modal call. It writes a settings log entry
            // only when the chooser has set "ReturnOk" to "rtOK".
            vch.Form.Ok += (sender1, e1) =>
            {
                var flag = vch.PageParams.GetValue<string>("ReturnOk");
                if(flag=="rtOK")
                CarpaClient.Common.BusinessComm.WriteLog(Form.Title, "设置", "", 0);
            };
            //设置
            vch.ExecuteModal();
        
        
        }
       


        #endregion

        //根据修改后的实收计算明细
        private IList ReCalcProfitDetails()
        {
            // For each grid row with a non-zero fvchcode, splits the row's due and received
            // amounts across its cached details in proportion to one base: quantity, amount or
            // calculation base, as chosen by GetPickMode.
            IList resultDatas = new List<IHashObject>();

            foreach (IHashObject row in Form.Grid.SaveData())
            {
                var vchcode = row.GetValue<int>("fvchcode", 0);
                if (vchcode == 0)
                {
                    continue;
                }
                var pickupmode = row.GetValue<int>("pickupmode");
                var calculatemode = row.GetValue<int>("calculatemode");
                // An empty received-amount cell counts as 0, the same rule the detail rebuild
                // methods use.
                var receivedtotal = row.GetValue<string>("receivedtotal", string.Empty) == string.Empty?0:row.GetValue<decimal>("receivedtotal", 0);
                var shouldtotal = row.GetValue<decimal>("shouldtotal", 0);
              
                var details = ProfitHelper.TransformList(ProfitDetails).Where(a => a.GetValue<int>("fvchcode") ==vchcode).ToList();

                // The three totals start at zero because CalcDetailData adds into them rather than
                // assigning them.
                decimal dataqty = 0; decimal datatotal = 0; decimal datacalctotal = 0; 
                CalcDetailData(details,ref dataqty,ref datatotal,ref datacalctotal);
                // The counter j finds the last detail. The running sums s and t collect the
                // rounded shares given so far.
                var j = 1;
                decimal t = 0;
                decimal s = 0;
                foreach (var detail in details)
                {

                    var data2 = new HashObject();
                    detail.CopyTo(data2);
                    // The last detail takes the remainder rather than its own proportional share,
                    // so the parts always add up exactly to the row's amounts despite rounding.
                    // For example, with a due amount of 100, a received amount of 80 and
                    // quantities of 1, 1 and 2 (4 in all), the first two details get 25 and 20
                    // each, and the last gets 100 − 50 = 50 and 80 − 40 = 40.
                    if (j == details.Count)
                    {
                        data2["shouldtotal"] = shouldtotal - s;
                        data2["receivedtotal"] = receivedtotal - t;
                        resultDatas.Add(data2);
                        continue;
                    }

                    // Each share is the row amount divided by the total of the chosen base, then
                    // multiplied by this detail's value, and is passed through FormatTotal before
                    // being added to the running sum.
                    switch (GetPickMode(pickupmode, calculatemode))
                    {
                        case "qty":
                            s += FormatData.FormatTotal(shouldtotal / dataqty * data2.GetValue<decimal>("qty"));
                            t += FormatData.FormatTotal(receivedtotal / dataqty * data2.GetValue<decimal>("qty"));
                            data2["shouldtotal"] = FormatData.FormatTotal(shouldtotal / dataqty * data2.GetValue<decimal>("qty"));
                            data2["receivedtotal"] = FormatData.FormatTotal(receivedtotal / dataqty * data2.GetValue<decimal>("qty"));
                            break;
                        case "total":
                            s += FormatData.FormatTotal(shouldtotal / datatotal * data2.GetValue<decimal>("total"));
                            t += FormatData.FormatTotal(receivedtotal / datatotal * data2.GetValue<decimal>("total"));
                            data2["shouldtotal"] = FormatData.FormatTotal(shouldtotal / datatotal * data2.GetValue<decimal>("total"));
                            data2["receivedtotal"] = FormatData.FormatTotal(receivedtotal / datatotal * data2.GetValue<decimal>("total"));
                            break;
                        case "calctotal":
                            s += FormatData.FormatTotal(shouldtotal / datacalctotal * data2.GetValue<decimal>("calctotal"));
                            t += FormatData.FormatTotal(receivedtotal / datacalctotal * data2.GetValue<decimal>("calctotal"));
                            data2["shouldtotal"] = FormatData.FormatTotal(shouldtotal / datacalctotal * data2.GetValue<decimal>("calctotal"));
                            data2["receivedtotal"] = FormatData.FormatTotal(receivedtotal / datacalctotal * data2.GetValue<decimal>("calctotal"));
                            break;

                    }


                    resultDatas.Add(data2);
                    j++;
                }
            }

            return resultDatas;
        }

        /// <summary>
        /// 判断改变后是否存在计算明细，如果不存在，要把原先存的借方明细删除掉
        /// </summary>
        /// <param name="fvchcode"></param>
        public void ReMoveDetails(int fvchcode)
        {
            // A code of 0 is ignored. Otherwise, both caches are replaced by new lists that leave
            // out every entry with this fvchcode.
            if (fvchcode == 0)
            {
                return;
            }

            ProfitDetails =
                            ProfitHelper.TransformList(ProfitDetails).Where(a => a.GetValue<int>("fvchcode") !=fvchcode).ToList();
            ProfitRecord =
                            ProfitHelper.TransformList(ProfitRecord).Where(a => a.GetValue<int>("fvchcode") != fvchcode).
                                ToList();
           
        }

        /// <summary>
        /// Adds the quantity, amount and calculation base of every entry to the caller's values.
        /// Missing keys count as 0, and an empty list leaves all three unchanged.
        /// </summary>
        public void CalcDetailData(IList data,ref decimal qty, ref decimal total, ref decimal calctotal)
        {
            foreach (var seData in data)
            {
                qty = qty + ((IHashObject)seData).GetValue<decimal>("qty", 0);
                total = total + ((IHashObject)seData).GetValue<decimal>("total", 0);
                calctotal = calctotal + ((IHashObject)seData).GetValue<decimal>("calctotal", 0);
            }
        }

        /// <summary>
        /// Picks the base used to split amounts. A pick mode of 0 with a calculation mode of 1
        /// splits by quantity for both voucher types. Profit bills otherwise always split by
        /// amount. Rebate bills split by amount for pick modes 1 and 3, and by calculation base in
        /// every other case. For example, a rebate with pick mode 2 uses "calctotal", and a pick
        /// mode of 0 with a calculation mode of 0 gives "total" for profit but "calctotal" for
        /// rebate.
        /// </summary>
        public string GetPickMode(int pickMode,int calcMode)
        {
            var mode = "";
            if (this.VchModel.VchType == VchType.ProfitBill)//获利
            {

                if (pickMode == 0 && calcMode == 1)
                {
                    mode = "qty";
                }
                else
                {
                    mode = "total";

                }
            }
            else
            {
                if (pickMode == 0 && calcMode == 1)
                {
                    mode = "qty";
                }
                else if (pickMode == 1 || pickMode == 3)
                {
                    mode = "total";
                }
                else
                {
                    mode = "calctotal";
                }
            }
            return mode;
        }

        /// <summary>
        /// Adds a save-as-draft entry (Ctrl+S) and a direct-post entry (Ctrl+F11) after the base
        /// menu items. The posting entry is enabled unless the bill was opened as a saved bill.
        /// </summary>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);

            //快捷草稿
            menus.Add(GridMenu.CreateMenu("存为草稿", Shortcut.CtrlS, true, isEnabled));
            // The third argument differs between the two entries: true for the draft entry and
            // false for the posting entry.
            menus.Add(GridMenu.CreateMenu("直接过账", Shortcut.CtrlF11, false, GoodsBillState.BillOpenState != BillOpenState.BillOpen));

           
        }

        //成本限制
        protected override void SetColumnLimit()
        {
            // Nothing is hidden when permission 403 passes. Otherwise, only profit bills mask the
            // amount and calculation-base columns with "***". The rebate page relies on dmq to
            // mask its own amount.
            if (LimitUtils.Limit(403, OperatorLimit.Browse, 0))
            {
                return;
            }

            if (VchModel.VchType == VchType.ProfitBill)
            {
                Form.Grid.Columns["total"].ReplaceText = "***";//金额
                Form.Grid.Columns["calctotal"].ReplaceText = "***";//计算基数
            }
            
        }

        private void dmp(IHashObject returnObj)
        {
            decimal t = FormatData.FormatTotal(
                returnObj.GetValue<decimal>("YpTotal", 0));
            decimal x = 0;
            x = FormatData.FormatTotal(
                (decimal?)Form.Grid.Columns[VchColConGetFeild("receivedtotal")]
                .SummaryValue);

            Form.DisArApAndGoods.Text = "本次应收：";

            // Empty or unreadable gather and discount text count as 0 through the default argument
            // of StringToTotal.
            Form.DisArApAndGoods.Text += FormatData.FormatTotal(
                            FormatData.FormatTotal(x) -
                            FormatData.StringToTotal(Form.GatherTotal.Text, 0) -
                            FormatData.StringToTotal(Form.PreferenTotal.Text, 0)
                            ).ToString();

            decimal ArTotal = FormatData.FormatTotal(
                returnObj.GetValue<decimal>("@dar", 0));
            
            Form.DisArApAndGoods.Text += "    累积应收：" + FormatData.FormatTotal(
                ArTotal + (x -
                FormatData.StringToTotal(Form.GatherTotal.Text, 0) -
                FormatData.StringToTotal(Form.PreferenTotal.Text, 0))).ToString();

            Form.DisArApAndGoods.Text += "    预收余额：" + FormatData.FormatTotal(t).ToString();
            Form.DisArApAndGoods.IsVisible = true;
            // The line is made visible, and then the shared _timer is started.
            _timer.Start();
        }

        /// <summary>
        /// Shows the rebate-bill balance line from the "artotal", "aptotal" and "yptotal" values
        /// returned by the service.
        /// </summary>
        private void dmq(IHashObject returnObj)
        {
            decimal ar = FormatData.FormatTotal(returnObj.GetValue<decimal>("artotal", 0));//往来应收余额
            decimal ap = FormatData.FormatTotal(returnObj.GetValue<decimal>("aptotal", 0));//往来应付余额
            decimal yu = FormatData.FormatTotal(returnObj.GetValue<decimal>("yptotal", 0));
            decimal goodstotal = 0;

            // The variable minus is 0 for an opened bill and 1 otherwise. The bill's own net
            // amount is therefore added to the cumulative payable only for new or edited bills.
            var minus = GoodsBillState.BillOpenState == BillOpenState.BillOpen ? 0 : 1;

            goodstotal = FormatData.FormatTotal(
                         (decimal?)Form.Grid.Columns[VchColConGetFeild("receivedtotal")]
                             .SummaryValue);
            Form.DisArApAndGoods.Text = "本次应付：";
            // This bill's payable is shown only when permission 403 passes, and is replaced by
            // "***" otherwise. The cumulative and advance figures below are shown either way.
            if (CarpaClient.Common.LimitUtils.Limit(403, OperatorLimit.Browse, 0))
            {
                Form.DisArApAndGoods.Text += FormatData.FormatTotal(
                                goodstotal -
                                FormatData.StringToTotal(Form.GatherTotal.Text, 0) -
                                FormatData.StringToTotal(Form.PreferenTotal.Text, 0)
                                ).ToString();
            }
            else
            {
                Form.DisArApAndGoods.Text += "***";
            }


            // The cumulative payable is aptotal − artotal + minus × (summary − gather − discount).
            // For example, with aptotal 800, artotal 100, a summary of 300 and a gather amount of
            // 100, a new bill shows 900 and an opened bill shows 700.
            Form.DisArApAndGoods.Text += "   累积应付：" + FormatData.FormatTotal(
                ap - ar + (minus) * (goodstotal -
                FormatData.StringToTotal(Form.GatherTotal.Text, 0) -
                FormatData.StringToTotal(Form.PreferenTotal.Text, 0))).ToString();
            Form.DisArApAndGoods.Text += "   预付余额：" + FormatData.FormatTotal(yu).ToString();

            Form.DisArApAndGoods.IsVisible = true;
            _timer.Start();
        }
    }
}
