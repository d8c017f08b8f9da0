// Moved here from AllotBillAction (its doLoadAllotApplyBill and AllotApplyBillPtypeDefaultGoodsNumber, and
// the body of its doImport as ImportAllotDetails) so that AllotPriceBillAction shares them; the page's
// same-warehouse box is found by name, as the price allot page has none.
using System;
using System.Collections;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Common;
using CarpaClient.ImportOCX;
using CarpaClient.Plug;
using CarpaClient.Utils;
using CarpaServer.Common.Proxy;
using CarpaServer.Vch.Proxy;

namespace CarpaClient.Vch
{
    public abstract partial class GoodsBillAction<TForm, TService>
    {
        /// <summary>
        /// 加载调拨申请单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doLoadAllotApplyBill(object sender, EventArgs e)
        {
            var action = ObjectFactory.Create<PageAction>(typeof(LoadAllotApplyBillAction));
            action.PageParams["formbilltype"] = (int)this.Pack.BillType;
            action.PageParams["isauditbill"] = false;
            action.PageParams["ktypeid"] = Pack.stockOutEdit.Value;
            action.PageParams["kfullname"] = Pack.stockOutEdit.Text;
            action.PageParams["ktypeidin"] = Pack.stockInEdit.Value;
            action.PageParams["kfullnamein"] = this.Pack.stockInEdit.Text;
            action.ExecuteModal();
            action.Form.Ok += (senderOk, eOk) =>
            {
                var applyBill = ((LoadAllotApplyBillAction)action).retObj;

                currentGrid = this.Pack.Grid;
                Service.LoadAllotApplyBill(applyBill.GetValue<int>("billnumberid"), (SysData.IfSType ? Pack.Subsite.Value.ToString() : UserInfo.StypeID), allotapplyBill =>
                {
                    // A null or empty result leaves the form untouched, including the warehouses
                    // and the source request id.
                    if (allotapplyBill == null || allotapplyBill.Count <= 0)
                    {
                        return;
                    }
                    Pack.stockOutEdit.Value = allotapplyBill.GetValue<string>("ktypeidout");
                    Pack.stockOutEdit.Text = allotapplyBill.GetValue<string>("kfullnameout");
                    Pack.stockInEdit.Value = allotapplyBill.GetValue<string>("ktypeidin");
                    Pack.stockInEdit.Text = allotapplyBill.GetValue<string>("kfullnamein");
                    Pack.Department.Value = allotapplyBill.GetValue<string>("dtypeid");
                    Pack.Department.Text = allotapplyBill.GetValue<string>("dfullname");
                    Pack.Employee.Value = allotapplyBill.GetValue<string>("etypeid");
                    Pack.Employee.Text = allotapplyBill.GetValue<string>("efullname");
                    Pack.Subsite.Value = allotapplyBill.GetValue<string>("stypeid");
                    Pack.Subsite.Text = allotapplyBill.GetValue<string>("sfullname");

                    Pack.Form.DataController.SetValue("kfullnameout", allotapplyBill.GetValue<string>("kfullnameout"));
                    Pack.Form.DataController.SetValue("kfullnamein", allotapplyBill.GetValue<string>("kfullnamein"));

                    Pack.Form.DataController.SetValue("dfullname", allotapplyBill.GetValue<string>("dfullname"));
                    Pack.Form.DataController.SetValue("efullname", allotapplyBill.GetValue<string>("efullname"));
                    Pack.Form.DataController.SetValue("sfullname", allotapplyBill.GetValue<string>("sfullname"));

                    ((HiddenField)Pack.Form.FindControl<HiddenField>("FromBillNumberID")).Value = allotapplyBill.GetValue<int>("allotapplybillid");

                    InvokeAllotApplyBillControlReadOnly(true);

                    IList details = allotapplyBill["details"] as IList;
                    IList gridData = new HashObjectList();
                    foreach (IHashObject item in details)
                    {
                        item["isLoadApply"] = 1;
                        IHashObject rowData = ToRowData(item);
                        rowData["ktypeid"] = Pack.stockOutEdit.Value;
                        rowData["kfullname"] = Pack.stockOutEdit.Text;
                        rowData["ktypeid2"] = Pack.stockInEdit.Value;
                        // kfullname2 is set from the out-warehouse text here, but ktypeid2 and
                        // kfullname2 are overwritten from the request item a few lines below.
                        rowData["kfullname2"] = Pack.stockOutEdit.Text;
                        // flag 1 rows fill both the out cargo and the generic cargo fields; flag 2
                        // rows fill only the in cargo. Other flags are ignored.
                        IList ilSingle = new BillPublicServiceProxy().GetTowKCargo(rowData);
                        foreach (IHashObject cargoObj in ilSingle)
                        {
                            if (cargoObj.GetValue<int>("flag", 0) == 1)
                            {
                                rowData["outcargoid"] = cargoObj.GetValue<int>("cargoid", 0);
                                rowData["cargofullnameout"] = cargoObj.GetValue<string>("fullname", string.Empty);
                                rowData["cargoid"] = cargoObj.GetValue<int>("cargoid", 0);
                                rowData["cargofullname"] = cargoObj.GetValue<string>("fullname", string.Empty);
                            }
                            else if (cargoObj.GetValue<int>("flag", 0) == 2)
                            {
                                rowData["incargoid"] = cargoObj.GetValue<int>("cargoid", 0);
                                rowData["cargofullnamein"] = cargoObj.GetValue<string>("fullname", string.Empty);
                            }
                        }
                        rowData["qty"] =item ["qty"];

                        rowData["itemid"] = item["itemid"];
                        rowData["customitemfrom"] = item.GetValue<int?>("customitemfrom");
                        // iscombined reuses customitemfrom, with 0 when that value is absent.
                        rowData["iscombined"] = item.GetValue<int>("customitemfrom", 0);
                        rowData["itemname"] = item["itemname"];
                        rowData["ktypeid2"] = item["ktypeid2"];
                        rowData["kfullname2"] = item["kfullname2"];
                        // Request lines carry no price; price and total start at 0 and the
                        // quantity recalculation below runs on that basis.
                        rowData["price"] = 0;
                        rowData["total"] = 0;

                        rowData["allotid"] = item["id"];

                        rowData["base"] = item["comment"];

                        GridCalcRunner.NewQtyChange(rowData);

                        gridData.Add(rowData);
                    }
                    Pack.Grid.DataSource = gridData; //绑定数据
                    if (UserConfig.IfUseGoodsNumber)
                    {
                        AllotApplyBillPtypeDefaultGoodsNumber();
                    }

                    if (this.Pack.BillDate.Value != null) this.ButtonClickRunner.doChangeBillDateGetNewBillCode(this.Pack.BillDate.Value.ToString());
                    // Loading a request always turns same-warehouse cargo mode off (where the page has
                    // it) and reruns its handler so the in-warehouse edit becomes editable again.
                    CheckBox useCarGo = Pack.Form.FindControl<CheckBox>("IsUseCarGo");
                    if (useCarGo != null)
                    {
                        useCarGo.IsChecked = false;
                        useCarGo.RaiseChange();
                    }

                    // Stock on hand is computed on a fresh snapshot of the form and the grid is
                    // rebound to its details, so the displayed rows are the refreshed copies.
                    IHashObject bill = this.Form.SaveData();
                    this.doAccountQty(bill);
                    Pack.Grid.DataSource = bill.GetValue<IList>("details");
                });
            };
        }
        /// <summary>
        /// 导入数据至界面
        /// </summary>
        /// <returns></returns>
        private void AllotApplyBillPtypeDefaultGoodsNumber()
        {
            // One goods-number service call per grid row; rows with no default batch are skipped
            // and keep no batch.
            foreach (IHashObject item in Pack.Grid.SaveData())
            {
                IHashObject data = new HashObject();

                data["ktypeid"] = item.GetValue<string>("ktypeid");
                data["ptypeid"] = item.GetValue<string>("typeid");
                data["billtype"] = ((BillType)Pack.BillType);
                data["btypeid"] = string.Empty;
                data["wxproperty"] = 0;
                data["itemid"] = item.GetValue<int>("itemid");
                data["iscombined"] = item.GetValue<int>("iscombined");
                data["stypeid"] = Pack.Subsite.Value;
                data["alldata"] = 1;
                data["filterStr"] = string.Empty;

                IHashObject datas = new SelectGoodsNumberServiceProxy().getDataSource(data);
                if (datas == null || datas.Count == 0)
                {
                    continue;
                }
                IList dataSource = new HashObjectList();
                dataSource.Add(datas);
                // The row's __rowIndex is what ties the chosen batch back to the grid row, so it
                // must be present in the saved data.
                GoodsNumberRunner.AfterGoodsNumberSelected(Pack, Pack.Grid, item, dataSource, item.GetValue<int>("__rowIndex"), 0, false);
            }
        }

