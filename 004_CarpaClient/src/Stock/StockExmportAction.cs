/*
 * Drives a stock-out bill form whose detail rows come from an uploaded file or from lines pulled
 * out of a source bill. Source lines chosen in a modal search are linked back through frombillid.
 * doAccountQty then gives them their actual stock quantity from the service, and GetFzQty plus a
 * grid recalculation fill in the rest before they become the grid's data source. The ExportName
 * selector is made read-only whenever a detail row carries a frombillcode. The row-delete,
 * product-change and draft-load handlers recompute that lock, so the type stays fixed while linked
 * rows exist. Saving adds a per-row check for product, quantity and cargo slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using CarpaClient.Vch;
using CarpaClient.Common;
using CarpaClient.Plug;
using Carpa.Collections;
namespace CarpaClient.Stock
{
    public class StockExmportAction : GoodsBillAction<StockExmportForm, CarpaServer.Stock.Proxy.StockExmportServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            // Subsite is hidden unless SysData.IfSType is set; SearchSbill follows the same switch
            // and only demands stypeid when it is set.
            if (!SysData.IfSType)
            {
                Form.Subsite.IsVisible = false;
            }
            XWSelectorEdit ExportNameObj = (XWSelectorEdit)this.Form.FindName("ExportName");

            ((BilltypeSelectorInit)ExportNameObj.Selector).bill = Convert.ToInt32(this.Form.BillType.Value);
        }

        /// <summary>
        /// 导入文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Returns quietly when the upload button is hidden or disabled, so the upload dialog
            // opens only when the button itself could be used.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            IHashObject Data = new HashObject();
            Data["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            Data["billtype"] = Form.BillType.Value;
            Data["billindextype"] = 0;
            Data["billnumberid"] = Form.BillNumberId.Value;
            // The bill's GUID ties the uploaded files to this bill.
            Data["guid"] = Pack.BillGuid;
            CarpaClient.QP.Vch.QP_BillUpFileAction upAction = ObjectFactory.Create<CarpaClient.QP.Vch.QP_BillUpFileAction>(typeof(CarpaClient.QP.Vch.QP_BillUpFileAction));
            Data.CopyTo(upAction.PageParams);
            upAction.ExecuteModal();

            // In the Ok handler the include-file popup is always cleared, but the form is marked
            // changed and the popup rebuilt only when the upload reports a count above zero; a
            // count of 0 or a missing count leaves it cleared.
            upAction.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>(
                delegate(object s1, System.ComponentModel.CancelEventArgs e1)
                {
                    FloatingControlImplement.ClearInCludeFilePopup(Form);
                    IHashObject OutData = upAction.GetUpData;
                    if (OutData.GetValue<int>("count") > 0)
                    {
                        this.doFormChange(Form, null);

                        FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, CarpaServer.Common.Proxy.BillState.NoApproved);
                    }
                }
            );
        }

        /// <summary>
        /// 查询原单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SearchSbill(object sender, EventArgs e)
        {
            // The header snapshot becomes the search dialog's PageParams below, so the bill's
            // header fields travel to the search as its parameters.
            IHashObject Data = Form.SaveData(true);
            if (!SysData.IfSType)
            {
                if (Data.GetValue<string>("frombilltype").Length == 0)
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, "出库类型为空！");
                    return;
                }
            }
            else
            {
                if (Data.GetValue<string>("stypeid").Length == 0 || Data.GetValue<string>("frombilltype").Length == 0)
                {
                    Galbenia.Windows.Common.UIUtils.CheckAlert(true, "分支机构或者出库类型为空！");
                    return;
                }
            }
            //判断仓库没有选择，查询单据
            Galbenia.Windows.Common.UIUtils.CheckError(string.IsNullOrEmpty(Form.Stock.Text), "请选择仓库！");
            //原单查询页面
            CarpaClient.Common.SearchSourceBillAction action = ObjectFactory.Create<CarpaClient.Common.SearchSourceBillAction>(typeof(CarpaClient.Common.SearchSourceBillAction));
            action.PageParams = Data;
            action.PageParams["checke"] = "";
            action.PageParams["flag"] = "e";
            action.PageParams["billstate"] = 3;
            action.PageParams["ktypeid"] = Form.Stock.Value;
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender_, System.ComponentModel.CancelEventArgs e_)
            {
                // A null result, or one that is not an IList, ends the handler without touching
                // the grid.
                IList list = action.ReturnData!=null ? action.ReturnData as IList : null;

                if (list == null || list.Count == 0)
                    return;

                // Each source line's id and bill number are copied into frombillid and
                // frombillnumberid so the row keeps its link to the source bill; a zero nqty with
                // a blank nunit is shown as empty rather than 0.
                foreach (Carpa.Collections.IHashObject item in list)
                {
                    item["frombillid"] = item["id"];
                    item["frombillnumberid"] = item["billnumberid"];
                    if (item.GetValue<decimal>("nqty") == 0 && string.IsNullOrWhiteSpace(item.GetValue<string>("nunit")))
                        item["nqty"] = string.Empty;
                }

                ClearGridSortFlag(Pack);
                // factqty is filled in on the original items here, before the loop below replaces
                // each item with the service's result.
                this.doAccountQty(list);

                //单据关联订单配置项开启后批号,生产日期,有效期为只读,如果开启关联订单则这些列禁止编辑
                if (CarpaClient.UserConfig.QuoteBillOutStock)
                {
                    this.Form.Grid.FindColumn("itemid").IsEnabled = false;
                    this.Form.Grid.FindColumn("producedate").IsEnabled = false;
                    this.Form.Grid.FindColumn("validdate").IsEnabled = false;
                    this.Form.Grid.FindColumn("goodsnumber").IsEnabled = false;
                }
                else
                {
                    this.Form.Grid.FindColumn("itemid").IsEnabled = true;
                    this.Form.Grid.FindColumn("producedate").IsEnabled = true;
                    this.Form.Grid.FindColumn("validdate").IsEnabled = true;
                    this.Form.Grid.FindColumn("goodsnumber").IsEnabled = true;
                }
                for (int i = 0; i < list.Count; i++)
                {
                    Carpa.Collections.IHashObject pdata = list[i] as Carpa.Collections.IHashObject;
                    // The row's quantity is taken from incompleteqty, so a source line with
                    // incompleteqty 4 enters with qty 4 whatever its original quantity was.
                    pdata["qty"] = pdata.GetValue<decimal>("incompleteqty");
                    IHashObject outData = this.Service.GetFzQty(pdata);

                    // The service's result replaces the list entry, and QtyChange then
                    // recalculates that replaced row in place.
                    list[i] = outData;

                    //通过表格计算类计算商品数量
                    GridCalcRunnerNew gridRun = new GridCalcRunnerNew(this.Pack);
                    gridRun.QtyChange(list[i] as IHashObject);
                }
                //引入单据后导出类型只读
                this.Form.ExportName.IsReadOnly = true;
                // Assigning the list replaces whatever rows the grid held before.
                this.Form.Grid.DataSource = list;

            };
        }

        /// <summary>
        /// 设置实际库存数量
        /// </summary>
        /// <param name="list">原单明细</param>
        protected void doAccountQty(IList list)
        {
            // Uses Pack.Grid, or Pack.GridOut when Grid is null; if neither exists or the grid has
            // no factqty column, every row is skipped and no stock query is made.
            Galbenia.Windows.Controls.DataGrid gridObj = Pack.Grid != null ? Pack.Grid : Pack.GridOut;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject dataObj = (IHashObject)list[i];
                if (dataObj != null && gridObj != null && gridObj.FindColumn("factqty") != null)
                {
                    HashObject data = new HashObject();
                    data.Add("PTypeID", dataObj.GetValue<string>("typeid", ""));
                    data.Add("KTypeID", dataObj.GetValue<string>("ktypeid", ""));
                    data.Add("GoodsNumber", dataObj.GetValue<string>("goodsnumber", ""));
                    // ItemID defaults to "0" while the other keys default to empty strings.
                    data.Add("ItemID", dataObj.GetValue<string>("itemid", "0"));
                    data.Add("producedate", dataObj.GetValue<string>("producedate", ""));
                    data.Add("validdate", dataObj.GetValue<string>("validdate", ""));

                    if (gridObj.FindColumn("cargoid") != null || gridObj.FindColumn("outcargoid") != null)
                        data.Add("CargoID", dataObj.ContainsKey("cargoid") ? dataObj["cargoid"] : dataObj.ContainsKey("outcargoid") ? dataObj["outcargoid"] : 0);

                    // A cost price is sent only when SysData.Costing is 3 or 0 and the bill type
                    // is not in the listed set; goodsnumberprice is preferred, then
                    // goodscostprice, else an empty string.
                    if ((SysData.Costing == 3 || SysData.Costing == 0) && 
                        !AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "34,6,144,301"))
                        data.Add("goodscostprice", dataObj.GetValue<string>("goodsnumberprice", "") != "" ? dataObj.GetValue<string>("goodsnumberprice") : dataObj.GetValue<string>("goodscostprice", "") != "" ? dataObj.GetValue<string>("goodscostprice") : "");

                    // For the listed bill types ifcommission is set to 1 and CargoID is forced to
                    // 0, overriding the value set above.
                    if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), "145,146,141,142"))
                    {
                        data.Add("ifcommission", 1);
                        data["CargoID"] = 0;
                    }

                    //获取UnitGroup,UnitID
                    ClientBillUtils.GetStockQtyUnitIdParam(data, dataObj);
                    data["isSelectedGoodsNo"] = dataObj.GetValue<string>("isSelectedGoodsNo", "0");
                    // A row with a non-empty serial, or one that has an isSelectedGoodsNo key at
                    // all (even "0"), is sent as "1".
                    if (!string.IsNullOrEmpty(dataObj.GetValue<string>("serial", string.Empty)) || dataObj.ContainsKey("isSelectedGoodsNo"))
                        data["isSelectedGoodsNo"] = "1";

                    IHashObject returnData = this.Service.GetFactGoodsStockQty(data);
                    // factqty is overwritten only when the service returns a non-empty result;
                    // otherwise the row keeps its old value.
                    if (returnData != null && returnData.Count > 0)
                        dataObj["factqty"] = returnData.GetValue<decimal?>("factqty");
                }
            }
        }

        public override void _refreshUI()
        {
            base._refreshUI();

            StockExmportForm vForm = this.Form;
            string gridReadOnly = Convert.ToString(vForm.hdnGridReadOnly.Value);
            // Only the value "1" counts as read-only; any other value, including empty, means the
            // bill can be edited.
            bool isReadWrite = gridReadOnly != "1";

            IControl[] controls = new IControl[] {
                vForm.BillDate,
                vForm.BillCode,
                vForm.Employee,
                vForm.Subsite,
                vForm.Department,
                vForm.Stock,
                vForm.Explain,
                vForm.Comment,
                vForm.ShowHeadDetail,
                vForm.UserCodeOrFullName,
                vForm.QueryFilter,
                vForm.QueryPtype,
                vForm.LoadAuditBill,
                vForm.SearchBill,
                vForm.LoadDraft,
                vForm.VaildataDraft,
                vForm.VaildataSave,
                vForm.btnClose,
                vForm.entryCode,
            };

            this.BatchEnabled(controls, isReadWrite);

            // btnClose is in the batch above but is set again here, ending up enabled only in
            // read-only mode.
            this.Form.btnClose.IsEnabled = !isReadWrite;
            this.Form.Grid.IsReadOnly = !isReadWrite;

            this.Form.auditBill.IsVisible = !isReadWrite;
            // The query button needs a saved bill (BillNumberId not -1) as well as the permission.
            this.Form.btnQueryBill.IsVisible = (int)this.Form.BillNumberId.Value != -1 && Limit.LIMIT_BILLCENTEROT_BILLCHECK;

            this.InitlizeIniBill();

            // A draft that already has a bill number, or a page opened with ischeck = 1, keeps the
            // source type locked.
            bool draftBill = Form.ServerContext.VariableExists("IsDraftBill") && Convert.ToBoolean(Form.ServerContext["IsDraftBill"]) && this.Form.BillNumberId.Value.ToString() != "-1";
            if (this.PageParams.GetValue<int>("ischeck") == 1 || draftBill)
            {
                this.Form.ExportName.IsReadOnly = true;
            }
        }



        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // The && short-circuits, so the detail check runs only after the base checks pass.
            return base.doSaveCheck(data) && this.CheckDetailsData(data);
        }

        public override void _doRefresh()
        {
            Galbenia.Windows.Controls.DataGrid vGrid = this.Form.Grid;
        }

        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {


            // Stops at the first failing row, checking product, then quantity, then cargo slot; an
            // empty details list passes. When a check fails, the method returns whatever
            // FocusColumn returns after focusing that cell.
            foreach (CarpaClient.Vch.BillDetail det in data.details)
            {
                // __rowIndex is zero-based, so index 2 is reported as row 3.
                string vMsg = string.Format("第{0}行商品没有填写", det.__rowIndex + 1);
                if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty(det.fullname), vMsg + "商品！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.UserCode, det.__rowIndex);
                if (Galbenia.Windows.Common.UIUtils.CheckAlert(AppUtils.IsNullOrZero(det.qty), vMsg + "数量！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Qty, det.__rowIndex);
                if (Galbenia.Windows.Common.UIUtils.CheckAlert(string.IsNullOrEmpty(det.cargoid), vMsg + "货位！"))
                    return CursorControl.FocusColumn(this.Form.Grid, GridColumnName.Cargoid, det.__rowIndex);
            }

            return true;
        }

        public void DoRowDeleted(object sender, EventArgs e)
        {
            // Runs after a deletion on the rows that remain: ExportName is locked if any remaining
            // row has a frombillcode and unlocked otherwise, including when there is no details
            // list.
            IHashObject content = this.Form.SaveData(true).Clone();

            bool isNullsource = false;

            if (content != null)
            {
                IList contents = content["details"] as IList;

                if (contents != null)
                {
                    foreach (IHashObject vData in contents)
                    {
                        if (vData.GetValue<string>("frombillcode", "") != "")
                        {
                            isNullsource = true;
                        }
                    }
                }
            }
            this.Form.ExportName.IsReadOnly = isNullsource;
        }

        internal void DoRowDeleting(object sender, Galbenia.Windows.Controls.DataGridRowDeletingEventArgs e)
        {
            IHashObject vbt = this.Form.Grid.SelectedRowData;
            if (vbt != null)
            {
                // Unlocks before a linked row is deleted; DoRowDeleted then locks it again if
                // other linked rows remain.
                if (vbt.GetValue<string>("frombillcode", "") != "")
                {
                    this.Form.ExportName.IsReadOnly = false;
                }
            }
        }

        protected override IHashObject GetSelectLoadBillParams()
        {
            IHashObject param = base.GetSelectLoadBillParams();
            // Both the source type's value and its display text are added to the base parameters.
            param.Add("frombilltype", this.Form.ExportName.Value);
            param.Add("frombillname", this.Form.ExportName.Text);
            return param;
        }
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);
            IList detailList = billInfo["details"] as IList;
            if (detailList == null || detailList.Count == 0)
                return;
            // Draft rows get their factqty refreshed the same way as rows from a source bill.
            this.doAccountQty(detailList);
            billInfo["details"] = detailList;
            foreach (IHashObject vdata in detailList)
            {
                // A draft with a linked row locks the source type, but a draft without one does
                // not unlock it here.
                if (vdata.GetValue<string>("frombillcode", "") != null && vdata.GetValue<string>("frombillcode", "") != "")
                {
                    this.Form.ExportName.IsReadOnly = true;
                    break;
                }
            }
        }
        /// <summary>
        /// 触发商品改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doPtypeChange(object sender, Galbenia.Windows.Controls.ColumnChangeEventArgs e)
        {
            // Applies the same rule to the grid's current rows: any linked row locks the source
            // type, and no linked rows or an empty grid unlocks it.
            IList data = Form.Grid.SaveData();
            if (data.Count > 0)
            {
                bool isNullsource = false;
                foreach (IHashObject vdata in data)
                {
                    if (vdata.GetValue<string>("frombillcode", "") != null && vdata.GetValue<string>("frombillcode", "") != "")
                    {
                        this.Form.ExportName.IsReadOnly = true;
                        isNullsource = true;
                        break;
                    }
                }
                if (!isNullsource)
                {
                    this.Form.ExportName.IsReadOnly = false;
                }
            }
            else
            {
                this.Form.ExportName.IsReadOnly = false;
            }

        }

        /// <summary>
        /// 清除导入类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void DoImportChange(object sender, EventArgs e)
        {
            // A blank selection clears both the type and its name in the form data, so neither
            // still holds the previous value.
            if (string.IsNullOrWhiteSpace(this.Form.ExportName.Value.ToString()))
            {
                this.Form.DataSource["frombilltype"] = string.Empty;

                this.Form.DataSource["frombillname"] = string.Empty;
            }
        }
        public StockExmportAction(StockExmportForm form) : base(form) { }
        public StockExmportAction() { }

        protected override StockExmportForm CreateForm()
        {
            // The form is built from its GAML layout file each time the action creates one.
            return GamlReader.LoadForm<StockExmportForm>("Stock/StockExmport.gaml");
        }
    }
}
