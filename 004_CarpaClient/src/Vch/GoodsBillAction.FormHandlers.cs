using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Plug;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    /// <summary>
    /// The handlers the goods-bill forms wire and no file holds. A row handler recalculates the
    /// edited row through GridCalcRunner as the written handlers do (the n-prefixed fields are the
    /// original-currency amounts, curm- the measure-unit prices); a button hands on to the runner
    /// or page its name points to.
    /// </summary>
    public abstract partial class GoodsBillAction<TForm, TService> : BillBaseAction<TForm, TService>, IGoodsService
        where TForm : Form
        where TService : GoodsBillServiceProxy
    {
        #region 表体计算

        /// <summary>辅助计量数量改变</summary>
        public virtual void doMQtyChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.MQtyChange);
        }

        /// <summary>辅助单位数量改变：基本数量为辅助单位数量×比率，再按数量重算</summary>
        public void doNQtyChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, row =>
            {
                decimal rate = row.GetValue<decimal>("unitrate", 0);
                decimal? nqty = row.GetValue<decimal?>("nqty", null);
                if (rate == 0 || nqty == null) return;
                row["qty"] = nqty * rate;
                GridCalcRunner._calcMQty(row);
                GridCalcRunner.NewQtyChange(row);
                GridCalcRunner.SetAssistantUnit(row);
            });
        }

        /// <summary>辅助单位比率改变：重算辅助单位数量</summary>
        public void doUnitRateChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, row =>
            {
                GridCalcRunner._calcNQty(row);
                GridCalcRunner.SetAssistantUnit(row);
            });
        }

        /// <summary>原币含税单价改变</summary>
        public void doCurmTaxPriceChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.CurmTaxPriceChange);
        }

        /// <summary>原币基本单位单价改变</summary>
        public void doNSalePriceChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.NSalePriceChange);
        }

        /// <summary>原币金额改变</summary>
        public void doNSaleTotalChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.NSaleTotalChange);
        }

        /// <summary>原币折后金额改变</summary>
        public void doNTotalChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.NTotalChange);
        }

        /// <summary>原币价税合计改变</summary>
        public void doNTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, GridCalcRunner.NTaxTotalChange);
        }

        /// <summary>原币税额改变：本币税额随之，价税合计为折后金额加税额(同组合品的分摊)</summary>
        public void doNTaxMoneyChange(object sender, ColumnChangeEventArgs e)
        {
            CalcEditedRow(sender, e, row =>
            {
                GridCalcRunner.NTaxMoneyChange(row);
                row["ntaxtotal"] = row.GetValue<decimal>("ntotal", 0) + row.GetValue<decimal>("ntaxmoney", 0);
                GridCalcRunner.NTaxTotalChange(row);
            });
        }

        /// <summary>税率改变</summary>
        public void doTaxChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doTaxChange(sender, e);
        }

        /// <summary>折扣金额改变</summary>
        public void doDiscountTotalChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doDiscountTotalChange(sender, e);
        }

        #endregion

        #region 表体库存

        /// <summary>自由项改变：重取该行的可用库存</summary>
        public void doItemChange(object sender, ColumnChangeEventArgs e)
        {
            RefreshEditedRowAccount(e);
        }

        /// <summary>批号改变：重取该行的可用库存</summary>
        public void doGoodsNumberChange(object sender, ColumnChangeEventArgs e)
        {
            RefreshEditedRowAccount(e);
        }

        /// <summary>有效期改变：重取该行的可用库存</summary>
        public void doValidDateChange(object sender, ColumnChangeEventArgs e)
        {
            RefreshEditedRowAccount(e);
        }

        /// <summary>生产日期改变：重取该行的可用库存</summary>
        public void doProduceDateInfoChange(object sender, ColumnChangeEventArgs e)
        {
            RefreshEditedRowAccount(e);
        }

        /// <summary>货位改变：重取该行的可用库存</summary>
        public void doCargoInfoChange(object sender, ColumnChangeEventArgs e)
        {
            RefreshEditedRowAccount(e);
        }

        /// <summary>自由项改变(商品只有唯一货位的单据)：重新填写货位，再重取可用库存</summary>
        public void doItemChangeForOnlyCargo(object sender, ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            currentGrid = e.Column.OwningGrid;
            _InitFillCargoKidByChange(row, row);
            RefreshEditedRowAccount(e);
        }

        private void RefreshEditedRowAccount(ColumnChangeEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            DataGrid grid = e.Column.OwningGrid;
            if (row == null || grid == null) return;
            ClientBillUtils.doGetAccount(Pack, grid, row);
            grid.ModifyRowData(e.RowIndex, row, true);
        }

        /// <summary>刷新表体各行的可用库存</summary>
        public void DoRefreashAccountQty(object sender, EventArgs e)
        {
            foreach (DataGrid grid in new DataGrid[] { Pack.Grid, Pack.GridIn, Pack.GridOut })
            {
                if (grid != null)
                    RefreshAccount(grid);
            }
        }

        #endregion

        #region 显示

        /// <summary>无参考价权限时参考价显示为****(同服务端的 showRecPrice)</summary>
        public void doNoReferPriceText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (!Limit.LIMIT_CHECKRECPRICE && e.RowData != null)
            {
                e.Text = "****";
            }
        }

        #endregion

        #region 表单与表格

        /// <summary>表头字段或表格数据改变：单据已修改</summary>
        public void doDataChange(object sender, EventArgs e)
        {
            if (sender is DataGrid)
                OnGridDataChange(sender);
            else
                doFormChange(sender, e);
        }

        /// <summary>新增一行：缺省值与表头仓库</summary>
        public void doNewRecord(object sender, DataGridNewRecordEventArgs e)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            currentGrid = sender as DataGrid ?? currentGrid;
            _initDetailData(row);
            _FillRowKinfo(row);
        }

        /// <summary>离开一行前：没有商品编号或名称的行清空(同价格表、POS信息的表格)</summary>
        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            DataGrid grid = sender as DataGrid;
            IHashObject row = grid == null ? null : grid.SelectedRowData;
            if (row == null || row.Count == 0) return;
            if (string.IsNullOrEmpty(row.GetValue<string>("usercode")) || string.IsNullOrEmpty(row.GetValue<string>("fullname")))
                grid.ClearSelectedRowData();
        }

        /// <summary>行删除之后</summary>
        public void doRowDeleted(object sender, EventArgs e)
        {
            Grid_RowDeleted(sender, e);
        }

        /// <summary>自定义列的配置保存前：先保存表格中正在编辑的数据</summary>
        public void SaleBillAction_BeforeNotifyConfig(object sender, EventArgs e)
        {
            Column column = sender as Column;
            DataGrid grid = column == null ? null : column.OwningGrid;
            if (grid != null)
                grid.DataSource = grid.SaveData();
        }

        #endregion

        #region 按钮

        /// <summary>多选商品：选中的商品各成一行</summary>
        public void doMultQueryPtype(object sender, EventArgs e)
        {
            MultPtypeRunner.Run(Pack, sender, e, ToRowData);
        }

        /// <summary>查看往来余额</summary>
        public void doShowBalance(object sender, EventArgs e)
        {
            ButtonClickRunner.doShowBalance();
        }

        /// <summary>调入原单</summary>
        public void doOldBill(object sender, EventArgs e)
        {
            ButtonClickRunner.doOldBill();
        }

        /// <summary>信用额度查询</summary>
        public void doArlimtQuery(object sender, EventArgs e)
        {
            ButtonClickRunner.doArlimtQuery();
        }

        /// <summary>录入赠品单</summary>
        public void doInputGiveBill(object sender, EventArgs e)
        {
            GiveBillRuuner.doInputGiveBill();
        }

        /// <summary>查看关联的赠品单</summary>
        public void doQueryGiveBill(object sender, EventArgs e)
        {
            GiveBillRuuner.doQueryGiveBill();
        }

        /// <summary>对照码录入</summary>
        public void DoContrastEnter(object sender, EnterPressEventArgs e)
        {
            EntryCodeRunner.DoContrastEnter(sender, e);
        }

        /// <summary>对照码</summary>
        public void DoContrastClick(object sender, EventArgs e)
        {
            EntryCodeRunner.DoContrastClick(sender, e);
        }

        /// <summary>
        /// 修改已审核的单据：打开单据修改(BillIndexAuditXgAction，同实物单据审核的修改)，确定后重新载入单据。
        /// </summary>
        public void doModiBill(object sender, EventArgs e)
        {
            int billnumberid = Convert.ToInt32(Pack.BillNumberId.Value);
            PageAction action = ObjectFactory.Create<PageAction>(typeof(BillIndexAuditXgAction));
            action.PageParams["billnumberid"] = billnumberid;
            action.PageParams["billdate"] = Pack.BillDate == null ? null : Pack.BillDate.Value;
            action.PageParams["billtype"] = (int)Pack.BillType;
            action.PageParams["stypeid"] = Pack.Subsite == null ? null : Pack.Subsite.Value;
            action.PageParams["havevoucher"] = Service.CheckBillIsHaveVoucher(billnumberid);
            action.ExecuteModal();
            action.Form.Ok += (s, a) => Pack.Form.Refresh();
        }

        /// <summary>
        /// 红冲单据：打开单据红冲(BillIndexAuditRedWordAction，同实物单据审核的红冲)，确定后重新载入单据。
        /// </summary>
        public void doRedWord(object sender, EventArgs e)
        {
            IHashObject data = (Pack.Form.DataSource as IHashObject ?? new HashObject()).Clone();
            UIUtils.CheckError(data.GetValue<string>("redword", string.Empty) == "1" || data.GetValue<string>("redword", string.Empty) == "2", "单据已经红冲，不允许再次操作！");
            data["billnumberid"] = Pack.BillNumberId.Value;
            data["billtype"] = (int)Pack.BillType;
            PageAction action = new BillIndexAuditRedWordAction() { PageParams = data };
            action.ExecuteModal();
            action.Form.Ok += (s, a) => Pack.Form.Refresh();
        }

        #endregion
        #region 查询与快捷键

        private IHashObject SelectedGoodsRow
        {
            get
            {
                DataGrid grid = currentGrid ?? Pack.Grid ?? Pack.GridOut ?? Pack.GridIn;
                return grid == null ? null : grid.SelectedRowData;
            }
        }

        private string HeadValue(EditBase edit)
        {
            return edit == null || edit.Value == null ? string.Empty : edit.Value.ToString();
        }

        /// <summary>商品的往来单位近期业务(StatUtils)</summary>
        public void doShowVkInfo(object sender, EventArgs e)
        {
            new CarpaClient.QP.Stat.StatUtils().doShowVkInfo(SelectedGoodsRow, Form, HeadValue(Pack.Btype), ((int)Pack.BillType).ToString(), HeadValue(Pack.Subsite));
        }

        /// <summary>商品的往来历史业务(StatUtils)</summary>
        public void doShowHisSaleInfo(object sender, EventArgs e)
        {
            new CarpaClient.QP.Stat.StatUtils().doShowHisSaleInfo(SelectedGoodsRow, HeadValue(Pack.Btype), Form, HeadValue(Pack.Subsite), ((int)Pack.BillType).ToString());
        }

        /// <summary>商品的历史报价(StatUtils)</summary>
        public void doHistoryBj(object sender, EventArgs e)
        {
            new CarpaClient.QP.Stat.StatUtils().doHistoryBj(SelectedGoodsRow, ((int)Pack.BillType).ToString(), HeadValue(Pack.Subsite));
        }

        /// <summary>商品的虚拟库存询价(StatUtils)</summary>
        public void doHistoryKcXj(object sender, EventArgs e)
        {
            new CarpaClient.QP.Stat.StatUtils().doHistoryKcXj(SelectedGoodsRow, ((int)Pack.BillType).ToString(), HeadValue(Pack.Subsite));
        }

        /// <summary>单据说明(StatUtils)</summary>
        public void doBtnExplain(object sender, EventArgs e)
        {
            new CarpaClient.QP.Stat.StatUtils().doBtnExplain();
        }

        /// <summary>附件：上传、查看单据的附件(同调拨单)，上传后单据已修改</summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            Button btnUpFile = Pack.Form.FindControl<Button>("btnUpFile");
            if (btnUpFile == null || !btnUpFile.IsVisible || !btnUpFile.IsEnabled) return;
            IHashObject initData = new HashObject();
            initData["readonly"] = Convert.ToString(Pack.hdnGridReadOnly.Value);
            initData["billtype"] = Pack.BillTypeEdit.Value;
            initData["billindextype"] = 0;
            initData["billnumberid"] = Pack.BillNumberId.Value;
            initData["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            initData.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                IHashObject result = upAction.GetUpData;
                if (result.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Update);
                }
            };
        }

        /// <summary>仓库改变：各行改为新仓库，货位、可用库存随之更新，再按表头重取价格(同组装退货单)</summary>
        public void doSaleKtypeChange(object sender, EventArgs e)
        {
            SelectorEdit edit = sender as SelectorEdit;
            if (edit == null) return;
            ChangeGridKtype(edit);
            if (!UserConfig.mngcargospace) doChangeCargoSpace(edit);
            doChangeAccountQty(edit);
            RefreshPriceAfterHeadSelected(sender, e);
        }

        /// <summary>按成本价销售切换：各行重新取价</summary>
        public void DoCostSaleChange(object sender, EventArgs e)
        {
            if (Pack.Grid != null)
                RefreshPrice(Pack.Grid);
        }

        /// <summary>快捷键：审核(存入并过账)</summary>
        public void doAuditBill(object sender, EventArgs e)
        {
            if (Pack.VaildataSave != null && Pack.VaildataSave.IsEnabled && Pack.VaildataSave.IsVisible)
                Pack.VaildataSave.DoClick();
        }

        /// <summary>快捷键：到表格</summary>
        public void doGridFocus(object sender, EventArgs e)
        {
            if (Pack.Grid != null) Pack.Grid.Focus();
        }

        /// <summary>快捷键：调草稿</summary>
        public void doLoadDraftBill(object sender, EventArgs e)
        {
            if (Pack.LoadDraft != null && Pack.LoadDraft.IsVisible)
                Pack.LoadDraft.DoClick();
        }

        /// <summary>快捷键：选价格类型</summary>
        public void doSelPrice(object sender, EventArgs e)
        {
            if (Pack.PriceType != null && Pack.PriceType.IsVisible && Pack.PriceType.IsEnabled)
                Pack.PriceType.Focus();
        }

        /// <summary>快捷键：信用额度</summary>
        public void doXyed(object sender, EventArgs e)
        {
            IControl query = Pack.Form.FindControl<IControl>("ArlimitQuery");
            if (query != null && query.IsVisible && query.IsEnabled)
                doArlimtQuery(sender, e);
        }

        /// <summary>快捷键：往来余额</summary>
        public void doGetBtypeArAp(object sender, EventArgs e)
        {
            IControl balance = Pack.Form.FindControl<IControl>("ShowBalance");
            if (balance != null && balance.IsVisible && balance.IsEnabled)
                doShowBalance(sender, e);
        }

        /// <summary>快捷键：到扣率(表头折扣)</summary>
        public void doKlFocus(object sender, EventArgs e)
        {
            if (Pack.Discount != null && Pack.Discount.IsVisible && Pack.Discount.IsEnabled)
                Pack.Discount.Focus();
        }

        /// <summary>快捷键：到搜索框</summary>
        public void doSsFocus(object sender, EventArgs e)
        {
            TextEdit query = Pack.Form.FindControl<TextEdit>("QueryFilter");
            if (query != null && query.IsVisible && query.IsEnabled)
                query.Focus();
        }

        // The keys below do nothing on a goods bill, as on the inner-stock bill that states them
        // (InnerInStockTranAction's doPjtm, doTmdh, doTmdy, doJjfx).
        public void doPjtm(object sender, EventArgs e)
        {
        }

        public void doTmdh(object sender, EventArgs e)
        {
        }

        public void doTmdy(object sender, EventArgs e)
        {
        }

        public void doJjfx(object sender, EventArgs e)
        {
        }

        #endregion
            #region 资料与历史

        /// <summary>
        /// 商品详细资料：选中行的商品在商品资料页打开（SaleOrderBillAction、BuyBillAction 的同名方法）。
        /// </summary>
        public void DoPtypeDetailClick(object sender, EventArgs e)
        {
            var data = Pack.Grid.SelectedRowData;
            UIUtils.CheckError(!(data != null && data.ContainsKey("typeid")) || data["typeid"].ToString() == "", "没有选中商品！");
            data["ifptypedetail"] = "1";
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.Base.PtypeEditAction));
            data.CopyTo(action.PageParams);
            action.ExecuteModal();
        }

        /// <summary>
        /// 往来单位详细资料（SaleOrderBillAction 的同名方法）。
        /// </summary>
        public void DoBtypeDetailClick(object sender, EventArgs e)
        {
            string laccount = Convert.ToString(Pack.Btype.Value);
            UIUtils.CheckError(laccount == null || laccount == "", "没有选中往来单位！");
            new CarpaClient.Base.BaseUtilsClient((CarpaClient.Base.BaseIntf)null).doEdit(Pack.Form, "B", laccount, false, "", "3");
        }

        /// <summary>
        /// 查看选中商品的历史订单（SaleOrderBillAction 的同名方法）。
        /// </summary>
        public void doHistoryOrder(object sender, EventArgs e)
        {
            var data = Pack.Grid.SelectedRowData;
            UIUtils.CheckError(!(data != null && data.ContainsKey("typeid")) || data["typeid"].ToString() == "", "没有选中商品！");
            var action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Vch.SelectHistoryOrderBillAction));
            data["billtype"] = Pack.BillTypeEdit.Value.ToString();
            data.CopyTo(action.PageParams);
            action.PageParams["stypeid"] = Pack.Subsite.Value;
            action.ExecuteModal();
        }

        #endregion

        #region 单据助手

        /// <summary>
        /// 单据助手下拉菜单：读取是否允许调价（ServerContext priceadjust），不允许时不做别的
        /// （CombinationSaleBillAction 的同名方法）。
        /// </summary>
        public void DoDropDownMenuClick(object sender, EventArgs e)
        {
            var _isAllowModify = Convert.ToBoolean(this.ServerContext["priceadjust"]);
            if (_isAllowModify == false)
            {
            }
        }

        /// <summary>
        /// 价格调整：打开价格调整(Common.PriceAdjustAction)，带上单据类型、分支机构、币种和各行的商品、单位与
        /// 原币单价(curmsaleprice、curmdiscountprice、curmtaxprice，逗号相连，它按所选的新价格取原价)；确定后它
        /// 返回的价格按行的顺序写入所选的单价列，再按该列改变的计算重算各行。
        /// </summary>
        public void doPriceAdjust(object sender, EventArgs e)
        {
            XWGrid grid = Pack.Grid;
            string[] priceFields = { "curmsaleprice", "curmdiscountprice", "curmtaxprice" };
            var rowIndexes = new List<int>();
            var typeids = new List<string>();
            var unitids = new List<string>();
            var prices = new Dictionary<string, List<string>>();
            foreach (string field in priceFields)
                prices[field] = new List<string>();
            for (int j = 0; j < grid.RecordCount; j++)
            {
                IHashObject row = grid.FindRowData(j);
                if (row == null || string.IsNullOrEmpty(row.GetValue<string>("typeid")))
                    continue;
                rowIndexes.Add(j);
                typeids.Add(row.GetValue<string>("typeid"));
                unitids.Add(row.GetValue<string>("unitid", string.Empty));
                foreach (string field in priceFields)
                    prices[field].Add(row.GetValue<string>(field, string.Empty));
            }

            var action = ObjectFactory.Create<CarpaClient.Common.PriceAdjustAction>(typeof(CarpaClient.Common.PriceAdjustAction));
            action.PageParams["billtype"] = (int)Pack.BillType;
            action.PageParams["typeids"] = string.Join(",", typeids.ToArray());
            action.PageParams["unitid"] = string.Join(",", unitids.ToArray());
            action.PageParams["stypeid"] = Pack.Subsite == null ? null : Pack.Subsite.Value;
            if (Pack.Currency != null && Pack.Currency.Value != null)
                action.PageParams["cid"] = Pack.Currency.Value;
            foreach (string field in priceFields)
                action.PageParams[field] = string.Join(",", prices[field].ToArray());
            action.ExecuteModal();
            action.Form.Ok += (s, a) =>
            {
                IList newPrices = action.Form.returndata.Value as IList;
                string priceField = action.Form.SaveData().GetValue<string>("newpricetype");
                if (newPrices == null || string.IsNullOrEmpty(priceField))
                    return;
                for (int i = 0; i < rowIndexes.Count && i < newPrices.Count; i++)
                {
                    IHashObject row = grid.FindRowData(rowIndexes[i]);
                    if (row == null || newPrices[i] == null)
                        continue;
                    row[priceField] = Convert.ToDecimal(newPrices[i]);
                    // 同单价列的 Change：doCurmSalePriceChange、doCurmDiscountPriceChange、doCurmTaxPriceChange
                    if (priceField == "curmdiscountprice")
                        GridCalcRunner.CurmDiscountPriceChange(row);
                    else if (priceField == "curmtaxprice")
                        GridCalcRunner.CurmTaxPriceChange(row);
                    else
                        GridCalcRunner.CurmSalePriceChange(row);
                    grid.ModifyRowData(rowIndexes[i], row, true);
                }
            };
        }

        /// <summary>
        /// 整单折扣：ShowAllDiscount 中的折扣写入各行，按表格折扣改变的计算重算各行(GridCalcRunner._doChangeBillDiscount，
        /// 同表头折扣改变)；为空或为0时不改，同 doChangeBillDiscount。
        /// </summary>
        public void doAllDiscount(object sender, EventArgs e)
        {
            string discount = Pack.ShowAllDiscount == null ? null : Pack.ShowAllDiscount.Text;
            if (string.IsNullOrEmpty(discount) || discount == "0")
                return;
            GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(discount));
        }

        #endregion

        #region 组合商品

        /// <summary>
        /// 删除上表体的组合商品时，下表体同一组合（pindexid）的商品一起删除；下表体删空后往来单位、结算单位与
        /// 分支机构又可选。券单商品在整单退货设置下不删（CombinationSaleBackBillAction 的同名方法）。
        /// </summary>
        public void doGridCombinationRowDeleted(object sender, EventArgs e)
        {
            IHashObject RD = Pack.GridCombination.SelectedRowData;
            if (RD != null)
            {
                if (RD.GetValue<int>("hascoupon") == 1 && UserConfig.USECOUPONBILLBACKALL)
                {
                    return;
                }
                string saveData = RD.GetValue<string>("pindexid");
                IList Datasource = Pack.Grid.SaveData();
                IList afterDatasource = new HashObjectList();
                foreach (IHashObject gridRow in Datasource)
                {
                    if (gridRow == null || gridRow.Count <= 0) continue;
                    if (!gridRow.GetValue<string>("pindexid", "").Equals(saveData))
                    {
                        afterDatasource.Add(gridRow);
                    }
                }
                Pack.Grid.DataSource = afterDatasource;
                if (afterDatasource.Count == 0)
                {
                    Pack.Subsite.IsReadOnly = false;
                    Pack.Btype.IsReadOnly = false;
                    Pack.Denominated.IsReadOnly = false;
                }
            }
        }

        /// <summary>
        /// 下表体的商品清掉所属组合商品时，它离开原组合：得到自己的 pindexid，原组合按剩下的商品重算
        /// （CombinationSaleBackBillAction 的同名方法）。
        /// </summary>
        public void doCombinationPtypeChange(object sender, EventArgs e)
        {
            IHashObject normalGridSelected = Pack.Grid.SelectedRowData;
            if (normalGridSelected == null || normalGridSelected.Count <= 0) return;
            if (string.IsNullOrEmpty(normalGridSelected.GetValue<string>("combinationptypeid")))
            {
                string oldPindex = normalGridSelected.GetValue<string>("pindexid", string.Empty);
                normalGridSelected["combinationptypeid"] = "";
                normalGridSelected["combinationpfullname"] = "";
                normalGridSelected["pindexid"] = normalGridSelected.GetValue<string>("typeid") + "_" + (Pack.Grid.SelectedRowIndex + 1) + "_" + DateTime.Now.ToString("yyyyMMddHHmmssfff");
                Pack.Grid.ModifySelectedRowData(normalGridSelected);
                if (string.IsNullOrEmpty(oldPindex)) return;
                CombinationCalcRunner.PtypeTaxTotalChange(oldPindex, true);
                Pack.Grid.ClearSelectedRowData();
            }
        }

        /// <summary>
        /// 券单的商品在整单退货设置下只能一起删除（CombinationSaleBackBillAction 的同名方法）。
        /// </summary>
        public void DoRowDeleting(object sender, DataGridRowDeletingEventArgs e)
        {
            if (e == null) return;
            if (e.RowData == null) return;
            var cur = e.RowData as IHashObject;
            if (cur.GetValue<int>("hascoupon") == 1 && UserConfig.USECOUPONBILLBACKALL)
            {
                e.Cancel = true;
            }
        }

        #endregion

        #region 双表格

        /// <summary>
        /// 出入库两个表格左上角的标题：入库表格（GridIn）为“入库”，另一个为“出库”（SaleGoodsExchangeBillAction、
        /// RepairSelfBillAction 的同名方法）。
        /// </summary>
        public void DoLeftCornerHeaderRendering(object sender, DataGridLeftCornerHeaderRenderingEventArgs e)
        {
            string gridName = (sender as DataGrid).Name;
            Label label = new Label();
            label.Text = gridName == "GridIn" ? "入库" : "出库";
            label.FontSize = 14;
            label.BoldFont = true;
            label.Name = "lbcp" + gridName;
            e.Content = label;
        }

        #endregion

        #region 单价选择

        /// <summary>
        /// 双击售价栏选择预设售价：没有售价选择权限、期初单据、表格或售价栏只读、行无商品或为赠品时不选
        /// （SendBackBillAction 的同名方法）。
        /// </summary>
        public void doSelectPrice(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_SALEPRCECHOISE) return;
            if (PageParams.GetValue<string>("isini") == "1") return;
            if (Pack.Grid.IsReadOnly) return;
            if (Pack.Grid.Columns["curmsaleprice"].IsReadOnly) return;
            IHashObject rowData = Pack.Grid.SelectedRowData;
            if (rowData == null || !rowData.ContainsKey("typeid")) return;
            if (rowData.GetValue<string>("isgift") == "1") return;
            ClientBillUtils.SelecteSalePrePriceType(Pack.Grid, Pack, GridCalcRunner);
        }

        #endregion

        #region 优惠

        /// <summary>
        /// 优惠金额改变：先存表头再算优惠后金额（BuyBillAction、CombinationSaleBackBillAction 的同名方法）。
        /// </summary>
        public void doPreferenceChange(object sender, EventArgs e)
        {
            Pack.Form.SaveData(true);
            doCalAfterPreference();
        }

        /// <summary>
        /// 列求和改变：重算优惠后金额（BuyBillAction、CombinationSaleBackBillAction 的同名方法）。
        /// </summary>
        public void doSummaryChanged(object sender, EventArgs e)
        {
            doCalAfterPreference();
        }

        /// <summary>
        /// 优惠后金额 = 表格含税金额合计 - 优惠金额，按金额精度取舍；没有合计时置空。没有这些控件或栏的
        /// 单据不算（CombinationSaleBackBillAction 的同名方法）。
        /// </summary>
        protected void doCalAfterPreference()
        {
            IHashObject FormDate = (IHashObject)Pack.Form.DataSource;
            if (Pack.Form.FindControl<NumberEdit>("Preference") == null) return;
            DataGrid grid = Pack.Form.FindControl<DataGrid>("Grid");
            if (grid.FindColumn("ntaxtotal") == null) return;
            decimal? preference = FormDate.GetValue<decimal?>("npreferencemoney", 0);
            decimal? sumOfGrid = grid.FindColumn("ntaxtotal").SummaryValue;
            if (Pack.Form.FindControl<NumberEdit>("AfterPreference") == null) return;
            if (!sumOfGrid.HasValue)
                FormDate["afterpreference"] = "";
            else
                FormDate["afterpreference"] = Math.roundTo(sumOfGrid - preference, DigitConfig.GetRountDigit(DigitType.Total));
            Pack.Form.FindControl<NumberEdit>("AfterPreference").Value = FormDate["afterpreference"];
        }

        #endregion

        #region 库存与只读

        /// <summary>
        /// 刷新虚拟库存：表格每行的账面数量与虚拟库存一次批量重取（MultRowDataAccountQtyAndVirtualStockQty），
        /// 按原行序放回表格。
        /// </summary>
        public void RefreshVirtualStock(object sender, EventArgs e)
        {
            DataGrid grid = Pack.Grid ?? Pack.GridOut;
            if (grid == null) return;
            HashObjectList rows = new HashObjectList();
            foreach (IHashObject row in grid.SaveData())
                rows.Add(row);
            List<IHashObject> inputs = new List<IHashObject>();
            for (int i = 0; i < rows.Count; i++)
                inputs.Add(rows[i]);
            HashObjectList results = MultRowDataAccountQtyAndVirtualStockQty(rows);
            // The helper hands back the rows it settled itself (the same objects) first, then the
            // server's rows in the order they were asked for: each goes back to its row's place.
            int settled = 0;
            while (settled < results.Count && inputs.Exists(row => ReferenceEquals(row, results[settled])))
                settled++;
            List<IHashObject> local = new List<IHashObject>();
            for (int i = 0; i < settled; i++)
                local.Add(results[i]);
            int next = settled;
            IList ordered = new List<object>();
            foreach (IHashObject row in inputs)
            {
                if (local.Exists(item => ReferenceEquals(item, row)) || next >= results.Count)
                    ordered.Add(row);
                else
                    ordered.Add(results[next++]);
            }
            grid.DataSource = ordered;
        }

        /// <summary>
        /// 辅助单位栏（unitrate、nqty、nunit）只在行有辅助单位时可编辑（RepairSendBillAction 的同名方法）。
        /// </summary>
        protected void UnitrateReadonly(DataGridCellBeginEditEventArgs e)
        {
            if (e.Column.DataField != "unitrate" && e.Column.DataField != "nqty" && e.Column.DataField != "nunit") return;
            IHashObject rowData = ((e.RowData ?? new HashObject()) as IHashObject);
            if (rowData == null) return;
            if (!rowData.ContainsKey("nunit") || string.IsNullOrEmpty(rowData.GetValue<string>("nunit", string.Empty))) e.Cancel = true;
        }

        /// <summary>
        /// 自由项只读：自由项栏（itemid）只在行有自由项（customitemid、customitemfrom 或 customitemname）时可编辑
        /// （EshopGoodsBaseInfoDetailAction 的同名方法）。
        /// </summary>
        protected void CustomItemsReadOnly(DataGridCellBeginEditEventArgs e, DataGrid grid)
        {
            IHashObject row = e.RowData as IHashObject;
            if (row == null) return;
            if (!AppUtils.CheckExists(e.Column.DataField, "itemid")) return;
            if (!string.IsNullOrEmpty(row.GetValue<string>("customitemid")) || !string.IsNullOrEmpty(row.GetValue<string>("customitemfrom"))
                || !string.IsNullOrEmpty(row.GetValue<string>("customitemname")))
                return;
            e.Cancel = true;
        }

        #endregion
    }
}
