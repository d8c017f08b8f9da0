#region

using System;
using SelneFen.Vch;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using Carpa.Collections;
using Carpa.Net;
using Carpa.Silverlight;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;

using CarpaClient.Plug;
using CarpaClient.Common;
using CarpaClient.Utils;
using CarpaClient.Vch.PriceRules;

using CarpaServer;
using CarpaServer.Common;
using CarpaServer.Vch.Proxy;

using Enumerable = System.Linq.Enumerable;

#endregion

namespace CarpaClient.Vch
{
    /// <summary>
    /// 暂估退货单 (page ~/Vch/AppraisalBackBill.gaml, bill type 401; menu LIMIT_BUYBILL_TEMPESBACKBILL):
    /// the estimated-stock side of the purchase return (BuyBackBillAction), whose form wires the
    /// same handlers; its proxy loads the old bills through LoadOldAppBackBill. Its form has no
    /// payment term, after-discount total or cash-in box, so the twin's lines on those controls
    /// are not here (the after-discount total is the goods bill's own).
    /// </summary>
    public class AppraisalBackBillAction : GoodsBillAction<AppraisalBackBillForm, AppraisalBackBillServiceProxy>
    {
        #region constructor

        public AppraisalBackBillAction(AppraisalBackBillForm form)
            : base(form)
        {
        }

        public AppraisalBackBillAction()
        {
        }

        protected override AppraisalBackBillForm CreateForm()
        {
            return GamlReader.LoadForm<AppraisalBackBillForm>("Vch/AppraisalBackBill.gaml");
        }
        #endregion

        #region logic events

        #region Initialize

        public override void Initialize()
        {
            base.Initialize();

            ((BaseTypeSelector)Form.Btype.Selector).AfterEnterPress = this.doBtypeSelectorEnterPress;


            // On a loaded draft that already has a branch, branch and supplier are locked unless
            // the server context allows changing it.
            if (!string.IsNullOrEmpty(Convert.ToString(Form.Subsite.Value)) && Pack.BillType.isLoadBillDraft() &&
                !(bool)ServerContext["IfStypeCanModify"])
            {
                Pack.Subsite.IsReadOnly = true;
                Pack.Btype.IsReadOnly = true;
            }
            Form.Grid.RowDeleting += new EventHandler<DataGridRowDeletingEventArgs>(Grid_RowDeleting);

            // The price handler is created after base initialisation, because it depends on Pack
            // and GridCalcRunner.
            PriceHandler = BuyPriceHandlerFacotry.Default.Create(Pack, GridCalcRunner);
        }

        #endregion
        protected override void InitlizeIniBill()
        {
            // Only when isini is exactly "1" does the form switch to the opening, unsettled return
            // layout.
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                base.InitlizeIniBill();
                // A throwaway button stands in when LoadBuyBill is missing, so hiding it never
                // throws.
                var wfd = ((Form.FindControl<Button>("LoadBuyBill")) ?? new Button());
                wfd.IsVisible = false;

                Pack.Grid.Columns["completeqty"].IsVisible = true;
                Form.Title = "期初未结算暂估退货单";
                Pack.lblTitle.Text = "期初未结算暂估退货单";
                // Import remains visible only if it already was and the user has opening-bill
                // import permission.
                Form.Import.IsVisible = Form.Import.IsVisible && Limit.LIMIT_INI_BILLS_IMPORT;
                (Form.Grid.FindColumn("goodsnumber") as XWSelectorColumn).AllowHandInput = true;
                Form.IsNeedTransport.IsVisible = false;
            }
        }

        #region 明细行初始数据

        protected override void _initDetailData(IHashObject data)
        {
            var billData = (IHashObject)Form.DataSource;
            data["tax"] = billData.GetValue<decimal?>("tax");
            data["discount"] = billData.GetValue<decimal?>("discount");
            // -1 marks a line that is not linked to any order.
            data["orderid"] = -1;
            data["isunittwo"] = 0;
            // A new line starts on the base unit with a rate of 1.
            data["unitrate"] = 1;
            data["ifserial"] = 0;
            data["serial"] = "";
            data["unitone"] = "";
            data["unittwo"] = "";
            data["inputcostprice"] = 0;
            data["oldid"] = null;
            data["oldbillnumberid"] = null;
        }

