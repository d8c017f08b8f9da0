/*
 * A base page action for forms with editable goods grids. It lazily builds a GoodsBillUI for the
 * form and a GridCalcRunner on top of it. It marks the form dirty on edits so closing asks for
 * confirmation. In GridPtype it wires the product selector columns, so a picked product is turned
 * into a row (hook first, then field copy) and either replaces the selected row or is appended. It
 * blocks editing until a row has a typeid, and delegates amount recalculation to GridCalcRunner.
 * Its IGoodsService members are mostly empty, except for a few that forward to Service.
 */
namespace CarpaClient.QP
{
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClient.Vch;
    using CarpaServer.QP.Proxy;
    using System;
    using System.Collections;
    using System.ComponentModel;

    /// <summary>
    /// Subclasses supply the concrete form and a service proxy derived from GridModelServiceProxy;
    /// base.Service is what the forwarding IGoodsService members call.
    /// </summary>
    public abstract class GridModelAction<TForm, TService> : PageAction<TForm, TService>, IGoodsService where TForm: Form where  TService :GridModelServiceProxy
    {
        /// <summary>
        /// Backing field for Pack, created on the first access to Pack.
        /// </summary>
        private GoodsBillUI pack;
        /// <summary>
        /// Reassigned to the sending grid each time a cell starts editing.
        /// </summary>
        protected DataGrid currentGrid;
        //代表表单修改的字段
        public bool _modified = false;
        /// <summary>
        /// Collects the duplicate warning across the items of one repair-item selection, so the
        /// alert appears once after the last item and the text is then cleared.
        /// </summary>
        public string repaatMsg = string.Empty;
        /// <summary>
        /// Public so it can be assigned from outside; if still null, the private property creates
        /// one on first use.
        /// </summary>
        public GridCalcRunner _GridCalcRunner = null;

        public GridModelAction()
        {
        }

        public GridModelAction(TForm form) : base(form)
        {
        }

        /// <summary>
        /// Building the runner reads Pack, so the first calculation also creates the GoodsBillUI if
        /// it does not exist yet.
        /// </summary>
        private GridCalcRunner GridCalcRunner
        {
            get
            {
                if (_GridCalcRunner == null)
                    _GridCalcRunner = new GridCalcRunner(Pack);
                return _GridCalcRunner;
            }
        }

        /// <summary>
        /// Returns null, so no default storage location is supplied here.
        /// </summary>
        public IHashObject GetDefaultCargo(string typeid)
        {
            //默认货位
            return null;
        }

        public IHashObject GetStockName(string typeid)
        {
            return null;
        }

        /// <summary>
        /// Created with Form and with this action as its goods service, so Form must be available
        /// by the first access.
        /// </summary>
        public GoodsBillUI Pack
        {
            get
            {
                if (pack == null)
                {
                    pack = new GoodsBillUI(Form, this);
                }
                return pack;
            }
        }

        /// <summary>
        /// Both change handlers only raise the dirty flag that doFormClose checks.
        /// </summary>
        public void doFormChange(object sender, EventArgs e)
        {
            _modified = true;
        }
        public void doDataChange(object sender, EventArgs e)
        {
            _modified = true;
        }
        //表头关闭是弹出是否需要保存
        public void doFormClose(object sender, CancelEventArgs e)
        {
            string label;
            // When there are unsaved changes the close is cancelled and the user is asked;
            // confirming calls Close(true). With no changes the close goes ahead untouched.
            if (_modified)
            {
                e.Cancel=true;
                label = string.Format("是否关闭【{0}】？",this.Form.Title);
                MessageBox.Confirm(label,(close) => {
                    if (close)
                        this.Form.Close(true);
                });

            }
        }

        /// <summary>
        /// Runs base initialization, then the RefreshUI hook, then grid setup, so overrides of
        /// RefreshUI run before the grids are configured.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();

            RefreshUI();