        /// <summary>
        /// 导入Excel明细(AllotBillAction.doImport，调拨单共用)：导入控件按单据类型与模板收集明细，
        /// 取回的行补全后加到表格末尾，再按出、入仓库重填各行(ktypeChange)。
        /// </summary>
        /// <param name="billType">导入数据所属的单据类型</param>
        /// <param name="template">导入模板</param>
        /// <param name="priceField">取价字段，空为不取价</param>
        /// <param name="ktypeChange">单据的出、入仓库改变处理</param>
        protected void ImportAllotDetails(string billType, string template, string priceField, EventHandler ktypeChange)
        {
            var bill = Pack.Form.SaveData().Clone();
            // Branch is required only when branches are in use; both warehouses are always
            // required before importing.
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("stypeid")) && SysData.IfSType, "请先选择分支机构！");
            UIUtils.CheckError(string.IsNullOrEmpty(bill.GetValue<string>("ktypeidout")) || string.IsNullOrEmpty(bill.GetValue<string>("ktypeidin")), "请选择仓库！");

            // The import user id joins the user id and bill type with a fixed separator; the
            // same pair is cleared before and after the import.
            string importUserId = UserInfo.UserID + "я" + billType;
            this.Service.DeleteImportInfo(UserInfo.UserID, billType);