        #endregion
        #region UI

        public override void _refreshUI()
        {
            AppraisalBackBillForm fm = Form;

            string isCLSP = fm.hdnGridReadOnly.Value.ToString();
            //true表示能修改,false表示不能修改
            bool can = isCLSP != ("1");

            // Bills opened for full modification are always editable, whatever the read-only flag
            // says.
            if (PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                can = true;
            }
            #region 状态约束
            IControl[] list = new IControl[]
                                  {
                                      fm.Tax, fm.Discount, fm.PriceType, fm.BillDate, fm.BillCode, fm.Employee,
                                      fm.Subsite,
                                      fm.Department, fm.Btype, fm.Stock, fm.Explain, fm.Comment, fm.ShowHeadDetail,
                                      fm.UserCodeOrFullName, fm.QueryFilter,
                                      fm.QueryPtype, fm.btnSendMessage, fm.LoadBuyBill,
                                      fm.LoadAuditBill, fm.LoadDraft, fm.VaildataDraft, fm.VaildataSave, fm.ImportBill,
                                      fm.PriceAdjust, fm.Currency, fm.Denominated, fm.NCompleteTotal,
                                      fm.Atypeid1CanSelect, fm.IfInvoice,
                                      fm.entryCode, fm.warehouseoutday, fm.linkAddr, fm.linkMan, fm.linkTel,
                                      fm.IsNeedTransport,fm.btnImport
                                  };
            BatchEnabled(list, can);
            // The all-lines discount button is enabled only when editing and the grid type is 2 or
            // 4, matching the types that accept a supplier discount.
            fm.btnAllDiscount.IsEnabled = (can && (UserConfig.Gridtype == 2 || UserConfig.Gridtype == 4));
            fm.btnClose.IsEnabled = !can;
            fm.Grid.IsReadOnly = !can;
            fm.auditBill.IsVisible = !can;// 如果是草稿单，审核按钮不可用
            fm.btnQueryBill.IsVisible = ((int)fm.BillNumberId.Value != -1 &&
                                      Limit.LIMIT_BILLCENTEROT_BILLCHECK);

            #endregion
            if (can) RateVisible();

            //已经修改过的单据
            if (PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                ControlUIWhenModifyPostedBill();
            }

            // Runs last so the opening-balance layout overrides the state-based settings above.
            InitlizeIniBill();
        }
        public override void _doRefresh()
        {
            AppraisalBackBillForm fm = Form;
            DataGrid grd = fm.Grid;
            grd.FindColumn("total").FooterReplaceText = null;
            grd.FindColumn("taxtotal").FooterReplaceText = null;
            grd.FindColumn("discounttotal").FooterReplaceText = null;
        }


