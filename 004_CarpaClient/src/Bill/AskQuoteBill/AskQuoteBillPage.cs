/*
 * Configures a goods bill page for ask-price and quote-price bills: titles, labels, grid columns,
 * control visibility, tab order, edit permissions and right-click menus, with the bill type chosen
 * by VchModel.VchType. The CkPrice selector picks a reference price source. SetPrice looks up each
 * row's scprice from that source, and CalcCkTotal then derives sctotal and pregain. These run when
 * a row is built, a cost or unit price arrives, the selector changes, the grid rebinds, or scprice
 * is edited. Creator info read in InitTitle is kept in fields and reused in the form title and in
 * the header that RebuildBillIndex builds for saving.
 */
using CarpaClient.Bill;
using CarpaServer.Bill.Proxy;
using CarpaClient;
using CarpaClient.Bill.AskQuoteBill;
using CarpaClient.Vch;
using System;
using System.Linq;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Controls;
using SelneFen.Common;
using CarpaServer.Common.Proxy;
using SelneFen;
using GraspControls;
using CarpaServer.Common;
using System.Windows;
using CarpaClient.Common;

namespace CarpaClient.Bill.AskQuoteBill
{
    /// <summary>
    /// 询价单据
    /// </summary>
    public class AskQuoteBillPage : GoodsPage<AskQuoteBillPageServiceProxy>
    {

        /// <summary> 输入人 </summary>
        private string inputID = string.Empty;
        /// <summary>
        /// Both fields are filled in InitTitle from the "InputInfo" server entry and default to
        /// empty when a key is absent. The name appears in the form title, and the ID is sent as
        /// "inputno" in the saved header.
        /// </summary>
        private string inputName = string.Empty;

        /// <summary> 服务端数据  </summary>
        public string serverData = string.Empty;

        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 界面特性逻辑
        /// </summary>
        protected override GoodsBill AdjectiveLogic
        {
            get
            {
                // Each read of this property builds a new AskQuoteBill with a fresh model, so no
                // logic instance is shared between reads.
                return new AskQuoteBill(this, new AskQuoteBillModel());
            }
        }

        /// <summary>
        /// 初始化标题
        /// </summary>
        protected override void InitTitle()
        {
            // Only the two ask/quote types set a title, the person label and the help key. Any
            // other type keeps whatever the base page set.
            switch (VchModel.VchType)
            {
                case VchType.PRICE_ASK:
                    this.GoodsBill.FormTitle = "询价单";
                    this.Form.Etype.Label = " 询 价 人";
                    // 帮助
                    GoodsBill.HelpItem = "询价单";
                    break;
                case VchType.PRICE_QUOTE:
                    this.GoodsBill.FormTitle = "报价单";
                    this.Form.Etype.Label = " 报 价 人";
                    // 帮助
                    GoodsBill.HelpItem = "报价单";
                    break;
            }

            Form.Btype.Label = "往来单位";
            Form.Dtype.Label = "部门全名";
            Form.Dtype.IsTabStop = true;
            Form.Summary.Label = "摘      要";

            // The labels above are set before the base call. The server-context reads below come
            // after it.
            base.InitTitle();

            // The "as" cast leaves the data source null when "PriceData" is missing or is not
            // enumerable.
            Form.CkPrice.DataSource = ServerContext["PriceData"] as System.Collections.IEnumerable;

            IHashObject inputData = ServerContext["InputInfo"] as IHashObject;
            // Missing keys yield empty strings, so the title then reads with an empty creator
            // name.
            inputID = inputData.GetValue<string>("inputid", string.Empty);
            inputName = inputData.GetValue<string>("inputname", string.Empty);

            // With inputName "N" on an ask bill, the title becomes "询价单【制单人：N】".
            Form.Title = string.Format("{0}【制单人：{1}】", GoodsBill.FormTitle, inputName);

            // A VchCode of 0 is the same test SetUnionViewButtonVisible uses. In that case both
            // period dates start at the server "date" value.
            if (VchModel.VchCode == 0)
            {
                Form.StartDate.Text = Form.EndDate.Text = Convert.ToDateTime(ServerContext["date"]).ToString();
            }
            // 选择单据状态
            Form.StatusType.SelectedIndex = Convert.ToInt32(Form.StatusTypeValue.Value);
            // 选择价格
            Form.CkPrice.Value = Form.CkPriceValue.Value;

            // Expression entry is switched off for the whole grid.
            Form.Grid.AllowExpression = false;
        }

