/*
 * Drives the client form for a bill that records price-protection amounts received, where a detail
 * row's amount is its quantity times the drop from old price to new price. Grid and header events
 * call the service proxy, mostly through callbacks, to fetch serial-number data, new prices and a
 * unit's old totals, and write the results back into grid rows. Loading rows from chosen
 * price-protection records locks the trading unit and branch, and deleting the last grid row
 * unlocks them. Opening-balance mode, set by the isini page parameter, makes prices editable by
 * hand and skips the server price lookup. Saving runs the alert-day check, the base checks, a head
 * check and then row and total checks in that order, and stops at the first one that fails.
 */
using System;
using SelneFen.PriceProtect;
using System.Collections.Generic;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.ImportOCX;
using CarpaClient.PriceProtect;
using System.Windows;
using Carpa.Net;
using CarpaClient.Vch;
using System.ComponentModel;
using CarpaClient.QP.Vch;
using CarpaServer.Vch.Proxy;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Common;

namespace CarpaClient.Vch
{
    /// <summary>
    /// Reads and writes bill state through Form, Pack, PageParams and the
    /// PriceProtectGetBillServiceProxy held in Service.
    /// </summary>
    public class PriceProtectGetBillAction : GoodsBillAction<PriceProtectGetBillForm, PriceProtectGetBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();