        public override void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            base._doPtypeSelectorFillData(rowData, selectedData);
            ComputePtypePrice(rowData, selectedData);
        }

        //供应商带出默认购货折扣值
        #region Btype.Selector.AfterEnterPress
        public void doBtypeSelectorEnterPress(object sender, EnterPressEventArgs e, IHashObject result)
        {
            AppraisalBackBillForm fm = Form;
            if (result == null) return;

            SetBtypeAppend(result);


        }

        #endregion

        #region Btype.Selector.Selected
        // 供应商选择
        public void doBtypeSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            BGTypeSelector selector = (BGTypeSelector)(sender as XWSelectorEdit).Selector;
            IHashObject result = (IHashObject)selector.SelectedData;

            SetBtypeAppend(result);
        }


        private void SetBtypeAppend(IHashObject result)
        {
            IHashObject data = (IHashObject)Pack.Form.DataSource;
            NumberEdit discount = Form.Discount;

            // The supplier's purchase discount is applied only when it is non-zero and the grid
            // type is 2 or 4; other grid types keep the current discount.
            if (!AppUtils.IsNullOrZero((decimal?)((IDictionary<string, object>)result)["buyzekou"]) &&
                (((IDictionary<string, object>)data)["gridtype"].ToString() == "2" ||
                (((IDictionary<string, object>)data)["gridtype"].ToString() == "4")))
            {
                ((IDictionary<string, object>)data)[discount.DataField] = ((IDictionary<string, object>)result)["buyzekou"];
                // The stored value is set first and the recalculation runs before the control
                // value, so line totals follow the new bill discount.
                GridCalcRunner._doChangeBillDiscount(Convert.ToDecimal(((IDictionary<string, object>)result)["buyzekou"]));
                discount.Value = ((IDictionary<string, object>)result)["buyzekou"];
            }
            // 价格体系
            DropDownEdit drop = Pack.PriceType;
            // A buyprice of "0" or a missing key leaves the current price level unchanged.
            if (((IDictionary<string, object>)result).ContainsKey("buyprice") &&
                Convert.ToString(((IDictionary<string, object>)result)["buyprice"]) != "0")
            {
                //判断是否是可选的价格类型
                bool ifAlert = true;
                for (int c = 0; c < drop.ItemCount; c++)
                {
                    Galbenia.Windows.Controls.ListItem item = drop.Items[c];
                    if (item.Value.ToString() == ((IDictionary<string, object>)result)["buyprice"].ToString())
                    {
                        drop.Value = ((IDictionary<string, object>)result)["buyprice"];
                        ifAlert = false;
                    }
                }
                // A warning is shown when the supplier's price level is not one of the dropdown's
                // items; the dropdown then keeps its previous value.
                UIUtils.CheckAlert(ifAlert, ClientBillUtils.BuyPriceAlertMsg(result.GetValue<string>("buyprice")));
            }

        }
        #endregion

        #region doSetRelaceText
        protected override void doSetRelaceText(IHashObject loadBill)
        {
            // Cost masking applies only when the loaded bill is flagged nocostlimit, and never on
            // opening-balance bills.
            if (!loadBill.GetValue<bool>("nocostlimit")) return;
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1") return;

            //明细核算数
            DataGrid grid = Form.Grid;
            grid.FindColumn("curmsaleprice").FooterReplaceText = "****";
            grid.FindColumn("nsaletotal").FooterReplaceText = "****";
            grid.FindColumn("nsaleprice").FooterReplaceText = "****";
            grid.FindColumn("curmdiscountprice").FooterReplaceText = "****";
            grid.FindColumn("ntotal").FooterReplaceText = "****";
            grid.FindColumn("curmtaxprice").FooterReplaceText = "****";
            grid.FindColumn("ntaxtotal").FooterReplaceText = "****";
            grid.FindColumn("ntaxmoney").FooterReplaceText = "****";
            grid.FindColumn("total").FooterReplaceText = "****"; //和ntotal取值一样
            grid.FindColumn("discounttotal").FooterReplaceText = "****"; //和nsaletotal取值一样
            grid.FindColumn("taxmoney").FooterReplaceText = "****"; //和ntaxtotal取值一样
            grid.FindColumn("taxtotal").FooterReplaceText = "****";

        }
        #endregion

        #region LoadOldBill
        /// <summary>
        /// 调入原单据数据
        /// </summary>
        /// <param name="billnumberId">订单监控id串</param>
        /// <param name="billtype">单据类型</param>
        /// <param name="ktypeid">仓库编号(进入库存价按照仓库检索)</param>
        /// <param name="idStr">订单号(编号)串</param>
        /// <param name="onSuccess">执行成功后回调</param>
        public override void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr,
                                         WebServiceSucceedEventHandler<IHashObject> onSuccess)
        {
            Service.LoadOldAppBackBill(billnumberId, billtype, ktypeid, idStr, onSuccess);
        }




        #endregion

        #region doSaveCheck
        protected override bool doSaveCheck(Bill data)
        {
            //校验单据明细数据
            // The detail check runs only if the base check passes, because && short-circuits.
            return base.doSaveCheck(data) && CursorControl.CheckDetailsData(data, Form.Grid, Pack.BillType);

        }
        #endregion


        #region 引单［单据引用］

        public void doImportBill(object sender, EventArgs e)
        {

            // The clone is edited and then assigned back as the form's data source only when the
            // import dialog is confirmed, so cancelling leaves the form untouched.
            IHashObject bill = Form.SaveData(true).Clone();
            bill["atypeid1"] = Form.Atypeid1CanSelect.Value;
            bill["atypeid1name"] = Form.Atypeid1CanSelect.Text;
            IList billDetails = (IList)bill["details"];
            PageAction action = ObjectFactory.Create<PageAction>(typeof(CarpaClient.QP.Stat.ImportBillAction));
            action.PageParams["billtypes"] =
                "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["isservice"] = true;
            action.ExecuteModal();
            // The handler is attached after ExecuteModal returns; it relies on the dialog raising
            // Ok after this point, and every step below runs only on confirmation.
            action.Form.Ok += delegate(object sender1, System.ComponentModel.CancelEventArgs e1)
                                  {
                                      // The header warehouse is cleared before the lines are
                                      // merged so the imported bill does not keep the previous
                                      // default stock.
                                      bill["ktypeid"] = null;
                                      bill["kfullname"] = null;
                                      IHashObject result = action.Form.SaveData();
                                      IList SelectedItems1 = (IList)result["SelectedItems1"];
                                      // Each header-level selection overwrites explain, so with
                                      // several selected documents the last one's explanation
                                      // wins.
                                      for (int j = 0, w = SelectedItems1.Count; j < w; j++)
                                      {
                                          IHashObject item = (HashObject)SelectedItems1[j];
                                          bill["explain"] = item["explain"];
                                          AllowCurrenyTrac(item);
                                      }

                                      IList SelectedItems = (IList)result["SelectedItems"];
                                      for (int j = 0, w = SelectedItems.Count; j < w; j++)
                                      {
                                          #region 在引单后重新计算核算市价
                                          IHashObject item = (HashObject)SelectedItems[j];
                                          item = new CarpaClient.QP.Stat.StatUtils().doImportBillRowData(item);

                                          // Each imported row starts from the same defaults as a
                                          // newly added line, and the imported values are combined
                                          // over them, so keys the source lacks keep the defaults.
                                          HashObject demoData = new HashObject();
                                          _initDetailData(demoData);
                                          IHashObject hs = StringHelper.CombineHash((IHashObject)demoData, item);
                                          GridCalcRunner.CurrencyChange(hs);
                                          GridCalcRunner.SetAssistantUnit(hs);
                                          // For example munit "box", munitrate 12 and unit "pcs"
                                          // give "1 box = 12 pcs"; the format drops trailing
                                          // zeros, so 12.5 stays 12.5 rather than 12.50000000.
                                          hs["conversionrelationship"] =
                                              string.Format("1 {0} = {1} {2}", hs.GetValue<string>("munit", ""),
                                                            hs.GetValue<decimal>("munitrate", 1).ToString("0.########"),
                                                            hs.GetValue<string>("unit", ""));
                                          // A line is flagged as hiding cost only when the user
                                          // lacks cost permission and the dialog did not report
                                          // noprice; the same rule is applied to the whole bill
                                          // below.
                                          if (!Limit.LIMIT_CHECKCOSTPRICE && !result.GetValue<bool>("noprice", false))
                                              hs["nocostlimit"] = true;
                                          billDetails.Add(hs);

                                          #endregion
                                      }

                                      //在不使用扩展分仓时，引单不带入仓库和仓位
                                      if (!Pack._IfUseMulKtype)
                                      {
                                          for (int i = 0, w = billDetails.Count; i < w; i++)
                                          {
                                              IHashObject item = (IHashObject)billDetails[i];
                                              if (item.ContainsKey("ktypeid")) item["ktypeid"] = null;
                                              if (item.ContainsKey("kfullname")) item["kfullname"] = null;
                                              if (item.ContainsKey("ktypeid2")) item["ktypeid2"] = null;
                                              if (item.ContainsKey("kfullname2")) item["kfullname2"] = null;
                                              if (item.ContainsKey("outcargoid")) item["outcargoid"] = null;
                                              if (item.ContainsKey("incargoid")) item["incargoid"] = null;
                                              if (item.ContainsKey("cargofullnameout")) item["cargofullnameout"] = null;
                                              if (item.ContainsKey("cargofullnamein")) item["cargofullnamein"] = null;
                                              if (item.ContainsKey("cargoid")) item["cargoid"] = null;
                                              if (item.ContainsKey("cargofullname")) item["cargofullname"] = null;
                                          }
                                      }

                                      // Account quantity is cleared on all lines so
                                      // doChangeAccountQty below refills it for the current stock.
                                      for (int i = 0, w = billDetails.Count; i < w; i++)
                                      {
                                          IHashObject item = (IHashObject)billDetails[i];
                                          if (item.ContainsKey("accountqty")) item["accountqty"] = null;
                                      }
                                      bill["details"] = billDetails;
                                      bill["nocostlimit"] = (!Limit.LIMIT_CHECKCOSTPRICE && !result.GetValue<bool>("noprice", false));// 表示不能查看成本价
                                      // The grid, stock, cargo-space and masking steps below read
                                      // the new data source, so they must follow this assignment.
                                      Form.DataSource = bill;
                                      //加载库存信息
                                      Service.GetKtypeInfo(Form.Stock.Value.ToString(), (int)Pack.BillType, "仓库编号",
                                                           delegate(IHashObject re)
                                                           {
                                                               if (Convert.ToBoolean(re["billcode"]))
                                                                   ButtonClickRunner.doGetNewBillCode("GET");
                                                               if (re.ContainsKey("baseinfo"))
                                                                   Form.ktypeinfo.Value = re["baseinfo"];
                                                           });

                                      ChangeGridKtype(Form.Stock);
                                      if (!UserConfig.mngcargospace)
                                      {
                                          doChangeCargoSpace(Form.Stock);
                                      }
                                      doChangeAccountQty(Form.Stock);
                                      // Masking runs last so the **** footers are applied after
                                      // the grid has been rebound and recalculated.
                                      doSetRelaceText(bill);
                                      // Marks the form as changed so the imported lines count as
                                      // unsaved edits.
                                      _modified = true;
                                  };
        }

        #endregion


        #region doDrdjmx
        public void doDrdjmx(object sender, EventArgs e)
        {
            if (Form.ImportBill.IsVisible && Form.ImportBill.IsEnabled && Form.BillAssistant.IsVisible)
            {
                doImportBill(sender, e);
            }
        }
        #endregion

        #region doStockInTimeQty
        public void doStockInTimeQty(object sender, EventArgs e)
        {
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTime(sender, e);
            }
        }
        #endregion
        #region doJgck
        public void doJgck(object sender, EventArgs e)
        {
            if (Form.StockPriceInfo.IsVisible && Form.StockPriceInfo.IsEnabled)
            {
                doPmPriceInfo(sender, e);
            }
        }
        #endregion
        public void doGridFocus(object sender, EventArgs e)
        {
            Form.Grid.Focus();

        }

        public void doBackKtypeChange(object sender, EventArgs e)
        {
            Service.GetKtypeInfo(((SelectorEdit)sender).Value.ToString(), (int)Pack.BillType, "仓库编号",
                                delegate(IHashObject re)
                                {
                                    if (Convert.ToBoolean(re["billcode"]))
                                        ButtonClickRunner.doGetNewBillCode(((SelectorEdit)sender).Value.ToString());
                                    if (re.ContainsKey("baseinfo"))
                                        Form.ktypeinfo.Value = re["baseinfo"];
                                });
            ChangeGridKtype((SelectorEdit)sender);

            //在使用扩展分仓，修改默认仓ktypeid时，仓位的修改只调整显示，不修改数据
            if (!UserConfig.mngcargospace)
            {
                doChangeCargoSpace(sender);
            }
            doChangeAccountQty(sender);
        }

        public void doBuyPriceAnalysis(object sender, EventArgs e)
        {
            if (!Form.BillAssistant.IsVisible) return;
            IHashObject data = Form.Grid.SelectedRowData;
            UIUtils.CheckError(data == null || data.GetValue<string>("typeid", "") == "", "没有选中商品！");
            PageAction action = ObjectFactory.Create<PageAction>(typeof(QP.Vch.BuyPriceAnalysisAction));
            data.CopyTo(action.PageParams);
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["sfullname"] = Form.Subsite.Text;
            action.PageParams["billtype"] = 6;
            action.ExecuteModal();
        }

        #region DoUpFile
        public void DoUpFile(object sender, EventArgs e)
        {
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled || !Form.BillAssistant.IsVisible) return;

            IHashObject arg = new HashObject();
            arg["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            arg["billtype"] = Form.BillType.Value;
            arg["billindextype"] = 0;
            arg["billnumberid"] = Form.BillNumberId.Value;
            arg["guid"] = Pack.BillGuid;

            var upAction =
                ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(
                    typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));

            arg.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();

            upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1)
            {
                FloatingControlImplement.ClearInCludeFilePopup(this.Form);

                IHashObject result = upAction.GetUpData;
                if (result.GetValue<int>("count", 0) > 0)
                {
                    doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form,
                            CarpaServer.Common.Proxy.BillState.Disable);
                }
            };
        }
        #endregion

        //期初单据币别更换时重算金额
        protected override void CurrencyChangeCustom(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1")
            {
                SetTotalMoney();
                SetInvoiceMoney();
            }
        }

        public override void ClearFullData(IHashObject newData, IHashObject fullData)
        {
            base.ClearFullData(newData, fullData);
            if (newData == null || fullData == null) return;
            // Cargo is copied from newData only when fullData lacks it and newData has it, so an
            // existing cargo is never overwritten.
            if (fullData.ContainsKey("cargoid") || !newData.ContainsKey("cargoid")) return;
            fullData["cargoid"] = newData["cargoid"];
            fullData["cargofullname"] = newData["cargofullname"];
        }
        #region doSelectPrice
        public void doSelectPrice(object sender, EventArgs e)
        {
            if (!Limit.LIMIT_BUYPRICECHOISE)
            {
                return;
            }
            else
            {
                // Price selection is skipped for opening bills, view mode, read-only price
                // columns, empty or gift rows, and balanced lines on fully modified bills.
                if (PageParams.GetValue<string>("isini") == "1") return;
                if (Form.Grid.IsReadOnly)// 已被切换到查看状态
                {
                    return;
                }
                if (Form.Grid.Columns["curmsaleprice"].IsReadOnly)
                {
                    return;
                }
                IHashObject selectData = Form.Grid.SelectedRowData;
                if (selectData == null || !selectData.ContainsKey("typeid"))
                {
                    return;
                }
                if (selectData.GetValue<string>("isgift") == "1") return;
                if (PageParams.GetValue<int>("isallchange", 0) == 1 && selectData.GetValue<int>("balancedforgoods") == 1)
                {
                    return;
                }
                ClientBillUtils.SelecteBuyPrePriceType(Form.Grid, Pack, GridCalcRunner);
            }
        }

        #endregion
        //导入期初未结算采购退货单
        public void ImportData(object sender, EventArgs e)
        {
            //校验用户是否可以导入
            UIUtils.CheckError(!Service.IfValidateAccount(), "您的账套没有被激活，不允许导入数据，请确认后重试！");

            var param = new HashObject();
            param.Add("UserID", UserInfo.UserID);
            string u = ImportOCX.ImportUtils.Add(param);
            //发送参数
            ImportOCX.ImportUtils.SendConfigData("期初未结算暂估退货单导入模板.xml", u);

        }
        /// <summary>
        /// 当单据被装载后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void OnLoaded(object sender, EventArgs e)
        {
            if (PageParams.ContainsKey("isini") && PageParams.GetValue<string>("isini") == "1" &&
                PageParams.ContainsKey("dr"))
            {
                ImportData(sender, e);
            }
            // Only drafts go on; a draft flagged isyapi locks supplier and currency and hides
            // draft loading.
            if (!Convert.ToBoolean(ServerContext["ifDraft"])) return;
            bool isyapi = Form.isyapi.Value != null && Form.isyapi.Value.ToString() == "1";
            if (isyapi)
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
                Form.LoadDraft.IsVisible = false;
                // Raising the branch change reapplies branch-dependent settings for the locked
                // draft.
                Form.Subsite.RaiseChange();
            }
        }



        public string GetPricetype(object d)
        {
            // 1 to 5 map to PreBuyPrice1..5, 6 and 7 to named prices; any other value yields an
            // empty string.
            string RePricetype = "";
            int pricetype = Convert.ToInt32(d);
            if (pricetype >= 1 && pricetype <= 5)
            {
                RePricetype = "PreBuyPrice" + pricetype;
            }
            else
            {
                switch (pricetype)
                {
                    case 6:
                        RePricetype = "TopBuyPrice";
                        break;
                    case 7:
                        RePricetype = "retailprice";
                        break;
                }
            }
            return RePricetype;
        }
        public void doImport(object sender, EventArgs e)
        {
            IHashObject dataSource = Pack.Form.SaveData().Clone();
            UIUtils.CheckError(string.IsNullOrEmpty(dataSource.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(dataSource.GetValue<string>("ktypeid")), "请选择仓库！");
            UIUtils.CheckError(string.IsNullOrEmpty(dataSource.GetValue<string>("rate")), "汇率不能为空！");
            // The user key packs the user id, bill type 6 and the branch id into one string.
            string userText = UserInfo.UserID + "я" + 6 + "#" + dataSource.GetValue<string>("stypeid");
            // Staged import rows for this user and bill type are cleared before and after the
            // import, so old rows are never picked up twice.
            Service.DeleteImportInfo(UserInfo.UserID, "6");
            var param = new HashObject();
            param.Add(ImportOCX.ConfigKeyData.UserID, userText);
            param.Add("billtype", "6");
            ImportOCX.ImportUtils.SendConfigData("暂估退货单模版.xml",ImportOCX.ImportUtils.Add(param));
           
            string pricetype = GetPricetype(Form.PriceType.Value);
            IList tmpList = Service.ShowImportInfoByPrices(UserInfo.UserID, "6", (Form.Subsite.Value ?? string.Empty).ToString(), pricetype);

            if (tmpList.Count > 0)
            {
                int updatepricetype = 0;
                IList rowDataList = ((DataGrid)Form.Grid).SaveData();
                for (int i = 0, w = tmpList.Count; i < w; i++)
                {
                    IHashObject rowData = (HashObject)tmpList[i];
                    rowData["pricesource"] = "来自单据信息导入";
                    // A row with no template price falls back to curmsaleprice2.
                    if (rowData["strprice"] == null || rowData["strprice"].ToString().Trim().Length == 0)
                    {
                        rowData["price"] = rowData["curmsaleprice2"];
                        rowData["strprice"] = rowData["curmsaleprice2"];
                        updatepricetype = 0;
                    }
                    else
                    {
                        rowData["curmsaleprice"] = rowData["strprice"];
                        updatepricetype = 1;
                    }
                    // A blank or missing tax or discount takes the header's value.
                    if (rowData["tax"] == null)
                    {
                        rowData["tax"] = Form.Tax.Text.Trim();
                    }
                    else if (rowData["tax"].ToString().Trim().Length == 0)
                    {
                        rowData["tax"] = Form.Tax.Text.Trim();
                    }
                    if (rowData["discount"] == null)
                    {
                        rowData["discount"] = Form.Discount.Text.Trim();
                    }
                    else if (rowData["discount"].ToString().Trim().Length == 0)
                    {
                        rowData["discount"] = Form.Discount.Text.Trim();
                    }
                    IHashObject bill = ToRowData(rowData);
                    if (rowData.GetValue<decimal>("discount", 0) != 0)
                    {
                        bill["discount"] = rowData.GetValue<decimal>("discount");
                    }
                    if (rowData.GetValue<decimal>("tax", 0) != 0)
                    {
                        bill["tax"] = rowData.GetValue<decimal>("tax");
                    }
                    if (rowData.GetValue<decimal>("mqty", 0) != 0)
                    {
                        bill["mqty"] = rowData.GetValue<decimal>("mqty");
                        GridCalcRunner.NewMqtyChange(bill);
                    }
                    // The template price fills the sale, discounted or tax-inclusive price
                    // according to the setting; the other two are zeroed so the recalculation
                    // starts from that one.
                    switch (UserConfig.SetBuyBillTempletPriceType)
                    {
                        case 0:
                            if (rowData.GetValue<decimal>("strprice", 0) != 0)
                            {
                                bill["curmsaleprice"] = rowData.GetValue<decimal>("strprice", 0);
                                bill["curmdiscountprice"] = 0;
                                bill["curmtaxprice"] = 0;
                                GridCalcRunner.CurmSalePriceChange(bill);
                            }
                            break;

                        case 1:
                            if (rowData.GetValue<decimal>("strprice", 0) != 0)
                            {
                                bill["curmsaleprice"] = 0;
                                bill["curmdiscountprice"] = rowData.GetValue<decimal>("strprice", 0);
                                bill["curmtaxprice"] = 0;
                                GridCalcRunner.CurmDiscountPriceChange(bill);
                            }
                            break;

                        case 2:
                            if (rowData.GetValue<decimal>("strprice", 0) != 0)
                            {
                                bill["curmsaleprice"] = 0;
                                bill["curmdiscountprice"] = 0;
                                bill["curmtaxprice"] = rowData.GetValue<decimal>("strprice", 0);
                                GridCalcRunner.CurmTaxPriceChange(bill);
                            }
                            break;
                    }

                    rowData["conversionrelationship"] = string.Format("1 {0} = {1} {2}",
                                                        rowData.GetValue<string>("munit", ""),
                                                        rowData.GetValue<decimal>("munitrate", 1).ToString("0.########"),
                                                        rowData.GetValue<string>("unit", ""));
                    AppBillUtils.GetGoodsOnlyCargo(Pack, null, bill, bill);


                    ClientBillUtils.CalcUnitQty(bill);
                    rowDataList.Add(bill);
                }

                Form.Grid.DataSource = rowDataList;
                // Without multi-warehouse use, the header stock is cleared and the change handler
                // is forced to run so lines pick up the empty stock.
                if (!Pack._IfUseMulKtype)
                {
                    Form.Stock.Value = "";
                    Form.Stock.Text = "";
                    Pack.IsTriggerOtherFunction = true;
                    doKtypeChange(Form.Stock, null);
                    Pack.IsTriggerOtherFunction = false;
                }
                Service.DeleteImportInfo(UserInfo.UserID, "6");
            }
        }

        #region 设置表格状态
        /// <summary>
        /// 转成草稿单修改状态
        /// </summary>
        public override void OtherTpyeSetContol()
        {
            // View-mode bills are left alone.
            if (Form.hdnGridReadOnly.Value.ToString() == "1") return;
            bool isyapi = (Form.isyapi.Value != null) &&
                          Form.isyapi.Value.ToString() == "1"; //单据是否是有调拨单转入的单据
            if (isyapi)
            {
                Form.Btype.IsReadOnly = true;
                Form.Denominated.IsReadOnly = true;
                Form.Currency.IsReadOnly = true;
            }
        }
        #endregion

        #endregion
        #endregion
        #region 限制全变单据价格和金额相关字段的编辑

        public override void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            base.doGridCellBeginEdit(sender, e);
            if (PageParams.GetValue<int>("isallchange", 0) == 1)
            {
                AppraisalBackBillForm fm = Form;
                DataGrid grid = (DataGrid)sender;
                currentGrid = grid;
                string val = e.Column.DataField;
                HashObject hs = (HashObject)e.RowData;

                if (hs == null) return;
                // Balanced lines on a fully modified bill cannot change goods, prices, amounts,
                // tax, discount or gift flag.
                if (hs.GetValue<int>("balancedforgoods", 0) == 1)
                {
                    if (val == "fullname" || val == "usercode" || val == "curmsaleprice" || val == "nsaletotal" ||
                        val == "nsaleprice" || val == "curmdiscountprice" || val == "ntotal" || val == "tax" ||
                        val == "curmtaxprice" || val == "discount" || val == "ntaxtotal" || val == "total" ||
                        val == "discounttotal" || val == "taxtotal" || val=="isgift")
                    {
                        e.Cancel = true;
                    }
                }
            }
        }
        #endregion

        #region BindDraftBillComplete
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            var details = billInfo.GetValue<IList>("details");

            if (details != null && details.Count > 0)
            {
                var firstRowData = details.Cast<IHashObject>().First();
                // Only the first line is checked: a positive oldbillnumberid means the draft came
                // from another bill, so the supplier is locked and the currency basis is left
                // editable.
                if (firstRowData.GetValue<int>("oldbillnumberid", 0) > 0)
                {
                    this.Pack.Denominated.IsReadOnly = false;
                    this.Pack.Btype.IsReadOnly = true;
                }
            }
        }


        #endregion
    }
}