            DataGrid[] grids = new DataGrid[] {
                Pack.GridServiceLimt
                , Pack.GridPtype,
                pack.GridServiceSpecial
            };
            //设置表格使用溪蛙原生打印
            foreach (DataGrid grid in grids)
            {
                // Any of the three grids may be null and is then skipped.
                if (grid != null)
                {
                    grid.AllowXiWa = true;
                    grid.UseDefaultNumberFormat = false;
                    // Grids use XiWa native printing with the N0 number format instead of the
                    // default format.
                    grid.DefaultNumberFormat = Galbenia.XiWa.Script.Proxy.XWNumberFormat.N0;
                }

                // Only the grid named GridPtype gets selector wiring; the other grids get only the
                // print settings.
                if (grid != null && grid.Name == "GridPtype")
                {
                    XWSelectorColumn ptype = grid.Columns["usercode"] as XWSelectorColumn;

                    ptype.Caption = "商品编号";

                    XWSelectorColumn Fullname = grid.Columns["fullname"] as XWSelectorColumn;

                    Fullname.Caption = "商品名称";

                    // Both the code column and the name column share the same selector wiring, so
                    // picking from either fills the whole row.
                    foreach (XWSelectorColumn column in new XWSelectorColumn[] { ptype, Fullname })
                        {
                            //溪蛙选择列
                            NoStockPtypeColumnSelector sel = (NoStockPtypeColumnSelector)column.Selector;

                            sel.Pack = this.Pack;

                            sel.grid = grid; ;
                            //选择完商品后的调用方法
                            sel.AfterRunner = new DAfterRunner(AfterPTypeSelector);

                            sel.ToRowData = ToRowData;

                        }
                }
            }
        }

        public virtual void RefreshUI()
        {
        }


        /// <summary>
        /// With a single pick, the selected row is replaced by data[0] converted through ToRowData.
        /// With a multiple pick, each item is appended in order. If CheckCanAppend throws, the form
        /// is re-enabled and the remaining items are dropped, while rows already appended stay. For
        /// example, if three items are picked and the grid refuses the third, two rows are added.
        /// </summary>
        public virtual void AfterPTypeSelector(SelectorSelectedEventArgs e, DataGrid grid, IList data, bool ifMult)
        {
            if (data == null)
                return;
            if (!ifMult)
            {
                // 单选
                HashObject newData = ToRowData((IHashObject)data[0]);//将新获取的数据转字典格式
                grid.ModifySelectedRowData(newData);
            }
            else
            { // 多选
                foreach (IHashObject selectedData in data)
                {
                    try
                    {
                        grid.CheckCanAppend();
                    }
                    catch (Exception ex)
                    {
                        this.Pack.Form.IsTemporaryDisabled = false;
                        return;
                    }

                    HashObject newdata = ToRowData(selectedData);
                    grid.AppendRowData(newdata);
                }
            }


        }


        /// <summary>
        /// The hook runs before the copy, so any key set by both ends up with the selected
        /// product's value.
        /// </summary>
        public HashObject ToRowData(IHashObject selectedData)
        {
            HashObject rowData = new HashObject();
            this._initDetailData(rowData);
            this._doPtypeSelectorFillData(rowData, selectedData);
            return rowData;
        }
        /// <summary>
        /// Override this to put per-row defaults into a new detail row.
        /// </summary>
        protected virtual void _initDetailData(IHashObject rowData)
        {
            //hook
        }
        public virtual void _doPtypeSelectorFillData(IHashObject rowData, IHashObject selectedData)
        {
            rowData["typeid"] = selectedData.GetValue<string>("typeid");

            rowData["fullname"] = selectedData.GetValue<string>("fullname");

            rowData["usercode"] = selectedData.GetValue<string>("usercode");

            // The row's unit comes from the product's unit1 field.
            rowData["unit"] = selectedData.GetValue<string>("unit1");

            rowData["entrycode"] = selectedData.GetValue<string>("entrycode");

            rowData["standard"] = selectedData.GetValue<string>("standard");

            rowData["type"] = selectedData.GetValue<string>("type");

            rowData["area"] = selectedData.GetValue<string>("area");


            // Refreshes the client cache entry for this product by its typeid.
            XWClientBaseInfoCache.UpdateCache("ptype", "typeid", rowData["typeid"]);
        }

