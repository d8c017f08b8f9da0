/*
 * Drives the client form for a bill that checks received quantities against a delivery: it decides
 * which controls can be edited, validates detail lines before save, and fills the bill from an
 * imported bill or a loaded delivery bill. Both loaders open a modal picker action, subscribe to
 * its form's Ok event, rebuild the details list, bind it through Form.DataSource and then
 * recompute account quantities. Editability comes from the hidden field hdnGridReadOnly and the
 * page parameter isallchange. Loaded delivery lines carry hqty, which CheckDetailsData treats as
 * the ceiling for mqty. Other handlers open the attachment dialog, resolve in-cargo space and copy
 * grid rows into a summary grid.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Carpa.Collections;
using Galbenia.Windows.Common;
using CarpaClient.Vch;
using CarpaServer.Stock.Proxy;
using Galbenia.Windows.Controls;
using CarpaClient.QP.Vch;
using CarpaClient.QP.Stat;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;
using Carpa.Net;
using Galbenia.Windows;
using CarpaClient.Plug;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Utils;

namespace CarpaClient.Stock
{
    /// <summary>
    /// 配送验收单
    /// </summary>
    public class DeliveryCheckBillAction : GoodsBillAction<DeliveryCheckBillForm, DeliveryCheckBillServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Recomputes editability each time it runs and applies it to the head controls, the grid,
        /// the close button and the delivery loader in one pass.
        /// </summary>
        public override void _refreshUI()
        {
            DeliveryCheckBillForm form = Form;
            string hdnGridReadOnly = form.hdnGridReadOnly.Value.ToString();
            // Only the exact string "1" locks the form; any other value, including an empty one,
            // leaves it editable.
            bool enabled = (hdnGridReadOnly != "1"); //是否可编辑
            // The isallchange page parameter defaults to 0 when absent; a value of 1 forces
            // editing on even when hdnGridReadOnly is "1".
            if (PageParams.GetValue("isallchange", 0) == 1)

            {
                enabled = true;
            }

            IControl[] headEditControls = new IControl[] {
                form.BillDate,
                form.BillCode,
                form.Employee,
                form.Subsite,
                form.Department,
                form.Explain,
                form.Comment,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.btnSendMessage,
                form.LoadAuditBill,
                form.StockOut,
                form.StockIn,
                form.LoadDeliveryBill,
                form.VaildataSave
            };
            BatchEnabled(headEditControls, enabled);
            // The close button and the grid track the opposite of enabled. For example,
            // hdnGridReadOnly "1" with no isallchange gives enabled false: head controls disabled,
            // btnClose enabled, grid read-only and LoadDeliveryBill hidden.
            form.btnClose.IsEnabled = !enabled;
            form.Grid.IsReadOnly = !enabled;

            Form.LoadDeliveryBill.IsVisible = enabled;
            Form.Subsite.IsReadOnly = !enabled;
        }


        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The && short-circuits, so the per-line checks and their alerts run only after the
            // base save check has passed.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }

        /// <summary>
        /// Walks the grid's saved rows in order and stops at the first bad line, alerting and
        /// moving focus to that row's mqty cell through its __rowIndex; returns true only when
        /// every line passes.
        /// </summary>
        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            IList dataItems = Form.Grid.SaveData();

            int i = 0;
            foreach (IHashObject row in dataItems)
            {

                // i is incremented before the checks, so the message numbers lines from 1 in grid
                // order.
                i++;
                // mqty is read as a string with "" as the default, so a missing key and an empty
                // cell both fail this test.
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(row.GetValue<string>("mqty", "")), string.Format("单据明细第{0}行未填写验收商品！", i)))
                {
                    CursorControl.FocusColumn(Form.Grid, Form.Grid.FindColumn("mqty").Name, row.GetValue<int>("__rowIndex"));
                    return false;
                }
                // Both values default to 0 when missing. For example, mqty 5 with hqty 3 fails,
                // and a row with no hqty fails for any positive mqty.
                if (UIUtils.CheckAlert((row.GetValue<decimal>("mqty", 0) > row.GetValue<decimal>("hqty", 0)), string.Format("单据明细第{0}行验收数量不能大于配送数量！", i)))
                {
                    CursorControl.FocusColumn(Form.Grid, Form.Grid.FindColumn("mqty").Name, row.GetValue<int>("__rowIndex"));
                    return false;
                }
            }
            return true;
        }


        public void doImportBill(object sender, EventArgs e)
        {
            // The saved form data is cloned, and billDetails is taken from that clone, so imported
            // rows are appended to the copy and reach the form only through the DataSource
            // assignment at the end.
            var bill = Form.SaveData(true).Clone();
            var billDetails = (IList)bill["details"];
            var action = ObjectFactory.Create<PageAction>(typeof(ImportBillAction));
            action.PageParams["billtypes"] = "301,34,6,144,146,305,300,11,45,140,142,17,21,57,184,185,187,188,178,191,196,197,215,139,126";
            // billcount passes the number of lines already on the bill, and stypeid passes the
            // current subsite to the picker.
            action.PageParams["billcount"] = billDetails.Count;
            action.PageParams["stypeid"] = Form.Subsite.Value;
            action.PageParams["issale"] = "2";
            action.ExecuteModal();
            action.Form.Ok += (sender1, e1) =>
            {
                //清空账户数量
                bill["ktypeidin"] = null;
                bill["kfullnamein"] = null;
                bill["ktypeidout"] = null;
                bill["kfullnameout"] = null;
                // When isMulKtype is false, account quantities on the existing lines are also
                // cleared before new lines are added.
                if (!isMulKtype)
                {
                    new StatUtils().ClearAccountQty(billDetails);
                }
                IHashObject carryparams = action.Form.SaveData();
                IList selectedItems1 = (IList)carryparams["SelectedItems1"];//主表
                // Each selected header row overwrites explain in turn, so with several selections
                // the last one's explain stays on the bill.
                for (int i = 0, l = selectedItems1.Count; i < l; i++)
                {
                    IHashObject selectedItem1 = (HashObject)selectedItems1[i];
                    bill["explain"] = selectedItem1["explain"];
                    AllowCurrenyTrac(selectedItem1);
                }
                IList details = (IList)carryparams["SelectedItems"];//明细
                for (int i = 0, l = details.Count; i < l; i++)
                {
                    IHashObject detail = (HashObject)details[i];
                    // Each picked line is normalised, then laid over the defaults from
                    // _initDetailData, so every grid column has a key even when the source bill
                    // lacked it.
                    detail = new StatUtils().doImportBillRowData(detail);
                    HashObject detailDefaultValue = new HashObject();
                    _initDetailData(detailDefaultValue);
                    IHashObject newDetail = StringHelper.CombineHash(detailDefaultValue, detail);//补齐各列
                    // serialsel mirrors serial, and a null serial becomes an empty string.
                    newDetail["serialsel"] = newDetail["serial"] ?? "";
                    // With cost-sale checked, price, sale price and tax are zeroed and discount
                    // set to 1 before PriceChange recomputes the dependent amounts.
                    if (Pack.costSaleCheck.IsChecked)
                    {
                        newDetail["price"] = 0;
                        newDetail["msaleprice"] = 0;
                        newDetail["tax"] = 0;
                        newDetail["discount"] = 1;
                        GridCalcRunner.PriceChange(newDetail);
                    }
                    GridCalcRunner.CurrencyChange(newDetail);
                    GridCalcRunner.SetAssistantUnit(newDetail);

                    // Builds the unit text. For example, munit "box", munitrate 12.5000 and unit
                    // "pc" give "1 box = 12.5 pc", because the format drops trailing zeros; a
                    // missing munitrate shows as 1.
                    newDetail["conversionrelationship"] = string.Format("1 {0} = {1} {2}", newDetail.GetValue<string>("munit", ""), newDetail.GetValue<decimal>("munitrate", 1).ToString("0.########"), newDetail.GetValue<string>("unit", ""));
                    // nocostlimit is set only when the LIMIT_CHECKCOSTPRICE limit is off and the
                    // picker's noprice value is false.
                    if (!Limit.LIMIT_CHECKCOSTPRICE)
                    {
                        if (!carryparams.GetValue<bool>("noprice"))
                        {
                            newDetail["nocostlimit"] = true;
                        }
                    }
                    billDetails.Add(newDetail);
                }
                // Without multiple warehouses, warehouse and cargo fields are nulled on every
                // line, old and imported alike. Only keys already present are touched, so no new
                // keys are added.
                if (!Form.Pack._IfUseMulKtype)
                {
                    for (int i = 0; i < billDetails.Count; i++)
                    {
                        IHashObject billDetail = (IHashObject)billDetails[i];
                        if (billDetail.ContainsKey("ktypeid")) billDetail["ktypeid"] = null;
                        if (billDetail.ContainsKey("kfullname")) billDetail["kfullname"] = null;
                        if (billDetail.ContainsKey("ktypeid2")) billDetail["ktypeid2"] = null;
                        if (billDetail.ContainsKey("kfullname2")) billDetail["kfullname2"] = null;
                        if (billDetail.ContainsKey("outcargoid")) billDetail["outcargoid"] = null;
                        if (billDetail.ContainsKey("incargoid")) billDetail["incargoid"] = null;
                        if (billDetail.ContainsKey("cargofullnameout")) billDetail["cargofullnameout"] = null;
                        if (billDetail.ContainsKey("cargofullnamein")) billDetail["cargofullnamein"] = null;
                        if (billDetail.ContainsKey("cargoid")) billDetail["cargoid"] = null;
                        if (billDetail.ContainsKey("cargofullname")) billDetail["cargofullname"] = null;
                    }
                }
                bill["details"] = billDetails;
                Form.DataSource = bill;

                // Applies the out-warehouse filter to the grid's warehouse selector for the newly
                // bound data.
                ChangeGridKtype(Form.StockOut);
                //重取单据号
                Service.IfReGetBillCode((int)Pack.BillType, "仓库编号", result =>
                {
                    if (result) ButtonClickRunner.doGetNewBillCode("GET");
                });
                ChangeGridKtype(Form.StockOut);
                //账户汇总
                doChangeAccountQty(Form.StockOut);

                RefreshPrice(Form.Grid);

                // Marks the bill as changed so the import counts as an unsaved edit.
                _modified = true;
            };
        }

        public void doStockInTimeQty(object sender, EventArgs e)
        {
            // Runs the in-time stock lookup only while its control is visible.
            if (Form.StockQtyInTime.IsVisible)
            {
                doStockQtyInTimeForDb(sender, e);
            }
        }

        public void doBtnExplain(object sender, EventArgs e)
        {
            new StatUtils().doBtnExplain();
        }

        public void DoUpFile(object sender, EventArgs e)
        {
            // Returns silently unless the upload button is both visible and enabled.
            if (!(Form.btnUpFile.IsVisible && Form.btnUpFile.IsEnabled)) return;
            var para = new HashObject();
            // readonly passes the same hdnGridReadOnly string that drives _refreshUI, so the
            // dialog opens with the bill's lock state.
            para["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            para["billtype"] = Form.BillType.Value;
            para["billindextype"] = 0;
            para["billnumberid"] = Form.BillNumberId.Value;
            para["guid"] = Pack.BillGuid;
            var upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            para.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();
            upAction.Form.Ok += (s1, e1) =>
            {
                // On Ok the attachment popup is always cleared. It is rebuilt and the form marked
                // changed only when the dialog reports a count above 0.
                FloatingControlImplement.ClearInCludeFilePopup(Form);
                var retObj = upAction.GetUpData;
                if (retObj.GetValue<int>("count") > 0)
                {
                    base.doFormChange(Form, null);
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.Accounted);
                }
            };

        }

        public void doGridInStockChange(object sender, ColumnChangeEventArgs e)
        {
            // Nothing is resolved here when the mngcargospace setting is on.
            if (UserConfig.mngcargospace) return;
            IHashObject r = Form.Grid.SelectedRowData;
            // An empty or null warehouse value resets the row's in-cargo space to id 0 and an
            // empty name.
            if (string.IsNullOrEmpty((e.Value ?? "").ToString()))
            {
                r["incargoid"] = 0;
                r["cargofullnamein"] = "";
            }
            else
            {
                IHashObject retIn = Service.GetRowInCargoSpace((e.Value).ToString());
                // A null service result falls back to the same 0 and "" defaults as an empty
                // entry.
                r["incargoid"] = retIn == null ? 0 : retIn.GetValue<int>("cargoid", 0);
                r["cargofullnamein"] = retIn == null ? "" : retIn.GetValue<string>("fullname", "");
            }
            // Writes the edited row back to the grid so the cell display updates.
            Form.Grid.ModifySelectedRowData(r);
        }

        internal void doKtypeChangeNew(object sender, EventArgs e)
        {
            //grid中仓库选择器的过滤
            ChangeGridKtype((SelectorEdit)sender);
            doKtypeChange(sender, e);
        }

        /// <summary>
        /// Grid输入仓库、计量单位、账户时,根据货位权限,功能参数设置,计算主表汇总
        /// </summary>
        public void doGridStypeStockChange(object sender, ColumnChangeEventArgs e)
        {
            // Runs the shared grid stock-change handling first.
            doGridStockChange(sender, e);

            if ((e.Value ?? "").ToString() == "") return;

            DataGrid grid = ((Column)sender).OwningGrid;
        }

        //调用配送单
        public void doLoadDeliveryBill(object sender, EventArgs e)
        {
            // The picker receives both bill type codes, the current subsite and both warehouses
            // from the form as its starting filter.
            var action = ObjectFactory.Create<PageAction>(typeof(LoadAllotApplyBillAction));
            action.PageParams["formbilltype"] = 329;
            action.PageParams["loadbilltype"] = 327;
            action.PageParams["isauditbill"] = false;
            action.PageParams["stypeid"] = Pack.Subsite.Value;
            action.PageParams["sfullname"] = Pack.Subsite.Text;
            action.PageParams["ktypeid"] = Pack.stockOutEdit.Value;
            action.PageParams["kfullname"] = Pack.stockOutEdit.Text;
            action.PageParams["ktypeidin"] = Pack.stockInEdit.Value;
            action.PageParams["kfullnamein"] = Pack.stockInEdit.Text;
            action.PageParams["title"] = "调用门店配送单";
            action.ExecuteModal();
            action.Form.Ok += (senderOk, eOk) =>
            {
                IHashObject retObj = ((LoadAllotApplyBillAction)action).retObj;
                // currentGrid is set before the asynchronous load so later row handling targets
                // the main grid.
                currentGrid = Pack.Grid;
                Service.LoadDeliveryBill(retObj.GetValue<int>("billnumberid"), Bill =>
                {
                    // A null or empty result leaves the form as it was.
                    if (Bill != null && Bill.Count > 0)
                    {
                        // The loaded bill is turned into a new one: billnumberid becomes -1, the
                        // source id moves to frombillnumberid, billtype is set to 329 (the same
                        // code passed as formbilltype), and comment and explain are blanked.
                        int tmpBillNumberID = Bill.GetValue<int>("billnumberid");
                        Bill["billnumberid"] = -1;
                        Bill["frombillnumberid"] = tmpBillNumberID;
                        Bill["billtype"] = 329;
                        Bill["comment"] = "";
                        Bill["explain"] = "";

                        // Locks the delivery-related controls once the form is filled from a
                        // delivery.
                        InvokeDeliveryBillControlReadOnly(true);
                        IList details = Bill["details"] as IList;
                        IList newList = new HashObjectList();
                        foreach (IHashObject detailRow in details)
                        {
                            detailRow["isLoadApply"] = 1;
                            // Each source line is converted to a grid row first, then the fields
                            // below are set explicitly from the source line.
                            IHashObject newDetail = ToRowData(detailRow);
                            detailRow.CopyTo(newDetail, false);

                            newDetail["ktypeid"] = detailRow.GetValue<string>("ktypeid", string.Empty);
                            newDetail["kfullname"] = detailRow.GetValue<string>("kfullname", string.Empty);
                            newDetail["ktypeid2"] = detailRow.GetValue<string>("ktypeid2", string.Empty);
                            newDetail["kfullname2"] = detailRow.GetValue<string>("kfullname2", string.Empty);
                            newDetail["outcargoid"] = detailRow.GetValue<int>("outcargoid", 0);
                            newDetail["cargofullnameout"] = detailRow.GetValue<string>("cargofullnameout", string.Empty);
                            // The generic cargoid and cargofullname take the out-side cargo
                            // values.
                            newDetail["cargoid"] = detailRow.GetValue<int>("outcargoid", 0);
                            newDetail["cargofullname"] = detailRow.GetValue<string>("cargofullnameout", string.Empty);
                            newDetail["incargoid"] = detailRow.GetValue<int>("incargoid", 0);
                            newDetail["cargofullnamein"] = detailRow.GetValue<string>("cargofullnamein", string.Empty);
                            newDetail["itemid"] = detailRow["itemid"];
                            newDetail["customitemfrom"] = detailRow.GetValue<int?>("customitemfrom");
                            // iscombined is filled from customitemfrom as an int, so a missing
                            // value gives 0.
                            newDetail["iscombined"] = detailRow.GetValue<int>("customitemfrom", 0);
                            newDetail["itemname"] = detailRow["itemname"];
                            newDetail["producedate"] = detailRow["producedate"];
                            newDetail["validdate"] = detailRow["validdate"];
                            newDetail["goodsnumber"] = detailRow["goodsnumber"];
                            newDetail["serial"] = detailRow["serial"];
                            newDetail["price"] = detailRow["price"];
                            newDetail["total"] = detailRow["total"];
                            // DeliveryID keeps the source line's id, linking each check line to
                            // its delivery line.
                            newDetail["DeliveryID"] = detailRow["id"];
                            newDetail["comment"] = detailRow["comment"];
                            // mqty and hqty both start from mnotcheckqty. For example,
                            // mnotcheckqty 10 gives mqty 10 and hqty 10, so raising mqty to 12
                            // later fails the save check.
                            newDetail["mqty"] = detailRow["mnotcheckqty"];
                            newDetail["hqty"] = detailRow["mnotcheckqty"];
                            newDetail["qty"] = detailRow["qty"];
                            // Recomputes the dependent amounts from mqty. msaleprice is set only
                            // after this, so the source price is what it ends up holding.
                            GridCalcRunner.NewMqtyChange(newDetail);
                            newDetail["msaleprice"] = detailRow["price"];
                            newList.Add(newDetail);
                        }
                        Bill["details"] = newList;
                        Form.DataSource = Bill;

                        // Custom data is keyed by the source delivery's billnumberid, not by the
                        // new bill's -1.
                        ImportBillLoadCustomData(BillType.DeliveryBill, retObj.GetValue<int>("billnumberid"), Bill);
                        Form.costsale.Value = Bill.GetValue<string>("costsale", "0");
                        // A new bill code is requested only when a bill date is set.
                        if (Pack.BillDate.Value != null) ButtonClickRunner.doChangeBillDateGetNewBillCode(Pack.BillDate.Value.ToString());

                        // The form data is read back after binding so the account calculation sees
                        // the bound values, then the grid is rebound to the updated details.
                        IHashObject data = Form.SaveData();
                        //执行账户计算
                        doAccountQty(data);

                        Pack.Grid.DataSource = data.GetValue<IList>("details");
                    }
                });
            };
        }


        /// <summary>
        /// For each grid row, queries goods numbers on the row's out-warehouse and goods type one
        /// row at a time. Rows with no result are skipped; otherwise the single result is wrapped
        /// in a list and applied as a selection at the row's __rowIndex.
        /// </summary>
        private void AllotApplyBillPtypeDefaultGoodsNumber()
        {
            foreach (IHashObject row in Pack.Grid.SaveData())
            {
                IHashObject param = new HashObject();
                param["ktypeid"] =row.GetValue<string>("ktypeidout");
                param["ptypeid"] = row.GetValue<string>("typeid");
                param["billtype"] = Pack.BillType;
                param["btypeid"] = string.Empty;
                param["wxproperty"] = 0;
                param["itemid"] = row.GetValue<int>("itemid");
                param["iscombined"] = row.GetValue<int>("iscombined");
                param["stypeid"] = Pack.Subsite.Value;
                param["alldata"] = 1;
                param["filterStr"] = string.Empty;
                IHashObject result = new SelectGoodsNumberServiceProxy().getDataSource(param);
                if (result == null || result.Count == 0) continue;
                IList dataSource = new HashObjectList();
                dataSource.Add(result);
                GoodsNumberRunner.AfterGoodsNumberSelected(Pack, Pack.Grid, row, dataSource, row.GetValue<int>("__rowIndex"), 0, false);
            }
        }
        internal void doFormLoaded(object sender, EventArgs e)
        {
            // checkway 1 marks a form opened from a delivery. Only then are custom data and the
            // control lock applied.
            if (PageParams.GetValue<int>("checkway", 0) == 1)//是否是通过调用配送单生成过来的              
            {
                int billnumberid = Convert.ToInt32(Form.FromBillNumberID.Value); 
                // The source bill comes from ServerContext["bill"], and its id from the
                // FromBillNumberID field.
                HashObject debill= ServerContext["bill"] as HashObject;
                ImportBillLoadCustomData(BillType.DeliveryBill, billnumberid, debill);
                InvokeDeliveryBillControlReadOnly(true);
            };
        }

        protected override void BindDraftBillComplete(Carpa.Collections.IHashObject billInfo)
        {
            // Bills restored from a draft always get the delivery controls locked.
            InvokeDeliveryBillControlReadOnly(true);
        }

        /// <summary>
        /// 选项卡切换(written after OperatorBillControlRightNewAction.doPageControlSelected): the
        /// summary grid shows the bill grid's current lines.
        /// </summary>
        public void doPageControlSelected(object sender, EventArgs e)
        {
            // Events whose sender is not a PageControl are ignored.
            if (!(sender is PageControl)) return;
            Form.sumgrid.DataSource = Form.Grid.SaveData();
        }


        public DeliveryCheckBillAction(DeliveryCheckBillForm form) : base(form) { }

        public DeliveryCheckBillAction()
        {
        }

        /// <summary>
        /// 创建表单。
        /// </summary>
        protected override DeliveryCheckBillForm CreateForm()
        {
            // The layout is loaded from the Stock/DeliveryCheckBill.gaml resource.
            return GamlReader.LoadForm<DeliveryCheckBillForm>("Stock/DeliveryCheckBill.gaml");
        }

    }
}