        /// <summary>
        /// 初始化表格列
        /// </summary>
        public override void InitColumns()
        {
            base.InitColumns();

            int vchType = PageParams.GetValue<int>("vchtype", 0);

            #region 列

            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnUserCode("商品编号", false, "pusercode"));
            Form.Grid.Columns.Add(BillColumn.SelectPtypeColumnName("商品全名", "pfullname"));

            AddColCon(BillColumn.BillUNameColumn("单位", "uname"), "Grid");
            AddColCon(BillColumn.BillUCodeColumn("商品单位", "unit", false), "Grid");
            AddColCon(BillColumn.BillURateColumn("单位关系", "urate", false), "Grid");
            AddColCon(BillColumn.BillDlyOrderColumn("单据DLYORDER", "dlyorder", false), "Grid");
            AddColCon(BillColumn.BillPtypeTypeColumn("商品属性", "ptypetype", false), "Grid");

            Form.Grid.Columns.Add(BillColumn.BillMixQTYColumn("辅助数量", "mixqty"));
            Form.Grid.Columns.Add(BillColumn.BillBaseQTYColumn("基本数量", "baseqty"));
            Form.Grid.Columns.Add(BillColumn.BillSecQTY1Column("辅助数量1", "secqty1", true, false));
            Form.Grid.Columns.Add(BillColumn.BillSecQTY2Column("辅助数量2", "secqty2", true, false));
            Form.Grid.Columns.Add(BillColumn.QtyColumn("数量", "qty"));
            Form.Grid.Columns.Add(BillColumn.PriceColumn("单价", "price"));
            Form.Grid.Columns.Add(BillColumn.TotalColumn("金额", "total"));
            Form.Grid.Columns.Add(BillColumn.DiscountColumn("折扣", "discount"));
            Form.Grid.Columns.Add(BillColumn.DiscountPriceColumn("折后单价", "discountprice"));
            Form.Grid.Columns.Add(BillColumn.DiscountTotalColumn("折后金额", "discounttotal"));

            // The column is cast with "as" so its bounds and Change handler can be set.
            // scPriceColumn_Change then also caps scprice times qty, not only scprice itself.
            var scPriceColumn = BillColumn.ExpressionColumn("参考单价", "scprice", DitDefInfo.DitPrice, true) as GraspExpressionTextColumn;
            scPriceColumn.MaxValue = 1000000000m;
            scPriceColumn.MinValue = -1000000000m;
            scPriceColumn.Change += scPriceColumn_Change;
            Form.Grid.Columns.Add(scPriceColumn);
            // The reference amount and reference gain columns are summed in the grid footer. Their
            // values come from CalcCkTotal rather than from user input.
            Form.Grid.Columns.Add(BillColumn.ExpressionColumn("参考金额", "sctotal", DitDefInfo.DitTotal, true, ColumnSummaryKind.Sum, true, true));
            Form.Grid.Columns.Add(BillColumn.ExpressionColumn("参考毛利", "pregain", DitDefInfo.DitTotal, true, ColumnSummaryKind.Sum, true, true));

            Form.Grid.FindColumn("pusercode").AllowHide = true;
            // The state column binds to "pstutas". RebuildBillDetails reads this field and
            // converts it to the integer "pstatus".
            Form.Grid.Columns.Add(BillColumn.BillStateColumn("状态", "pstutas"));

            #endregion

        }

