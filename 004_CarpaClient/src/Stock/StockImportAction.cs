/*
 * Drives the stock-import bill form on top of GoodsBillAction. Detail rows can come from an
 * uploaded file (DoUpFile) or from audited source bills chosen in SearchSourceBillAction
 * (SearchSbill). Rows from a source bill are filled with live stock quantities by doAccountQty and
 * recalculated before they replace the grid. Several handlers keep one rule: ImportName is
 * read-only while any detail row carries a frombillcode, and editable again once none does. These
 * are row deleting and deleted, column change, draft binding and UI refresh. _refreshUI toggles
 * the header controls on hdnGridReadOnly, and saving also needs every row to have goods, quantity
 * and cargo.
 */
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient.Plug;
using CarpaClient.QP.Vch;
using CarpaClient.Utils;
using CarpaClient.Vch;
using CarpaServer.Common.Proxy;
using CarpaServer.Stock.Proxy;
using Carpa.Collections;
using System;
using System.Collections;
using System.Collections.Generic;

namespace CarpaClient.Stock
{
    public class StockImportAction : GoodsBillAction<StockImportForm, StockImportServiceProxy>
    {
        /// <summary>
        /// 初始化表单
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            string readonlyMode = Convert.ToString(Form.hdnGridReadOnly.Value);

            // In single-store mode the store field is hidden; the import-type selector is then
            // told the current bill type so its choices follow it.
            if (!SysData.IfSType) Form.Subsite.IsVisible = false; //单店版，隐藏门店字段
            //初始化入库单据类型
            XWSelectorEdit ctrlImportEdit = (XWSelectorEdit)Form.FindName("ImportName");
            (ctrlImportEdit.Selector as BilltypeSelectorInit).bill = Convert.ToInt32(Form.BillType.Value);
        }
        /// <summary>
        /// 选货加载文件
        /// </summary>
        public void DoUpFile(object sender, EventArgs e)
        {
            // Does nothing when the upload button is hidden or disabled.
            if (!Form.btnUpFile.IsVisible || !Form.btnUpFile.IsEnabled) return;
            QP_BillUpFileAction upAction;
            IHashObject p = new HashObject();
            p["readonly"] = Form.hdnGridReadOnly.Value.ToString();
            p["billtype"] = Form.BillType.Value;
            p["billindextype"] = 0;
            p["billnumberid"] = Form.BillNumberId.Value;
            p["guid"] = Pack.BillGuid;
            upAction = ObjectFactory.Create<QP_BillUpFileAction>(typeof(QP_BillUpFileAction));
            p.CopyTo(upAction.PageParams);

            upAction.ExecuteModal();
            upAction.Form.Ok += delegate(object s1, System.ComponentModel.CancelEventArgs e1)
            {
                //清除悬浮菜单上箭头指向的内容
                FloatingControlImplement.ClearInCludeFilePopup(Form);

                IHashObject upData = upAction.GetUpData;
                // Only an upload reporting a count above zero marks the form as changed and shows
                // the included-file popup; a zero count leaves the form untouched.
                if (upData.GetValue<int>("count", 0) > 0)
                {
                    base.doFormChange(Form, null);
                    //显示悬浮菜单
                    FloatingControlImplement.CreatePopupIncludeFile(Pack.Form, BillState.USING);
                }
            };
        }