        public void doNewRecord(object sender, DataGridNewRecordEventArgs e)
        {
            //新建一条记录的时候触发
        }


        /// <summary>
        /// Cells other than usercode and fullname cannot be edited until the row holds a typeid.
        /// For example, clicking the quantity cell of a blank row cancels the edit until a product
        /// is chosen.
        /// </summary>
        public void doGridCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            Form form = (Form)(base.Form);
            DataGrid grid = (DataGrid)sender;
            currentGrid = (DataGrid)sender;
            int row = e.RowIndex;
            string clumnName = e.Column.DataField;
            if (clumnName != "usercode" && clumnName != "fullname")
            {
                //选择商品信息之前禁止录入表格
                HashObject hash = (HashObject)e.RowData;
                if (hash == null || !hash.ContainsKey("typeid"))
                {
                    e.Cancel=true;
                }
            }
        }

        /// <summary>
        /// When the grid selection is about to move, a row missing either usercode or fullname is
        /// cleared. This removes partly typed rows that never matched a product.
        /// </summary>
        public void doSelectionBeforeChanged(object sender, EventArgs e)
        {
            //表格焦点离开时
            IHashObject HashData = (sender as DataGrid).SelectedRowData;
            if (HashData == null)
                return;
            string usercode = HashData.GetValue<string>("usercode");
            string fullname = HashData.GetValue<string>("fullname");
            if (String.IsNullOrEmpty(usercode) || String.IsNullOrEmpty(fullname))
            {
                // 如果匹配到违法的数据就删除
                (sender as DataGrid).ClearSelectedRowData();
            }
        }

        /// <summary>
        /// Runs once per selected repair item. The item's standard man-hours are copied to manhour,
        /// and an item whose typeid is already in the grid is cancelled. Any duplicate message is
        /// shown only when the last item arrives. For example, if three items are picked and the
        /// second is a duplicate, the second is skipped and one alert follows the third.
        /// </summary>
        public void OnRepairItemsSelected(object sender, EventArgs e)
        {
            QP_Bill_Selector.QPSelectorNotifyEventArgs notify = (QP_Bill_Selector.QPSelectorNotifyEventArgs)(object)(e);
            notify.Data["manhour"] = notify.Data.GetValue<decimal>("standardmanhour");
            bool ifrepeat = CheckIfRepeat((XWGrid)notify.Grid, notify.Data);
            if (ifrepeat == true)
            {
                repaatMsg = "维修项目不能重复！";
                notify.Cancel = true;
            }

            if (notify.IsLastData && !string.IsNullOrEmpty(repaatMsg))
            {
                UIUtils.CheckAlert(true, repaatMsg);
                repaatMsg = string.Empty;
            }
        }
        //检查选择维修项目重复与否
        private bool CheckIfRepeat(Galbenia.Windows.Controls.XWGrid xWGrid, Carpa.Collections.IHashObject iHashObject)
        {
            for (int i = 0, ecount = xWGrid.RecordCount; i < ecount; i++)
            {
                HashObject hash = (HashObject)xWGrid.GetRowData(i);
                if (hash != null)
                {
                    if (hash.GetValue<string>("typeid") == iHashObject.GetValue<string>("typeid"))
                    {
                        return true;
                    }
                }

            }
            return false;
        }

        //数量值改变后引发函数
        public void doQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // Each column-change handler below only forwards to the matching GridCalcRunner
            // method, which does the recalculation.
            GridCalcRunner.doQtyChange(sender, e);
        }

        public void doPriceChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doPriceChange(sender, e);
        }
        public void doDiscountPriceChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doDiscountPriceChange(sender, e);

        }

        public void doTaxPriceChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doTaxPriceChange(sender, e);
        }

        public void doTotalChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doTotalChange(sender, e);
        }

        public void doDiscountTotalChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doDiscountTotalChange(sender, e);
        }
        public void doTaxTotalChange(object sender, ColumnChangeEventArgs e)
        {
            GridCalcRunner.doTaxTotalChange(sender, e);
        }
        public void doDiscountChange(object sender, ColumnChangeEventArgs e)
        {
            //计算金额
            GridCalcRunner.doDiscountChange(sender, e);
        }



        public void GetRmData()
        {
            
        }

        private void RMFilterForm_Ok(object sender, CancelEventArgs e)
        {
        }


        protected virtual void OnRMItemInvoke(IHashObject Data)
        {
        }





        #region IGoodsService Members

        /// <summary>
        /// Of the IGoodsService members, only ShowWaiting, BillQueryBaseInfo and QueryBaseInfo
        /// reach the service; the others are empty or return null.
        /// </summary>
        void IGoodsService.ShowWaiting(System.Windows.UIElement waitingParentElement, string waitingText)
        {
            base.Service.ShowWaiting(waitingParentElement, waitingText);
        }

        public void ChangeBillDateGetNewBillCode(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
        }

        public void ChangeEtypeKtypeGetNewBillCode(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
        }

        /// <summary>
        /// Virtual, so a subclass can load an earlier bill; the empty body here never calls
        /// onSuccess.
        /// </summary>
        public virtual void LoadOldBill(string billnumberId, int billtype, string ktypeid, string idStr, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
        }

        void CarpaClient.Vch.IGoodsService.Save(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        void CarpaClient.Vch.IGoodsService.BillAuditing(bool ifConfirm, int billIndexType, int billNumberId, Carpa.Net.WebServiceSucceedEventHandler onSuccess)
        {
        }

        void CarpaClient.Vch.IGoodsService.GetNewBillCode(Carpa.Collections.IHashObject bill, Carpa.Net.WebServiceSucceedEventHandler<Carpa.Collections.IHashObject> onSuccess)
        {
        }

        public Carpa.Collections.IHashObject BillQueryBaseInfo(string dbtype, string queryCode)
        {
            // Synchronous pass-through to the service proxy.
            return base.Service.BillQueryBaseInfo(dbtype, queryCode);
        }

        public Carpa.Collections.IHashObject QueryBaseInfo(HashObject param)
        {
            return base.Service.QueryBaseInfo(param);
        }

        public Carpa.Collections.IHashObject GetBtypePrintInfo(string btypeId, string stypeId)
        {
            return null;
        }

        Carpa.Collections.IHashObject IGoodsService.GridQueryInfo(HashObject param)
        {
            return null;
        }

        public Carpa.Collections.IHashObject QueryPtypeEntryCode(HashObject param)
        {
            return null;
        }

        public System.Collections.IList GetCustomerCode(string btypeid, System.Collections.IList details)
        {
            return null;
        }

        /// <summary>
        /// Virtual hook that returns null unless overridden.
        /// </summary>
        public virtual Carpa.Collections.IHashObject GetStockPrintInfo(Carpa.Collections.IHashObject stockIn)
        {
            return null;
        }

        /// <summary>
        /// Virtual so subclasses can supply VIP price lookups; here no callback is made.
        /// </summary>
        public virtual void QueryPtypeVipDiscountPrice(System.Collections.IList bill, string vipCountType, decimal CardTypeDiscount, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        public virtual void QueryRITypeVipDiscountPrice(System.Collections.IList bill, Carpa.Collections.IHashObject vipCountType, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        public void QueryPtypeEntryCodeAndPtypeExt(HashObject info, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }

        public void QueryPtypeBaseInfoByAllData(HashObject info, Carpa.Net.WebServiceSucceedEventHandler<System.Collections.IList> onSuccess)
        {
        }
        #endregion
    }
}