        /// <summary>
        /// 设置统一视图按钮是否可见
        /// </summary>
        public override void SetUnionViewButtonVisible()
        {
            base.SetUnionViewButtonVisible();
            // With no bill code, both related-bill view buttons are hidden. Otherwise only the
            // downstream-bill view is offered.
            if (VchModel.VchCode == 0)
            {
                Form.ViewUpBill.IsVisible = Form.ViewDownBill.IsVisible = false;
            }
            else
            {
                Form.ViewUpBill.IsVisible = false;
                Form.ViewDownBill.IsVisible = true;
            }
        }

        /// <summary>
        /// 根据单据权限设置单据状态
        /// </summary>
        public override void SetGoodsBillState()
        {
            // A new Guid is issued on every call, so each state evaluation gets its own
            // identifier.
            GoodsBillState.Guid = Guid.NewGuid();
            // The permission ID is 449 for ask bills and 450 for any other type.
            int limitid = (VchModel.VchType == VchType.PRICE_ASK) ? 449 : 450;
            // The bill becomes editable if it was opened for editing or if the operator has modify
            // rights on that ID. Otherwise it opens read-only in view state.
            if (GoodsBillState.BillOpenState == CarpaServer.Common.Proxy.BillOpenState.Edit ||
                LimitUtils.Limit(limitid, OperatorLimit.Modify, 0))
            {
                GoodsBillState.BillCurrentState = CarpaServer.Common.Proxy.BillCurrentState.Edit;
                GoodsBillState.BillReadOnlyFlag = false;
            }
            else
            {
                GoodsBillState.BillCurrentState = CarpaServer.Common.Proxy.BillCurrentState.See;
                GoodsBillState.BillReadOnlyFlag = true;
            }
        }

        /// <summary>
        /// 设置表格列权限
        /// </summary>
        protected override void SetColumnLimit()
        {
            // When See permission 403 is granted, the method returns before any column limit is
            // touched. Limits applied earlier are left as they were.
            if (LimitUtils.Limit(403, OperatorLimit.See, 0))
            {
                return;
            }

            else
            {
                // Indices 5–7 are the same ones SetPrice maps to costprice, recprice1 and
                // recprice.
                int ckPriceindex = Form.CkPrice.SelectedIndex;
                switch (ckPriceindex)
                {
                    case 5:
                    case 6:
                    case 7:

                        // Limits are first cancelled on the price fields and then re-applied. Ask
                        // bills limit the price and reference columns together; quote bills limit
                        // only scprice, sctotal and pregain.
                        ClientBillUtils.CancelBillFieldLimit(Form.Grid, new string[] { "price", "total", "discountprice", "discounttotal", "pregain" }, "pregain");
                        if (VchModel.VchType == VchType.PRICE_ASK)
                            ClientBillUtils.SetBillFieldLimit(Form.Grid, new string[] { "price", "total", "discountprice", "discounttotal", "scprice", "sctotal", "pregain" });
                        else
                            ClientBillUtils.SetBillFieldLimit(Form.Grid, new string[] { "scprice", "sctotal", "pregain" });
                        break;

                    default:

                        // For any other price source, the reference columns are released. Ask
                        // bills still have their own price columns limited afterwards.
                        if (VchModel.VchType == VchType.PRICE_ASK)
                            ClientBillUtils.CancelBillFieldLimit(Form.Grid, new string[] { "price", "total", "discountprice", "discounttotal", "scprice", "sctotal", "pregain" }, "sctotal", "pregain");
                        else
                            ClientBillUtils.CancelBillFieldLimit(Form.Grid, new string[] { "scprice", "sctotal", "pregain" }, "sctotal", "pregain");

                        if (VchModel.VchType == VchType.PRICE_ASK)
                            ClientBillUtils.SetBillFieldLimit(Form.Grid, new string[] { "price", "total", "discountprice", "discounttotal", "pregain" });
                        break;
                }
            }
        }