        public void SearchSbill(object sender, EventArgs e)
        {
            // Required header fields are checked first: single-store needs frombilltype, and
            // multi-store also needs stypeid. If one is missing, an alert is shown and no search
            // is opened.
            IHashObject obj = Form.SaveData(true);  //需要对单据做预处理。

            if (!SysData.IfSType)
            {
                if (obj.GetValue<string>("frombilltype").Length == 0)
                {
                    UIUtils.CheckAlert(true, "入库类型为空！");
                    return;
                }
            }
            else
            {
                if (obj.GetValue<string>("stypeid").Length == 0 || obj.GetValue<string>("frombilltype").Length == 0)
                {
                    UIUtils.CheckAlert(true, "分支机构或者入库类型为空！");
                    return;
                }
            }

            //单据仓库不能为空
            UIUtils.CheckError(string.IsNullOrEmpty(Form.Stock.Text), "请选择仓库！");


            SearchSourceBillAction action = ObjectFactory.Create<SearchSourceBillAction>(typeof(SearchSourceBillAction));
            obj["explain"] = "";
            obj["comment"] = "";
            // The saved form data, with explain and comment blanked, become the search criteria;
            // the keys below add the warehouse and search flags.
            action.PageParams = obj;

            action.PageParams["checke"] = "";  //展示来源单据时所传递的单据编号
            action.PageParams["flag"] = "i";
            action.PageParams["billstate"] = 3;  //来源单据只查审核单据
            action.PageParams["ktypeid"] = Form.Stock.Value;  //仓库

            action.ExecuteModal();
            action.Form.Ok += delegate(object sender_, System.ComponentModel.CancelEventArgs e_)
            {
                // A cancelled or empty selection leaves the grid as it was.
                IList items = action.ReturnData;
                if (items == null || items.Count == 0)
                    return;
                foreach (IHashObject _item in items)
                {
                    // Each returned row keeps its source bill's id and number as frombillid and
                    // frombillnumberid, which links the detail back to that bill.
                    _item["frombillid"] = _item["id"];
                    _item["frombillnumberid"] = _item["billnumberid"];
                    //如果单据中的【参及单位数量、参及单位】为空，就另值为空
                    if (_item.GetValue<decimal>("nqty", 0) == 0 && string.IsNullOrWhiteSpace(_item.GetValue<string>("nunit", string.Empty)))  
                    {
                        // For example, nqty 0 with no nunit becomes an empty string, while nqty 0
                        // with nunit set stays 0.
                        _item["nqty"] = string.Empty;
                    }
                }
                // The grid's sort flag is cleared because its contents are about to be replaced
                // wholesale.
                ClearGridSortFlag(Pack);

                // Stock quantities are looked up before the quantity columns are reset and
                // recalculated below.
                this.doAccountQty(items);

                // With QuoteBillInStock on, the item, production date, expiry date and
                // goods-number columns are locked so the values taken from the source bill stay as
                // they are. With it off, they are editable.
                if (UserConfig.QuoteBillInStock)
                {
                    Form.Grid.FindColumn("itemid").IsEnabled = false;
                    Form.Grid.FindColumn("producedate").IsEnabled = false;
                    Form.Grid.FindColumn("validdate").IsEnabled = false;
                    Form.Grid.FindColumn("goodsnumber").IsEnabled = false;
                }
                else
                {
                    Form.Grid.FindColumn("itemid").IsEnabled = true;
                    Form.Grid.FindColumn("producedate").IsEnabled = true;
                    Form.Grid.FindColumn("validdate").IsEnabled = true;
                    Form.Grid.FindColumn("goodsnumber").IsEnabled = true;
                }

                // For each row, qty is set from incompleteqty, GetFzQty returns a replacement row
                // that is stored back into the list, and QtyChange recalculates from the new qty.
                // The qty must be set before the recalculation for it to take effect.
                for (int i = 0; i < items.Count; i++)
                {
                    //销售退货调入时，数量字段赋值为“未退数量”
                    IHashObject billItem = items[i] as IHashObject;
                    billItem["qty"] = billItem.GetValue<decimal>("incompleteqty");
                    //将辅单位数量置空
                    items[i] = Service.GetFzQty(billItem as IHashObject);
                    // 导入明细自动计算
                    var calc = new GridCalcRunnerNew(this.Pack);
                    calc.QtyChange(items[i] as IHashObject);
                }
                // After an import the type selector is locked, and the grid's data source is
                // replaced by the imported rows.
                Form.ImportName.IsReadOnly = true;
                Form.Grid.DataSource = items;
            };
        }

        /// <summary>
        /// Picks Pack.Grid, falling back to GridOut, and queries only when that grid has a factqty
        /// column. The query uses goods and warehouse ids, and a cargo id when the grid has a cargo
        /// column (cargoid, else outcargoid, else 0). For the listed bill types it adds
        /// ifcommission and forces the cargo id to 0.
        /// </summary>
        protected void doAccountQty(IList list)
        {
            DataGrid grid = Pack.Grid != null ? Pack.Grid : Pack.GridOut;
            for (int i = 0; i < list.Count; i++)
            {
                IHashObject item = (IHashObject)list[i];
                if (item != null && grid != null && grid.FindColumn("factqty") != null)
                {
                    HashObject para = new HashObject();
                    para.Add("PTypeID", item.GetValue<string>("typeid", ""));
                    para.Add("KTypeID", item.GetValue<string>("ktypeid", ""));
                    if (grid.FindColumn("cargoid") != null || grid.FindColumn("outcargoid") != null)
                    {
                        para.Add("CargoID", item.ContainsKey("cargoid") ? item["cargoid"] : (item.ContainsKey("outcargoid") ? item["outcargoid"] : 0));
                    }
                    if (AppUtils.CheckExists(Pack.BillTypeEdit.Value.ToString(), ("145,146,141,142"))) //委托经营退货和换入的情况
                    {
                        para.Add("ifcommission", 1);
                        para["CargoID"] = 0;
                    }
                    para["isSelectedGoodsNo"] = item.GetValue<string>("isSelectedGoodsNo", "0");
                    // The mere presence of the isSelectedGoodsNo key forces "1", even if its value
                    // is "0"; a non-empty serial does the same.
                    if (!string.IsNullOrEmpty(item.GetValue<string>("serial", string.Empty)) || item.ContainsKey("isSelectedGoodsNo"))
                    {
                        para["isSelectedGoodsNo"] = "1";
                    }
                    IHashObject ret = Service.GetFactGoodsStockQty(para);
                    // A null or empty reply leaves the row's existing quantity fields unchanged.
                    if (ret != null && ret.Count > 0)
                    {
                        item["factqty"] = ret.GetValue<decimal?>("factqty");
                        item["saleunitqty"] = ret.GetValue<string>("saleunitqty");
                        item["buyunitqty"] = ret.GetValue<string>("buyunitqty");
                        item["stockunitqty"] = ret.GetValue<string>("stockunitqty");
                    }
                }
            }
        }