            //过滤字符
            string invalidStr = @"'"; //单引号会影响数据库执行结果，如'12 会查出出所有序列编码12开头的，实质是应该等于12的了 
            // The quote filter goes only on the serial column, and only when both the grid and
            // that column exist; otherwise this step is skipped.
            if (this.Form.Grid != null)
            {
                Column column = ((DataGrid)this.Form.Grid).FindColumn("serial");
                if (column != null)
                    (((DataGrid)this.Form.Grid).Columns["serial"] as TextColumn).FilterChars = invalidStr;
            }
        }

        #region 初始化
        protected override void _initDetailData(IHashObject data)
        {
            // -1 marks a row that is not tied to a price-protection record; rows loaded by
            // doLoadPriceProtect put the record's priceid here instead.
            data["protectid"] = -1; //价保明细Id
        }
        //控制界面控件。权限修改
        public override void _refreshUI()
        {
            PriceProtectGetBillForm form = Form;
            string readonly1 = Convert.ToString(form.hdnGridReadOnly.Value);
            // readonly2 is true when the hidden flag is anything other than "1", so it means the
            // bill is editable: editable bills get the listed controls enabled, while the close
            // button, the grid's read-only state and the audit button follow the opposite value.
            bool readonly2 = readonly1 != "1";  //只读状态，将不可以的控件变为不可编辑状态
            IControl[] detailControls = new IControl[] {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Btype,
                form.Explain,
                form.Comment,
                form.ShowHeadDetail,
                form.Atype,
                form.TotalInmoney,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.btnSendMessage ,
                form.LoadPriceProtect,
                form.LoadAuditBill,
                form.LoadDraft,
                form.VaildataDraft,
                form.VaildataSave,
                form.Denominated,
                form.NCompleteTotal,
                form.Atypeid1CanSelect,
                form.AlertDay
            };

            BatchEnabled(detailControls, readonly2);

            form.btnClose.IsEnabled = !readonly2;
            form.Grid.IsReadOnly = !readonly2;
            form.auditBill.IsVisible = !readonly2;

            // A saved bill (BillNumberId not "-1") that already has a branch keeps the branch
            // locked even when editable; a new bill ("-1") follows the editable flag; a saved bill
            // with no branch keeps the state BatchEnabled gave it.
            if (!string.IsNullOrEmpty(Convert.ToString(this.Form.Subsite.Value))
                && Convert.ToString(Form.BillNumberId.Value) != "-1")
                this.Form.Subsite.IsEnabled = false;
            else if (Convert.ToString(Form.BillNumberId.Value) == "-1")
                this.Form.Subsite.IsEnabled = readonly2;

        }
        #endregion
        
        #region 期初单据
        //按单据类型获取单据信息
        protected override void InitlizeIniBill()
        {            
            //期初单
            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1")
            {
                // Base setup runs first, so the title, column and button changes below override
                // whatever it set.
                base.InitlizeIniBill();

                // The ?? fallback gives a throwaway button when the form has none, so hiding it
                // never dereferences null; loading from price-protection records is not offered on
                // opening bills.
                Button btn = Form.FindControl<Button>("LoadPriceProtect") ?? new Button();
                btn.IsVisible = false;

                this.Form.Title = "期初获得价保单";
                this.Pack.lblTitle.Text = "期初获得价保单";

                // Opening bills get no server price lookup (see doOldPriceChange), so the new
                // price and the old total are typed by hand.
                this.Pack.Grid.FindColumn("newprice").IsReadOnly = false;
                this.Pack.Grid.FindColumn("oldtotal").IsReadOnly = false; 
                this.Form.Import.IsVisible = this.Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;

                // This final assignment leaves the import button hidden on opening bills, whatever
                // the line above computed.
                this.Form.Import.IsVisible = false;
            }
        }
        #endregion

        #region 方法-保存

        /// <summary>
        /// The alert day is range-checked only when its text box is not empty; accepted values run
        /// from 0 through 9998.
        /// </summary>
        protected override bool doSaveCheck(Bill data)
        {
            if (UIUtils.CheckAlert(!string.IsNullOrEmpty(this.Form.AlertDay.Text) && (data.alertday >= 9999  || data.alertday < 0)
                , "收付款期限不能大于等于9999,且不能小于0！"))
            {
                Pack.AlertDay.Focus();
                return false;
            }

            // && short-circuits, so head checks run only after the base checks pass, and detail
            // checks only after the head checks pass.
            return base.doSaveCheck(data) && CheckHeadData(data) && CheckDetailsData(data);
        }

        // 价保单累计应退价款总额=已结算金额按累计应退价款罚款率扣款金额+已核销金额+本次应价保金额
        // required: 价保单累计应退价款总额 == 本次应价保金额
        private bool CheckHeadData(Bill data)
        {
            // Delegates entirely to CursorControl.CheckMultAtype with the bill and the Pack; the
            // formula in the comment above is applied in CheckDetailsData.
            return CursorControl.CheckMultAtype(data, this.Pack);
        }

        private bool CheckDetailsData(Bill data)
        {
            // Starts at 0 rather than null so the running sum never becomes null; a row whose
            // total is null adds 0.
            decimal? total = 0;
            //明细数据
            for (int i = 0; i < data.details.Count; i++)
            {
                BillDetail detail = data.details[i];
                total += detail.total==null ? 0 : detail.total;
                // Row numbers in the messages are __rowIndex + 1, so the row at index 0 is
                // reported as row 1.
                string str = "第{0}没有填写";
                // IsNullOrZero means both a null and an explicit zero old price are reported.
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.oldprice), string.Format(str, detail.__rowIndex + 1) + "原价格！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Price, detail.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(detail.qty), string.Format(str, detail.__rowIndex + 1) + "数量！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, detail.__rowIndex);
                // Negative quantities get past the null-or-zero check above and are caught here.
                if (UIUtils.CheckAlert((detail.qty < 0), string.Format(str, detail.__rowIndex + 1) + "行商品数量为负！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, detail.__rowIndex);
            }

            // 价保单累计应退价款总额=已结算金额按累计应退价款罚款率扣款金额+已核销金额+本次应价保金额
            // required: 价保单累计应退价款总额 == 本次应价保金额
            //filed: 已结算金额按累计应退价款罚款率扣款金额 已结算金额
            //       已核销金额 已核销金额
            //       本次应价保金额 明细中的total 合计
            //       价保单累计应退价款总额 这个从价保单带出现在改为直接使用本次应价保金额
            decimal? price_protect_total = (data.ncompletetotal==null? 0 : data.ncompletetotal) +
                                           (data.nchargeofftotal == null ? 0 : data.nchargeofftotal);
            // Sign check: a product below zero means one side is positive and the other negative.
            // For example, settled plus written-off of 100 against a detail total of -50 gives
            // -5000 and fails, while a zero on either side passes.
            if( UIUtils.CheckAlert( (price_protect_total * total) < 0, "已结算金额加已核销金额与本次应价保金额总和符号不一致"))
                return false; 
            // Magnitude check: 120 against 100 fails, while 100 against 100 or -80 against -100
            // passes. With a detail total of 0, any non-zero settled or written-off amount fails.
            if (UIUtils.CheckAlert(Math.Abs(price_protect_total) > Math.Abs(total), "已结算金额加已核销金额大于本次应价保金额总和"))
                return false; 

            return true;
        }
        #endregion
     
        #region 方法-序列号/获取最新价

        /// <summary>
        /// Looks up the entered serial number on the server and fills the selected grid row with
        /// the goods, old total and item fields that come back; an empty entry does nothing.
        /// </summary>
        public void doSerialSearchEnterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            if (e.Edit.Value == null || e.Edit.Value.ToString() == "")
            {
                return;
            }
            // The serial is captured before the asynchronous call, so the callback writes the
            // value that was entered.
            object serial = e.Edit.Value;
            IHashObject current = new HashObject();
            current["btypeid"] = Form.Btype.Value;
            current["bfullname"] = Form.Btype.Text;
            current["serial"] = serial;
            current["type"] = 2;
            current["stypeid"] = this.Form.Subsite.Value;
            // The stypeid key has just been set, so this check comes down to: branches are in use
            // (SysData.IfSType) and no branch is chosen.
            if (UIUtils.CheckAlert(SysData.IfSType && current.ContainsKey("stypeid") && string.IsNullOrEmpty(current.GetValue<string>("stypeid")), "请先选择分支机构！"))
                return;
            // Only a null unit value blocks the lookup here; an empty string passes.
            if (UIUtils.CheckAlert(current.ContainsKey("btypeid") && current["btypeid"] == null, "请先选择往来单位，以便跟踪历史序列号！"))
                return;

            // The result arrives in a callback; a non-null msg aborts without touching the grid.
            this.Service.GetSerial(current, delegate(IHashObject result)
            {
                if (result.ContainsKey("msg"))
                    if (UIUtils.CheckAlert(result["msg"] != null, (result["msg"] != null ? result["msg"].ToString() : "")))
                        return;

                // The selection is read inside the callback, so the fields land on whichever row
                // is selected when the reply arrives.
                IHashObject data = this.Form.Grid.SelectedRowData;
                if (data != null)
                {
                    data["serial"] = serial;
                    data["typeid"] = result["typeid"];
                    data["usercode"] = result["usercode"];
                    data["fullname"] = result["fullname"];
                    data["oldtotal"] = result["oldtotal"];

                    data["itemid"] = result["itemid"];
                    data["itemname"] = result["itemname"];
                    data["iscombined"] = result["iscombined"];

                    data["customitemid"] = result["customitemid"];
                    data["customitemfrom"] = result["customitemfrom"];
                    data["customitemname"] = result["customitemname"];
                    data["customitemrefid"] = result["customitemrefid"];
                    this.Form.Grid.ModifySelectedRowData(data);
                }
                else
                {
                    // With no row selected, the same fields go into a fresh object that is handed
                    // to ModifySelectedRowData.
                    IHashObject newRowValue = new HashObject();
                    newRowValue["serial"] = serial;
                    newRowValue["typeid"] = result["typeid"];
                    newRowValue["usercode"] = result["usercode"];
                    newRowValue["fullname"] = result["fullname"];
                    newRowValue["oldtotal"] = result["oldtotal"];

                    newRowValue["itemid"] = result["itemid"];
                    newRowValue["itemname"] = result["itemname"];
                    newRowValue["iscombined"] = result["iscombined"];

                    newRowValue["customitemid"] = result["customitemid"];
                    newRowValue["customitemfrom"] = result["customitemfrom"];
                    newRowValue["customitemname"] = result["customitemname"];
                    newRowValue["customitemrefid"] = result["customitemrefid"];

                    this.Form.Grid.ModifySelectedRowData(newRowValue);
                }
            });
        }

        /// <summary>
        /// Recomputes a row's price-protection amount after its old price changes, first fetching
        /// the new price from the server unless this is an opening bill.
        /// </summary>
        public void doOldPriceChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = this.Form.Grid.SelectedRowData;

            IHashObject current = new HashObject();
            // The price lookup is keyed on the settlement unit (Denominated), not on the Btype
            // that the serial lookup uses.
            current["btypeid"] = Form.Denominated.Value;
            current["billdate"] = Form.BillDate.Value;
            current["ptypeid"] = data["typeid"];
            current["oldprice"] = data.GetValue<decimal?>("oldprice");
            current["stypeid"] = this.Form.Subsite.Value;
            current["billtype"] = Form.BillType.Value;
            // The row index is taken now, so the asynchronous reply updates this row even if the
            // selection moves.
            int index = this.Form.Grid.SelectedRowIndex;
            if (UIUtils.CheckAlert(SysData.IfSType && current.ContainsKey("stypeid") && string.IsNullOrEmpty(current.GetValue<string>("stypeid")), "请先选择分支机构！"))
                return;
            // Unlike the serial search, an empty-string unit also blocks here.
            if (UIUtils.CheckAlert(current.ContainsKey("btypeid") && string.IsNullOrEmpty(current.GetValue<string>("btypeid")), "请先选择结算单位！"))
                return;
            if (UIUtils.CheckAlert(current.ContainsKey("billdate") && current["billdate"] == null, "请先填写单据日期！"))
            {
                // Clearing oldprice and writing the row back undoes the entry, so no old price
                // stays on a row while the bill date is missing.
                data["oldprice"] = null;
                this.Form.Grid.ModifyRowData(index, data, true);
                return;
            }

            // Opening bills skip the server call and use the new price already on the row, which
            // InitlizeIniBill made editable.
            if (this.PageParams.GetValue<string>("isini") != "1")
            {
                this.Service.GetPriceProtectPrice(current, delegate(IHashObject result)
                {
                    if (result.ContainsKey("msg"))
                        if (UIUtils.CheckAlert(result["msg"] != null, (result["msg"] != null ? result["msg"].ToString() : "")))
                            return;

                    // The server's newprice replaces the row's value before the total is
                    // recomputed.
                    data["newprice"] = result["newprice"];
                    calcPriceProtectTotal(data);
                    this.Form.Grid.ModifyRowData(index, data, true);
                });
            }
            else
            {
                calcPriceProtectTotal(data);
                this.Form.Grid.ModifyRowData(index, data, true);
            }
        }

        //计算价保金额
        public void calcPriceProtectTotal(IHashObject data)
        {
            if ((data.ContainsKey("qty") || data.GetValue<decimal>("qty") == 0)
                && (data.ContainsKey("oldprice") || data.GetValue<decimal>("oldprice") == 0)
                && (data.ContainsKey("newprice") || data.GetValue<decimal>("newprice") == 0))
            {
                // Example: qty 3, old price 10 and new price 8 give 3 × (10 − 8) = 6; a new price
                // above the old one gives a negative total.
                data["total"] = data.GetValue<decimal>("qty", 0) * (data.GetValue<decimal>("oldprice") - data.GetValue<decimal>("newprice"));
                // The product is passed through Math.roundTo with precision argument 2, and ntotal
                // then copies it, so both fields hold the same amount.
                data["total"] = Math.roundTo(data.GetValue<decimal>("total"), 2);
                data["ntotal"] = data["total"];
            }
        }

        /// <summary>
        /// Same recomputation as after a price change, but with no server call, so newprice stays
        /// as it is.
        /// </summary>
        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            IHashObject data = this.Form.Grid.SelectedRowData;
            calcPriceProtectTotal(data);
            this.Form.Grid.ModifySelectedRowData(data);
        }
        #endregion

        #region 方法-加载商品数据
        /// <param name="rowData">数据行</param>
        /// <param name="selectedData">选中行数据</param>
        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            // The base fill runs first; the lookup below then reads typeid from the row.
            base._doPtypeSelectorFillData(rowData, selectedData);

            if (rowData == null)
                return;
            // Both branches send the settlement unit and the branch; only ptypeid differs, and it
            // is null when the row has no typeid key.
            IHashObject other = new HashObject();
            if (rowData.ContainsKey("typeid"))
            {
                other["btypeid"] = Form.Denominated.Value;
                other["ptypeid"] = rowData["typeid"];
                other["stypeid"] = this.Form.Subsite.Value;
            }
            else
            {
                other["btypeid"] = Form.Denominated.Value;
                other["ptypeid"] = null;
                other["stypeid"] = this.Form.Subsite.Value;
            }

            // This call returns its result directly instead of through a callback, and only its
            // oldtotal entry is kept.
            rowData["oldtotal"] = this.Service.BtypePriceProtectTotal(other)["oldtotal"];
        }
        #endregion

        #region 工具按钮,, 获得/导入价保单, 上传附件,等
        public void doLoadPriceProtect(object sender, EventArgs e)
        {
            IHashObject bill = (IHashObject)Form.DataSource;
            IHashObject valueParam = new HashObject();
            valueParam["billtype"] = Form.BillType.Value;
            valueParam["btypeid"] = Form.Denominated.Value;
            valueParam["bfullname"] = Form.Denominated.Text;
            valueParam["billdate"] = Form.BillDate.Value;
            // When produceName is "A8", a branch must be chosen and is passed on; otherwise the
            // fixed code "00001" is sent.
            if (AppUtilsClient.produceName == "A8")
            {
                UIUtils.CheckError(string.IsNullOrEmpty(this.Form.Subsite.Text), "请先选择分支机构！");
                valueParam["stypeid"] = this.Form.Subsite.Value;
            }
            else
                valueParam["stypeid"] = "00001";
            // The picker receives the query values through its PageParams and is shown modally;
            // rows are read from its Resultdata when its form closes.
            SelectPriceProtectAction action = ObjectFactory.Create<SelectPriceProtectAction>(typeof(SelectPriceProtectAction));

            valueParam.CopyTo(action.PageParams);
            action.ExecuteModal();
            action.Form.Closed += delegate(object sender2, EventArgs e2)
            {
                IList datas = action.Resultdata;
                if (datas == null)
                    return;

                foreach (IHashObject row in datas)
                {
                    // Rows without priceid are skipped; priceid becomes the grid row's protectid.
                    if (!row.ContainsKey("priceid"))
                        continue;


                    IHashObject tempProtectRow = new HashObject();
                    tempProtectRow["protectid"] = row["priceid"];
                    tempProtectRow["typeid"] = row["ptypeid"];
                    tempProtectRow["usercode"] = row["pusercode"];
                    tempProtectRow["fullname"] = row["pfullname"];
                    tempProtectRow["qty"] = row["saleqty"];
                    tempProtectRow["oldtotal"] = Math.roundTo(row.GetValue<decimal>("oldtotal"), 2);
                    tempProtectRow["newprice"] = row.GetValue<decimal>("newprice");
                    tempProtectRow["oldprice"] = row.GetValue<decimal>("oldprice");

                    // Only ntotal is computed here, with precision argument 4; total stays unset
                    // until a later price or quantity change runs calcPriceProtectTotal, which
                    // uses 2. Example: qty 5, old 12 and new 11.5 give 2.5.
                    tempProtectRow["ntotal"] = Math.roundTo(tempProtectRow.GetValue<decimal>("qty") * (tempProtectRow.GetValue<decimal>("oldprice") -
                        tempProtectRow.GetValue<decimal>("newprice")), 4);

                    tempProtectRow["customitemid"] = row["customitemid"];
                    tempProtectRow["customitemfrom"] = row["customitemfrom"];
                    tempProtectRow["customitemname"] = row["customitemname"];
                    tempProtectRow["customitemrefid"] = row["customitemrefid"];
                    tempProtectRow["ifusegoodsnum"] = row["ifusegoodsnum"];

                    // The append check runs before every row is appended, not once for the batch.
                    this.Form.Grid.CheckCanAppend();
                    this.Form.Grid.AppendRowData(tempProtectRow);

                    // The header's trading unit and settlement unit are both set from each row, so
                    // when rows come from several units the last row's unit wins.
                    bill["btypeid"] = row["btypeid"];
                    bill["bfullname"] = row["bfullname"];

                    bill["btypeid"] = row["btypeid"];
                    bill["bfullname"] = row["bfullname"];
                    this.Form.Btype.Value = row["btypeid"];
                    this.Form.Btype.Text = row["bfullname"].ToString();
                    this.Form.Denominated.Value = row["btypeid"];
                    this.Form.Denominated.Text = row["bfullname"].ToString();
                    this.Form.DataController.SetValue(this.Form.Btype.DataField, row["btypeid"]);
                    this.Form.DataController.SetValue(this.Form.Btype.DisplayField, row["bfullname"]);

                    // Locking the unit, and the branch further down, keeps the header matched to
                    // the loaded rows; doRowDeleted unlocks both once the grid is empty.
                    this.Form.Btype.IsReadOnly =true;

                    //默认职员，部门
                    if (string.IsNullOrEmpty(this.Form.Employee.Text))
                    {
                        this.Form.Employee.Value = row.GetValue<string>("etypeid") ?? string.Empty;
                        this.Form.Employee.Text = row.GetValue<string>("efullname") ?? string.Empty;
                        this.Form.DataController.SetValue(this.Form.Employee.DataField, row.GetValue<string>("etypeid") ?? string.Empty);
                        this.Form.DataController.SetValue(this.Form.Employee.DisplayField, row.GetValue<string>("efullname") ?? string.Empty);
                    }
                    if (string.IsNullOrEmpty(this.Form.Department.Text))
                    {
                        this.Form.Department.Value = row.GetValue<string>("dtypeid") ?? string.Empty;
                        this.Form.Department.Text = row.GetValue<string>("dfullname") ?? string.Empty;
                        this.Form.DataController.SetValue(this.Form.Department.DataField, row.GetValue<string>("dtypeid") ?? string.Empty);
                        this.Form.DataController.SetValue(this.Form.Department.DisplayField, row.GetValue<string>("dfullname") ?? string.Empty);
                    }
                    this.Form.Subsite.IsEnabled = false;
                }

                // Raised once after the loop, even when no row was appended, as long as the picker
                // returned a list.
                this.Form.Employee.RaiseChange();
            };
        }

        //上传附件,(附加内容)
        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing unless the upload button is visible and enabled and the bill assistant
            // is visible.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible)
                return;
            IHashObject data = new HashObject();
            data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            data["billtype"] = Form.BillType.Value;
            data["billindextype"] = 0;
            data["billnumberid"] = Form.BillNumberId.Value;
            data["guid"] = Pack.BillGuid;
            QP_BillUpFileAction upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));

            data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            // The old attachment popup is always cleared; only when at least one file was uploaded
            // is the form marked changed and the popup rebuilt.
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject dataResult = upAction.GetUpData;
                if (dataResult.GetValue<int>("count", 0) > 0)
                {
                    callBaseFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.SAVE_DATA);
                }
            };
        }

        /// <summary>
        /// Copies the selected currency's rate into the exchange-rate box; with nothing selected
        /// the box keeps its value. Totals are recomputed only for opening bills.
        /// </summary>
        public void CurrencyChange(object sender, EventArgs e)
        {
            IHashObject data = (IHashObject)this.Form.Currency.SelectedItem;
            if (data != null)
            {
                this.Form.ExchangeRate.Text = data["rate"].ToString().Trim();
            }

            if (this.PageParams.ContainsKey("isini") && this.PageParams.GetValue<string>("isini") == "1")
            {
                SetTotalMoney();
            } 
        }
        #endregion

        #region 方法-行事件处理
        /// <summary>
        /// Counts the rows through SaveData; when none remain, it undoes the branch and unit locks
        /// set by doLoadPriceProtect.
        /// </summary>
        public void doRowDeleted(object sender, EventArgs e)
        {
            if (this.Form.Grid.SaveData().Count == 0)
            {
                this.Form.Subsite.IsEnabled = true;
                this.Form.Btype.IsReadOnly = false;
            }
        }
        #endregion

        #region 导入数据
        /// <summary>
        /// Import is refused when the account is not activated; otherwise a config holding the user
        /// id is registered with ImportUtils, and the opening-bill import template is sent under
        /// the session id it returns.
        /// </summary>
        public void ImportData(object sender, EventArgs e)
        {
            // 加上限制文件(2011-07-08)
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");

            //配置信息
            IHashObject config = new HashObject();
            config.Add("UserID", UserInfo.UserID);
            string sessionid = ImportUtils.Add(config);
            ImportUtils.SendConfigData("期初获得价保单导入模板.xml", sessionid);
        }
        #endregion

        #region UI布局管理

        /// <summary>
        /// Takes a form that is already built; the parameterless constructor passes no form, and
        /// CreateForm loads one from the Vch/PriceProtectGetBill.gaml layout.
        /// </summary>
        public PriceProtectGetBillAction(PriceProtectGetBillForm form) : base(form)
        {
        }

        public PriceProtectGetBillAction()
        {
        }

        protected override PriceProtectGetBillForm CreateForm()
        {
            return GamlReader.LoadForm<PriceProtectGetBillForm>("Vch/PriceProtectGetBill.gaml");
        }
        #endregion

        /// <summary>
        /// Lets the upload callback in DoUpFile call the base class's doFormChange, with the form
        /// as sender and no event arguments.
        /// </summary>
        private void callBaseFormChange(object sender, EventArgs e)
        {
            base.doFormChange(sender, e);
        }
    }
}