        /// <summary>
        /// 设置单据上方控件可见性
        /// </summary>
        public override void SetBillControlVisible()
        {
            // The base call runs first, so the hide and show settings below override what it set.
            base.SetBillControlVisible();
            Form.GatherDate.IsVisible = false;
            Form.Ktype.IsVisible = false;
            Form.BillTypePanel.IsVisible = false;
            Form.TopPane2.IsVisible = false;
            Form.BarCodeEntry.IsVisible = false;
            Form.BarCodePrint.IsVisible = false;
            Form.BarCodeSetting.IsVisible = false;
            Form.PtypeMerger.IsVisible = false;
            Form.BillImport.IsVisible = false;
            Form.PtypeCodeSwith.IsVisible = false;
            Form.Attachment.IsVisible = false;
            Form.VipCard.IsVisible = false;
            Form.CollectionProcess.IsVisible = false;
            Form.SaleOrder.IsVisible = false;
            Form.AccountDetail.IsVisible = false;
            Form.MoneyPanel.IsVisible = false;
            Form.VipPanelParent.IsVisible = false;
            Form.ViewCodeBill.IsVisible = false;
            Form.AskQuotePanel.IsVisible = true;
            Form.StatusType.IsVisible = true;
            Form.CkPrice.IsVisible = true;

            // Mode "a" hides previous/next navigation and presets the price source to index 0 for
            // ask bills or 7 for quote bills. Mode "m" shows navigation. Any other mode changes
            // neither.
            var mode = PageParams.GetValue<string>("mode", string.Empty);
            switch (mode)
            {
                case "a":
                    Form.ForwardBill.IsVisible = false;
                    Form.NextBill.IsVisible = false;
                    Form.CkPrice.SelectedIndex = (VchModel.VchType == VchType.PRICE_ASK) ? 0 : 7;
                    break;
                case "m":
                    Form.ForwardBill.IsVisible = true;
                    Form.NextBill.IsVisible = true;
                    break;
            }

            // This runs after CkPrice may have been preset, so the column limits follow the
            // selected price source.
            SetColumnLimit();
        }

        /// <summary>
        /// 再次绑定控件事件
        /// </summary>
        public override void BindControlEvents()
        {
            base.BindControlEvents();
            // Both general form changes and status changes only raise the bill-changed flag.
            this.Form.Change += new EventHandler(DoAskChange);
            this.Form.StatusType.Change += new EventHandler(DoAskChange);
            this.Form.Mtype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(MtypeSelected);
            this.Form.CkPrice.Change += new EventHandler(CkPrice_Change);
            Form.EndDate.EnterPress += (sender, e) =>
            {
                // Focus is moved through BeginInvoke, so the jump to the bill number happens after
                // the current Enter key handling finishes.
                Form.Dispatcher.BeginInvoke(() =>
                {
                    Form.BillNumber.Focus();
                });
            };

            // After each data bind, reference totals are recalculated for the loaded rows.
            Form.Grid.AfterDataBind += Grid_AfterDataBind;
        }

        /// <summary>
        /// 初始化界面
        /// </summary>
        public override void LoadBillDataInitForm()
        {
            base.LoadBillDataInitForm();
            Form.FocusNextControlDependOnTabIndex = true;
            // The isInitialized guard keeps Summary and Mtype from being moved between panels
            // again on later loads.
            if (!GoodsBill.isInitialized)
            {
                // Summary and Mtype are moved out of TopPane2, which SetBillControlVisible hides,
                // into the ask/quote panels at a fixed width.
                Form.TopPane2.Items.Remove(Form.Summary);
                Form.Summary.Width = 226;
                Form.AskQuotePanel1.Items.Add(Form.Summary);
                Form.TopPane2.Items.Remove(Form.Mtype);
                Form.Mtype.Width = 226;
                Form.AskQuotePanel2.Items.Add(Form.Mtype);
                Form.Etype.Width = 100;
                Form.BillNumber.MaxLength = 30;
                // Tab indexes 1–11 set the Enter/Tab order, which FocusNextControlDependOnTabIndex
                // makes the form follow.
                Form.Btype.TabIndex = 1;
                Form.Etype.TabIndex = 2;
                Form.Dtype.TabIndex = 3;
                Form.StatusType.TabIndex = 4;
                Form.CkPrice.TabIndex = 5;
                Form.Summary.TabIndex = 6;
                Form.LinkMan.TabIndex = 7;
                Form.LinkPhone.TabIndex = 8;
                Form.StartDate.TabIndex = 9;
                Form.EndDate.TabIndex = 10;
                Form.BillNumber.TabIndex = 11;
            }
        }