        /// <summary>
        /// 初始化界面 
        /// </summary>
        public override void _refreshUI()
        {
            base._refreshUI();
            StockImportForm form = this.Form;

            string readonlyMode = Convert.ToString(form.hdnGridReadOnly.Value);
            bool enabled = readonlyMode != "1";

            IControl[] ctrls = new IControl[]{ 
                form.BillDate ,
                form.BillCode ,
                form.Employee ,
                form.Subsite,
                form.Department,
                form.Stock,
                form.Explain,
                form.Comment,
                form.ShowHeadDetail,
                form.UserCodeOrFullName,
                form.QueryFilter,
                form.QueryPtype,
                form.LoadAuditBill,
                form.SearchBill,
                form.LoadDraft,
                form.VaildataDraft,
                form.VaildataSave,
                form.btnClose,
            form.entryCode
            };
            this.BatchEnabled(ctrls, enabled);
            form.btnClose.IsEnabled = !enabled;
            form.Grid.IsReadOnly = !enabled;
            form.auditBill.IsVisible = !enabled;
            // The query-bill button appears only for a saved bill (id not -1) when the user has
            // the bill-check right.
            Form.btnQueryBill.IsVisible = ((int)this.Form.BillNumberId.Value != -1) && Limit.LIMIT_BILLCENTEROT_BILLCHECK;

            
            InitlizeIniBill(); //审核，冲单，复制新增，红单冲单需做的特殊处理. 需读取审核数量等字段。
            // A bill counts as a draft only when the context flag exists, is true, and the bill
            // already has an id.
            Boolean isDraft = this.Form.ServerContext.VariableExists("IsDraftBill") && Convert.ToBoolean(this.Form.ServerContext["IsDraftBill"]) && this.Form.BillNumberId.Value.ToString() != "-1";
            if (PageParams.GetValue<int>("ischeck", 0) == 1 || isDraft)       //审核时，引入单据不允许修改
            {
                Form.ImportName.IsReadOnly = true;
            }
        }


        /// <summary>
        /// 双击刷新页面数据
        /// </summary>
        public override void _doRefresh()
        {
            DataGrid gridMain = Form.Grid;
        }

        protected override bool doSaveCheck(CarpaClient.Vch.Bill data)
        {
            // Short-circuit order means the detail rows are checked only after the base checks
            // pass.
            return base.doSaveCheck(data) && CheckDetailsData(data);
        }