            var config = new HashObject();
            config.Add(ConfigKeyData.UserID, importUserId);
            config.Add("billtype", billType);
            ImportUtils.SendConfigData(template, ImportUtils.Add(config));

            IList imported = this.Service.ShowImportInfoByPrices(UserInfo.UserID, billType, (Pack.Subsite.Value ?? string.Empty).ToString(), priceField);
            if (imported.Count > 0)
            {
                IList rows = Pack.Grid.SaveData();
                for (int i = 0, count = imported.Count; i < count; i++)
                {
                    IHashObject item = (HashObject)imported[i];
                    var rowData = new HashObject();
                    this._initDetailData(rowData);

                    var row = StringHelper.CombineHash(rowData, item);
                    // Clears stock on hand on the source item after the row copy is made, so the
                    // new row keeps the imported value.
                    item["accountqty"] = null;
                    row["discount"] = 1;
                    row["tax"] = 0;
                    this.GridCalcRunner.MQtyChange(row);
                    // Only with config 2 is the price rule handler applied to imported rows.
                    if (UserConfig.IfUsePAllotCostPrice.ToString() == "2")
                    {
                        PriceHandler.Handle(row, row);
                    }

                    row["conversionrelationship"] = string.Format(
                        "1 {0} = {1} {2}",
                        row.GetValue<string>("munit", ""),
                        row.GetValue<decimal>("munitrate", 1).ToString("0.########"),
                        row.GetValue<string>("unit", ""));

                    if (!string.IsNullOrEmpty(item.GetValue<string>("serial", string.Empty)))
                    {
                        row["serial"] = item["serial"];
                    }
                    rows.Add(row);
                }

                // Warehouses are blanked and then set again through doKtypeChangeNew so every row,
                // including earlier ones, takes the empty header values.
                Pack.stockOutEdit.Value = "";
                Pack.stockOutEdit.Text = "";
                Pack.stockInEdit.Value = "";
                Pack.stockInEdit.Text = "";
                Pack.Grid.DataSource = rows;
                this.Service.DeleteImportInfo(UserInfo.UserID, billType);

                // IsTriggerOtherFunction is held true only around these two calls and reset
                // afterwards.
                Pack.IsTriggerOtherFunction = true;
                ktypeChange(Pack.stockOutEdit, null);
                ktypeChange(Pack.stockInEdit, null);
                Pack.IsTriggerOtherFunction = false;
            }
        }
    }
}