        internal void MtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Focus goes to the grid after the selector event completes, so selecting a remark
            // moves straight into the rows.
            Form.Dispatcher.BeginInvoke(() =>
            {
                Form.Grid.Focus();
            });
        }

        internal void DoAskChange(object sender, EventArgs e)
        {
            GoodsBillState.BillChangeTag = true;
        }

        internal void CkPrice_Change(object sender, EventArgs e)
        {
            // Changing the price source marks the bill changed and re-applies column limits. It
            // then recomputes scprice and the derived totals for every row.
            GoodsBillState.BillChangeTag = true;
            SetColumnLimit();

            // SaveData supplies the rows. Each recomputed row is written back by its "__rowIndex"
            // value, which defaults to 0 when absent.
            var gridData = Form.Grid.SaveData();
            foreach (IHashObject rowData in gridData)
            {
                rowData["scprice"] = SetPrice(rowData);
                CalcCkTotal(rowData);
                Form.Grid.ModifyRowData(rowData.GetValue<int>("__rowIndex", 0), rowData, true);
            }
        }

        /// <summary>
        /// 表格绑定数据后
        /// </summary>
        internal void Grid_AfterDataBind(object sender, EventArgs e)
        {
            // Only sctotal and pregain are recalculated here; scprice is kept as loaded.
            var gridData = Form.Grid.SaveData();
            foreach (IHashObject rowData in gridData)
            {
                CalcCkTotal(rowData);
            }
        }

        /// <summary>
        /// 添加表格右键菜单
        /// </summary>
        /// <param name="menus"></param>
        /// <param name="isEnabled1"></param>
        /// <param name="isEnabled"></param>
        /// <param name="grid"></param>
        protected override void AddGridPopopMenu(IList<IHashObject> menus, bool isEnabled1, bool isEnabled, XWGrid grid)
        {
            base.AddGridPopopMenu(menus, isEnabled1, isEnabled, grid);

            // 菜单属性
            bool isReadOnly1 = false;
            // Product-specific items are treated as read-only when no row is selected or the
            // selected row has no ptypeid.
            if (grid.SelectedRowData == null || string.IsNullOrEmpty(grid.SelectedRowData.GetValue<string>("ptypeid", string.Empty)))
            {
                isReadOnly1 = true;
            }

            // 选择单价
            bool isPrice = grid.FocusedColumn.DataField == "price" && isEnabled1
                        && GoodsBillState.BillOpenState != CarpaServer.Common.Proxy.BillOpenState.View;
            // "选择单价" is enabled only when the focused column is price, isEnabled1 holds, and the
            // bill is not opened in View mode.
            menus.Add(GridMenu.CreateMenu("选择单价", Shortcut.None, true, isPrice));

            // 赠品
            if (VchTypeHelper.CheckExists(VchModel.VchType, VchType.PRICE_ASK, VchType.PRICE_QUOTE))
            {
                // Retail bills always get a disabled gift item. Otherwise it needs isEnabled, a
                // non-See state and a row with a product.
                if (VchModel.IsRetail)
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Shortcut.AltS, true, false));
                }
                else
                {
                    menus.Add(GridMenu.CreateMenu("赠品", Shortcut.AltS, true,
                        isEnabled 
                        && GoodsBillState.BillCurrentState != CarpaServer.Common.Proxy.BillCurrentState.See 
                        && !isReadOnly1));
                }
            }

            // 商品信息
            menus.Add(GridMenu.CreateMenu("商品信息", Shortcut.None, false, isEnabled1));

            // 保存数据
            menus.Add(GridMenu.CreateMenu("保存数据", Shortcut.CtrlD, false, GoodsBillState.BillOpenState != CarpaServer.Common.Proxy.BillOpenState.View));

            // Ask bills offer purchase price history, and quote bills offer sale price history.
            if (VchModel.VchType == VchType.PRICE_ASK)
            {
                menus.Add(GridMenu.CreateMenu("历史进价", Shortcut.None, false, isEnabled1));
            }
            else
            {
                menus.Add(GridMenu.CreateMenu("历史售价", Shortcut.None, false, isEnabled1));
            }
        }

        /// <summary>
        /// 交易行数据转换成单据表格行数据
        /// </summary>
        /// <param name="isImport">是否导入</param>
        /// <param name="isCZD">是否转单</param>
        /// <returns></returns>
        public override IHashObject ToRowData(IHashObject selectedData, bool isImport = false, bool isCZD = false)
        {
            IHashObject rowData = base.ToRowData(selectedData, isImport, isCZD);

            // Reference totals are filled in as each row is built, so new or imported rows carry
            // sctotal and pregain from the start.
            CalcCkTotal(rowData);

            return rowData;
        }

        /// <summary>
        /// 获取商品成本价回调
        /// </summary>
        /// <param name="rowData">表格行数据</param>
        public override void GetBillCostPrice(IHashObject rowData)
        {
            base.GetBillCostPrice(rowData);

            // After the base cost-price handling, scprice is refreshed for the current price
            // source, followed by its totals.
            rowData["scprice"] = SetPrice(rowData);
            CalcCkTotal(rowData);
        }

        /// <summary>
        /// 商品单位价格更改，触发成本价
        /// </summary>
        /// <param name="_data"></param>
        public override void UnitPriceChange(IHashObject _data, IHashObject unitData)
        {
            base.UnitPriceChange(_data, unitData);

            _data["scprice"] = SetPrice(_data);
            CalcCkTotal(_data);

            // The recalculated row is pushed back into the selected grid row.
            Form.Grid.ModifySelectedRowData(_data);
        }

        /// <summary>
        /// 参考单价设置
        /// </summary>
        /// <param name="rowData"></param>
        private decimal SetPrice(IHashObject rowData)
        {
            string ptypeID = rowData.GetValue<string>("ptypeid", string.Empty);
            // A missing unit is passed as "0".
            string unit = rowData.GetValue<string>("unit", "0");

            decimal scprice = 0m;
            // Indices above 7 are custom price sources. Their key is "f" followed by the item's
            // Value, so an item whose Value is "V" queries price "fV".
            if (Form.CkPrice.SelectedIndex > 7)
            {
                scprice = SelfService.GetPriceInfo(ptypeID, unit, "f" + Form.CkPrice.Items[Form.CkPrice.SelectedIndex].Value);
            }
            else
            {
                // Indices 0–7 map to fields of the product price record: 0 preprice4, 1 preprice1,
                // 2 preprice2, 3 preprice3, 4 minprice, 5 costprice, 6 recprice1 and 7 recprice. A
                // SelectedIndex of -1 matches no case and returns 0.
                IHashObject priceInfo = SelfService.GetPtypePrice(ptypeID, unit);
                switch (Form.CkPrice.SelectedIndex)
                {
                    case 0:
                        scprice = priceInfo.GetValue<decimal>("preprice4", 0);
                        break;
                    case 1:
                        scprice = priceInfo.GetValue<decimal>("preprice1", 0);
                        break;
                    case 2:
                        scprice = priceInfo.GetValue<decimal>("preprice2", 0);
                        break;
                    case 3:
                        scprice = priceInfo.GetValue<decimal>("preprice3", 0);
                        break;
                    case 4:
                        scprice = priceInfo.GetValue<decimal>("minprice", 0);
                        break;
                    case 5:
                        scprice = priceInfo.GetValue<decimal>("costprice", 0);
                        break;
                    case 6:
                        scprice = priceInfo.GetValue<decimal>("recprice1", 0);
                        break;
                    case 7:
                        scprice = priceInfo.GetValue<decimal>("recprice", 0);
                        break;
                }
            }
            return scprice;
        }

        /// <summary>
        /// 计算参考金额及毛利
        /// </summary>
        /// <param name="rowData"></param>
        private void CalcCkTotal(IHashObject rowData)
        {
            // Only ask and quote bills get reference values, and any other type leaves the row
            // untouched. sctotal is qty times scprice, formatted as a total.
            if (VchModel.VchType == VchType.PRICE_ASK)
            {
                rowData["sctotal"] = CarpaClient.FormatData.FormatTotal(
                    rowData.GetHashObject<decimal>("qty", 0) * rowData.GetHashObject<decimal>("scprice", 0));

                // On an ask bill the gain is reference amount minus discounted amount. For qty 10,
                // scprice 5 and discounttotal 40, sctotal is 50 and pregain is 10. It reads the
                // sctotal that was just written.
                rowData["pregain"] = rowData.GetHashObject<decimal>("sctotal", 0) -
                    rowData.GetHashObject<decimal>("discounttotal", 0);
            }
            else if (VchModel.VchType == VchType.PRICE_QUOTE)
            {
                rowData["sctotal"] = CarpaClient.FormatData.FormatTotal(
                    rowData.GetHashObject<decimal>("qty", 0) * rowData.GetHashObject<decimal>("scprice", 0));

                // The sign is reversed for quotes, so the same row gives pregain -10: the
                // discounted amount minus the reference amount.
                rowData["pregain"] = rowData.GetHashObject<decimal>("discounttotal", 0) -
                    rowData.GetHashObject<decimal>("sctotal", 0);
            }
        }

        /// <summary>
        /// 重新构建表头值
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public override IHashObject RebuildBillIndex(IHashObject data)
        {
            // Both labels are sent so the saved header carries the captions shown for the person
            // and price fields.
            data["etypecation"] = this.Form.Etype.Label;
            data["ckpricecation"] = this.Form.CkPrice.Label;

            data["mode"] = PageParams.GetValue<string>("mode", string.Empty);
            data["vchcode"] = VchModel.VchCode;
            // The bill date is converted to a DateTime and reduced to its date part before
            // sending.
            data["date"] = CarpaClient.FormatData.DateTimeToDate(Convert.ToDateTime(VchModel.BillDate));
            data["number"] = VchModel.BillNumber;
            data["begindate"] = this.Form.StartDate.Text;
            data["enddate"] = this.Form.EndDate.Text;
            data["deptid"] = VchModel.DtypeID;
            data["etypeid"] = VchModel.EtypeID;
            // This is the creator ID captured in InitTitle, not a field of VchModel.
            data["inputno"] = inputID;
            data["btypeid"] = VchModel.BtypeID;
            data["linker"] = this.Form.LinkMan.Text;
            data["linktel"] = this.Form.LinkPhone.Text;
            data["state"] = this.Form.StatusType.SelectedIndex;
            // The price source is sent as the selected item's Value, and pricename as its Text.
            data["price"] = this.Form.CkPrice.Items[this.Form.CkPrice.SelectedIndex].Value;
            data["vchmode"] = VchModel.VchType == VchType.PRICE_ASK ? "Ask" : "Quote";
            data["pricename"] = this.Form.CkPrice.Items == null ? string.Empty : this.Form.CkPrice.Items[this.Form.CkPrice.SelectedIndex].Text;
            // Ask bills are sent as 998 and "Ask". Any other type is sent as 999 and "Quote".
            data["vchtype"] = VchModel.VchType == VchType.PRICE_ASK ? 998 : 999;
            data["comment"] = this.Form.Mtype.Text;
            data["macaddress"] = AppUtilsClient.MacAddress;
            // The header carries an empty olddata entry, unlike the detail rows, which read
            // theirs.
            data["olddata"] = null;
            return data;
        }

        /// <summary>
        /// 重新构造表体数据
        /// </summary>
        /// <param name="detail"></param>
        /// <returns></returns>
        public override IHashObject RebuildBillDetails(IHashObject detail)
        {
            // The base result is expected to hold the grid row under "olddata". Every field below
            // is copied from it and formatted.
            detail = base.RebuildBillDetails(detail);
            IHashObject oldData = detail.GetValue<IHashObject>("olddata");

            // The page mode is also stored inside the row data itself.
            oldData["mode"] = PageParams.GetValue<string>("mode", string.Empty);

            detail["vchcode"] = VchModel.VchCode;
            // The current bill code is written to both vchcode and bakvchcode.
            detail["bakvchcode"] = VchModel.VchCode;

            detail["ptypeid"] = oldData.GetValue<string>("ptypeid", string.Empty);
            detail["unit"] = oldData.GetValue<string>("unit", "0");
            detail["qty"] = CarpaClient.FormatData.FormatQty(oldData.GetHashObject<decimal>("qty", 0));
            // The row's price and total are renamed to aqprice and aqtotal. The reference and
            // discount values keep their own names.
            detail["aqprice"] = CarpaClient.FormatData.FormatPrice(oldData.GetHashObject<decimal>("price", 0));
            detail["aqtotal"] = CarpaClient.FormatData.FormatTotal(oldData.GetHashObject<decimal>("total", 0));
            detail["scprice"] = CarpaClient.FormatData.FormatPrice(oldData.GetHashObject<decimal>("scprice", 0));
            detail["sctotal"] = CarpaClient.FormatData.FormatTotal(oldData.GetHashObject<decimal>("sctotal", 0));
            detail["discount"] = CarpaClient.FormatData.FormatDiscount(oldData.GetHashObject<decimal>("discount", 0));
            detail["discountprice"] = CarpaClient.FormatData.FormatPrice(oldData.GetHashObject<decimal>("discountprice", 0));
            detail["discounttotal"] = CarpaClient.FormatData.FormatTotal(oldData.GetHashObject<decimal>("discounttotal", 0));
            detail["comment"] = string.Empty;
            detail["szstring"] = string.Empty;
            // The state text from the "pstutas" column is converted to its integer form for
            // "pstatus". An empty value is passed when the column is blank.
            detail["pstatus"] = AppUtilsClient.BillStateToInt(oldData.GetValue<string>("pstutas", string.Empty));


            return detail;
        }

        /// <summary>
        /// 校验通过后的保存操作
        /// </summary>
        /// <param name="data"></param>
        /// <param name="vchType"></param>
        /// <remarks></remarks>
        public override bool SaveAfterBillCheck(IHashObject data, VchType vchType)
        {
            // No ask/quote-specific step is added; saving goes entirely through the base
            // check-and-save path.
            return base.SaveAfterBillCheck(data, vchType);
        }
        #region 其他
        public void scPriceColumn_Change(object sender, ColumnChangeEventArgs e)
        {
            var rowData = e.RowData as IHashObject;
            if (rowData == null) return;

            // scprice is multiplied by qty. An edit of scprice whose product exceeds 1,000,000,000
            // is rejected.
            decimal startValue = rowData.GetHashObject<decimal>("scprice", 0);
            decimal endValue = rowData.GetHashObject<decimal>("qty", 0);
            // For example, scprice 200,000,000 with qty 6 gives 1,200,000,000. The old value is
            // restored, the row is pushed back, a message is shown, and no totals are
            // recalculated.
            if (e.Column.DataField == "scprice" && startValue * endValue > 1000000000)
            {
                rowData["scprice"] = e.OldValue;
                Form.Grid.ModifySelectedRowData(rowData);
                GraspMessageBox.Show("运算结果参考金额列超过允许的值，系统将自动还原为修改前的值！");
                return;
            }

            // Accepted edits recompute sctotal and pregain and write them to the selected row.
            CalcCkTotal(rowData);
            Form.Grid.ModifySelectedRowData(rowData);
        }
        #endregion
    }
}