        /// <summary>
        /// Scans rows in order and stops at the first row missing goods, quantity or cargo,
        /// focusing that cell. It returns FocusColumn's result instead of true. Rows are numbered
        /// from 1: __rowIndex 0 reports row 1.
        /// </summary>
        private bool CheckDetailsData(CarpaClient.Vch.Bill data)
        {
            foreach (BillDetail det in data.details)
            {
                string message = string.Format("第{0}行商品没有填写", det.__rowIndex + 1);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(det.fullname), message + "商品！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.UserCode, det.__rowIndex);
                if (UIUtils.CheckAlert(AppUtils.IsNullOrZero(det.qty), message + "数量！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Qty, det.__rowIndex);
                if (UIUtils.CheckAlert(string.IsNullOrEmpty(det.cargoid), message + "货位！")) return CursorControl.FocusColumn(Form.Grid, GridColumnName.Cargoid, det.__rowIndex);
            }

            return true;
        }


        /// <summary>
        /// 引入单据后，通过行删除把数据，删除光时，释放引入单据按钮
        /// </summary>
        public void DoRowDeleted(object sender, EventArgs e)
        {
            // Recomputes the lock from the rows that remain: read-only if any still has a
            // frombillcode, editable otherwise.
            IHashObject objSaveData = this.Form.SaveData(true).Clone();
            bool states = false;
            if (objSaveData != null)
            {
                IList details = objSaveData["details"] as IList;
                if (details != null)
                {
                    foreach (IHashObject det in details)
                    {
                        if (det.GetValue<string>("frombillcode", "") != "")
                        {
                            states = true;
                        }
                    }
                }
            }
            Form.ImportName.IsReadOnly = states;
        }
         internal void DoRowDeleting(object sender, DataGridRowDeletingEventArgs e)
         {
             // Unlocks early when the selected row being deleted came from a source bill;
             // DoRowDeleted relocks afterwards if other such rows remain.
             IHashObject delObj = Form.Grid.SelectedRowData;
             if (delObj != null)
             {
                 if (delObj.GetValue<string>("frombillcode", "") != "")
                 {
                     Form.ImportName.IsReadOnly = false;
                 }
             }
         }

        //增加选中的商品作为加载条件，InitializeBills方法中调用，以继承该查询参数
        protected override IHashObject GetSelectLoadBillParams()
        {
            // The import type's value and text are added to the base load parameters.
            IHashObject objLoadBillTerms = base.GetSelectLoadBillParams();
            objLoadBillTerms.Add("frombilltype", Form.ImportName.Value);
            objLoadBillTerms.Add("frombillname", Form.ImportName.Text);
            return objLoadBillTerms;
        }

        //引入单据，并绑定引入单据后，动态改变组织机构类型
        protected override void BindDraftBillComplete(IHashObject billInfo)
        {
            base.BindDraftBillComplete(billInfo);

            // Column editability is reapplied only for a bill whose frombilltype is above zero.
            if(billInfo.GetValue<int>("frombilltype", 0)>0)
            {
            this.Pack.Grid.FindColumn("itemid").IsEnabled = !UserConfig.QuoteBillInStock;
            this.Pack.Grid.FindColumn("producedate").IsEnabled = !UserConfig.QuoteBillInStock;
            this.Pack.Grid.FindColumn("validdate").IsEnabled = !UserConfig.QuoteBillInStock;
            this.Pack.Grid.FindColumn("goodsnumber").IsEnabled = !UserConfig.QuoteBillInStock;
            }

            // A bill with no details leaves the lock untouched; otherwise, the first detail
            // carrying a frombillcode locks the selector.
            IList goodsDetails = billInfo["details"] as IList;
            if (goodsDetails == null || goodsDetails.Count == 0)
                return;
            foreach (IHashObject goodsDetail in goodsDetails)
            {
                if (goodsDetail.GetValue<string>("frombillcode", "") != null && goodsDetail.GetValue<string>("frombillcode", "")!="")
                {
                    Form.ImportName.IsReadOnly = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Each column edit re-derives the lock from the current grid rows, and an empty grid
        /// always unlocks.
        /// </summary>
        public void doPtypeChange(object sender, ColumnChangeEventArgs e)
        {
            //当每次都编辑为表格内容时候，设置入库方式是否为可用状态
            IList billDetails = Form.Grid.SaveData();
            if (billDetails.Count > 0)
            {
                Boolean bLockImport = false;
                foreach (IHashObject obj in billDetails)
                {
                    if (obj.GetValue<string>("frombillcode", "") != null && obj.GetValue<string>("frombillcode", "") != "")
                    {
                        Form.ImportName.IsReadOnly = true;
                        bLockImport = true;
                        break;
                    }
                }
                if (!bLockImport)
                {
                    Form.ImportName.IsReadOnly = false;
                }
            }
            else
            {
                Form.ImportName.IsReadOnly = false;
            }
        }

        //入库方式清空时，同时清空引入单据类型
        public void DoImportChange(object sender, EventArgs e)
        {
            // A blank import type also clears the stored source bill type and name, so no stale
            // import type is left behind.
            if (String.IsNullOrWhiteSpace(Form.ImportName.Value.ToString()))
            {
                Form.DataSource["frombilltype"] = string.Empty;
                Form.DataSource["frombillname"] = string.Empty;
            }
        }

        public StockImportAction(StockImportForm form)
            : base(form)
        {
        }

        public StockImportAction()
        {
        }

        protected override StockImportForm CreateForm()
        {
            // Builds the form from its gaml layout file.
            return GamlReader.LoadForm<StockImportForm>("Stock/StockImport.gaml");
        }
    }
}
