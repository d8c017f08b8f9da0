/*
 * Picks source bills and their detail lines for import. grid1 lists bill headers filtered by the
 * form's conditions. grid2 lists the detail lines of the headers checked in grid1, whose
 * billnumberid values are kept as a comma-joined string in strBillIds. Row checks, select-all
 * toggles and bill-type changes rebuild that string and call doRefreshMx, which reloads grid2,
 * selects all its rows and loads the serial panel. doConfirm checks the selection and a 500-line
 * cap, trims serial values and puts the selections on hidden form fields before closing with OK.
 * CheckOrigBill runs a permission check by bill type and status before showing the source bill.
 */
using System;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Plug;
using CarpaClient.Vch;
using CarpaServer.QP.Stat.Proxy;
using System.Text;
using System.Collections;
using DataGrid = Galbenia.Windows.Controls.DataGrid;

namespace CarpaClient.QP.Stat
{
    /// <summary>
    /// 单据引用(实例)。
    /// </summary>
    public class ImportSaleBillAction : PageAction<ImportSaleBillForm, ImportSaleBillServiceProxy>
    {
        /// <summary>
        /// Created on first use through Pack and then reused.
        /// </summary>
        private GoodsBillUI pack;
        /// <summary>
        /// Built in Initialize from Pack and handed to the serial panel's action in doLoadSerial,
        /// so Initialize must run before any serial loading.
        /// </summary>
        private SerialPanelRunner SerialPanelRunner;
        #region 基本操作
        /// <summary>
        /// 初始化
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            //基本操作
            this.Form.grid1.Columns["stypeid"].IsVisible = SysData.IfSType;

            this.RunnerFactory();
            // Select-all detaches the per-row Change handler before toggling and reattaches it
            // afterward. The id list is then rebuilt once instead of being changed row by row.
            MultiSelectColumn checkColumn = this.Form.grid1.FindColumn("selected") as MultiSelectColumn;
            checkColumn.AfterToggleSelectAll += new EventHandler<MultiSelectColumnAfterToggleSelectAllEventArgs>(column_AfterToggleSelectAll);
            checkColumn.BeforeToggleSelectAll += new EventHandler<MultiSelectColumnBeforeToggleSelectAllEventArgs>(column_BeforeToggleSelectAll);
            this.Form.BillType.Value = 413;

            this.Form.grid1.AllowExport = true;
            this.Form.grid2.AllowExport = true;
        }

        /// <summary>
        /// 单据包
        /// </summary>
        protected internal GoodsBillUI Pack
        {
            get
            {
                if (this.pack == null)
                {
                    // The bill UI wraps this page's form, so Pack and SerialPanelRunner share one
                    // GoodsBillUI.
                    this.pack = new GoodsBillUI(this.Form);
                }
                return this.pack;
            }
        }

        /// <summary>
        /// 工厂
        /// </summary>
        private void RunnerFactory()
        {
            this.SerialPanelRunner = new SerialPanelRunner(this.Pack);
        }
        #endregion

        /// <summary>
        /// Rebuilds strBillIds from every row selected in grid1 after a select-all toggle. For
        /// example, selected rows with ids A1 and A2 give "A1,A2". When nothing is selected the
        /// string is "", and grid2 is still refreshed with an empty nbillids.
        /// </summary>
        public void column_AfterToggleSelectAll(object sender, MultiSelectColumnAfterToggleSelectAllEventArgs e)
        {

            StringBuilder sb = new StringBuilder();
            IList rows = this.Form.grid1.SelectedItems;

            foreach (IHashObject dr in rows)
            {
                // The first id goes in without a leading comma, and each later one gets a comma
                // before it.
                if (sb.ToString() == "")
                {
                    sb.Append(dr.GetValue<string>("billnumberid"));
                }
                else
                {
                    sb.Append("," + dr.GetValue<string>("billnumberid"));
                }
            }
            strBillIds = sb.ToString();
            doRefreshMx();
            (sender as MultiSelectColumn).Change += new EventHandler<ColumnChangeEventArgs>(this.doCheckBoxIndex);
        }
        public void column_BeforeToggleSelectAll(object sender, MultiSelectColumnBeforeToggleSelectAllEventArgs e)
        {
            (sender as MultiSelectColumn).Change -= new EventHandler<ColumnChangeEventArgs>(this.doCheckBoxIndex);
        }

        #region 事件处理在pagaction中

        /// <summary>
        /// When a rebind keeps the same page index and page size, the header rows are the same, so
        /// the id list is cleared and the detail grid is refreshed with an empty nbillids. Any
        /// exception here is swallowed, so a failed detail refresh never interrupts the header
        /// bind.
        /// </summary>
        internal void doAfterDataBind(Object sender, EventArgs e)
        {
            
            try
            {
                // Works on a clone of grid2's query params and adds the bill type, cite state and
                // id list to it.
                IHashObject dr = this.Form.grid2.Pager.QueryParams.Clone();
                dr["billtype"] = this.Form.billtype.Value;
                dr["citestate"] = this.Form.citestate.Value;
                // lastpager and lastpagesize start at -1, so the first bind never matches and
                // strBillIds passes through as it is.
                if (
                    this.Form.grid1.Pager.PageIndex == lastpager && lastpagesize == this.Form.grid1.Pager.PageSize)
                {                    
                    strBillIds = "";
                }
                dr["nbillids"] = strBillIds;
                // Remembers this bind's page index and size for the comparison on the next bind.
                lastpagesize = this.Form.grid1.Pager.PageSize;
                lastpager = this.Form.grid1.Pager.PageIndex;
                this.Form.grid2.Pager.Refresh(dr);
            }
            catch
            {
            }            
        }
        #endregion

        #region 调阅
        internal void CheckOrigBill(Object sender, EventArgs e)
        {
            
            // Needs a selected header row. The row's bill type and status pick which permission is
            // checked before the viewer is created.
            UIUtils.CheckError(this.Form.grid1 == null || this.Form.grid1.SelectedRowData == null, "请选择单据数据");
            IHashObject drSel = this.Form.grid1.SelectedRowData;
            string billType = drSel.GetValue<string>("billtype");
            string billState = drSel.GetValue<string>("billstatus");

            CheckQueryLimit(billType, billState);
            ShowBillTraveler sbt = new ShowBillTraveler(EShowBillModel.SourceBill);
            sbt.ShowBill(this.Form.grid1, 0);
        }
        #endregion
        /// <summary>
        /// Checks the viewing permission for a bill type code. For most listed types, status 已过账
        /// (posted) checks one Limit flag and any other status checks another. Types 126, 17, 21
        /// and 16 check a single flag whatever the status.
        /// </summary>
        private static void CheckQueryLimit(string billtype, string billstatus)
        {
            switch (billtype)
            {
                case "400":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_SEARCH), "没有暂估入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_BUYBILL_TEMPESSTORAGEBILL_QUERY), "没有暂估入库单查看权限");
                    }
                    break;

                case "403":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_SEARCH), "没有发出商品退货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_SALEBILL_SENDPTYPEBACKBILL_QUERY), "没有发出商品退货单查看权限");
                    }
                    break;

                case "34":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_LOAD_AUDITBILL_BUY_VCHTYPE), "没有采购入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_BUY_VCHTYPE_QUERY), "没有采购入库单查看权限");
                    }
                    break;

                case "144":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_BUY_SEND_VCHTYPE), "没有受托代销收货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_COMMISSION_BUY_SEND_QUERY), "没有受托代销收货单查看权限");
                    }
                    break;

                case "215":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_RETAILSALEBACK_SEARCH), "没有零售退货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_RETAILSALEBACK_QUERY), "没有零售退货单查看权限");
                    }
                    break;

                case "45":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_LOAD_AUDITBILL_SALEBACK_VCHTYPE), "没有销售退货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_SALE_BACK_QUERY), "没有销售退货单查看权限");
                    }
                    break;

                case "160":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_SALE_GOODSEXCHANGE_VIEW), "没有销售换货单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_SALE_GOODSEXCHANGE_QUERY), "没有销售换货单查看权限");
                    }
                    break;

                case "142":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_LOAD_AUDITBILL_COMMISSION_SALE_BACK_VCHTYPE), "没有委托代销退货的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_COMMISSION_SALE_BACK_QUERY), "没有委托代销退货查看权限");
                    }
                    break;

                case "161":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_BUY_GOODSEXCHANGE_VIEW), "没有采购换货的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_BUYGOODS_EXCHANGE_QUERY), "没有采购换货查看权限");
                    }
                    break;

                case "126":
                    UIUtils.CheckError((!Limit.LIMIT_GIVEME_QUERY), "没有获赠单查看权限");
                    break;

                case "17":
                    UIUtils.CheckError((!Limit.LIMIT_ALLOTBILL_QUERY), "没有同价调拨查看权限");
                    break;

                case "21":
                    UIUtils.CheckError((!Limit.LIMIT_PRICE_ALLOT_QUERY), "没有变价调拨查看权限");
                    break;

                case "188":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.STYPE_ALLOTIN_VCHTYPE_LOAD), "没有分支机构调拨入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_STYPE_ALLOTIN_QUERY), "没有分支机构调拨入库单查看权限");
                    }
                    break;

                case "201":
                    if (billstatus == "已过账")
                    {
                        UIUtils.CheckError((!Limit.LIMIT_OTHERINBILLL_VCHTYPE_LOAD), "没有其他入库单的调阅权限");
                    }
                    else
                    {
                        UIUtils.CheckError((!Limit.LIMIT_OTHERINBILLL_QUERY), "没有其他入库单查看权限");
                    }
                    break;
               
                case "16":
                    UIUtils.CheckError((!Limit.LIMIT_PRODUCT_QUERY), "没有委托代销退货查看权限");
                    break;
                //不知道类型
                default:
                    break;
            }
        }
        #region 选中事件
        internal void doChangeBilltype(Object sender, EventArgs e)
        {
        }
        internal void doBtypeChange(Object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A bill-type change requires a type and saves the form. It clears the checked ids, then
        /// reloads the headers and finally the details, so old selections do not carry over.
        /// </summary>
        internal void doTypeChange(Object sender, EventArgs e)
        {
            UIUtils.CheckError(Convert.ToString(this.Form.billtype.Value) == "", "请选择单据类型！");
            this.Form.SaveData();
            strBillIds = "";
            doRefreshIndex();
            doRefreshMx();
        }
        #endregion

        #region 方法
        /// <summary>
        /// Reloads grid2 using its current query params plus the bill type, cite state and id list.
        /// The callback selects every loaded detail row, so all lines start selected for doConfirm.
        /// doLoadSerial is called right after Refresh is issued, with grid2 as the sender.
        /// </summary>
        public void doRefreshMx()
        {
            IHashObject dr = this.Form.grid2.Pager.QueryParams.Clone();
            dr["billtype"] = this.Form.billtype.Value;
            dr["citestate"] = this.Form.citestate.Value;
            dr["nbillids"] = strBillIds;
            this.Form.grid2.Pager.Refresh(dr,
                () => {                    
                    this.Form.grid2.SelectAll();
                });
            this.doLoadSerial(this.Form.grid2, null);
        }
        /// <summary>
        /// Reloads grid1 from the filter controls, reusing grid1's current query params as the
        /// base.
        /// </summary>
        public void doRefreshIndex()
        {
            IHashObject dr = this.Form.grid1.Pager.QueryParams.Clone();
            dr["startdate"] = this.Form.startdate.Value;
            dr["enddate"] = this.Form.enddate.Value;
            dr["billtype"] = this.Form.billtype.Value;
            dr["citestate"] = this.Form.citestate.Value;
            dr["stypeid"] = this.Form.stypeFullName.Value;
            dr["etypeid"] = this.Form.Employee.Value;
            dr["dealbtypeid"] = this.Form.BSelector.Value;
            dr["btypeid"] = this.Form.Denominated.Value;
            dr["ktypeid"] = this.Form.ktypeFullName.Value;
            dr["isneedtransport"] = this.Form.SelfService.Value;
            dr["areatypeid"] = this.Form.areatypeid.Value;
            this.Form.grid1.Pager.Refresh(dr,
                () => {                    
                });
        }
        #endregion

        internal void doBindHistoryData(Object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Keeps strBillIds in step with one grid1 checkbox. While grid2 is still loading, the
        /// change is undone by restoring the old value.
        /// </summary>
        internal void doCheckBoxIndex(Object sender, ColumnChangeEventArgs e)
        {
            if (this.Form.grid2.Pager.IsLoading) 
            {
                e.Value = e.OldValue;
                return;
            }
            
            IList rows = this.Form.grid1.SelectedItems;
            int i = 0;
            string strtemp = "";

            IHashObject dr = (IHashObject)((DataGridRowEventArgsBase)e).RowData;
            if (dr == null) return;

            // A checked row's id is appended, with a comma unless the list is empty.
            if (dr.GetValue<bool>("selected"))
            {
                if (strBillIds != "")
                    strBillIds += "," + dr["billnumberid"].ToString();
                else
                    strBillIds = dr["billnumberid"].ToString();
            }
            else
            {
                // Unchecking rebuilds the list with a comma before each kept id and a bare comma
                // where the removed id was. For example, "A,B,C" with B unchecked becomes ",A,,C",
                // and "A" with A unchecked becomes ",". Empty entries are skipped on the next
                // split.
                string[] strtemp1 = strBillIds.Split(',');
                for (i = 0; i < strtemp1.Length; i++)
                {
                    if (strtemp1[i] != "")
                    {
                        if (strtemp1[i] == dr["billnumberid"].ToString())
                            strtemp += ",";
                        else
                            strtemp += "," + strtemp1[i];
                    }
                }
                strBillIds = strtemp;
            }
            // The detail grid is refreshed only when the list is not empty, and a lone "," still
            // counts as not empty.
            if (!string.IsNullOrEmpty(strBillIds))
            {
                doRefreshMx();
            }
        }
        /// <summary>
        /// Comma-joined billnumberid list shared by the checkbox handlers, doAfterDataBind,
        /// doTypeChange and doRefreshMx.
        /// </summary>
        private string strBillIds = "";
        /// <summary>
        /// Page index and size from the last doAfterDataBind, starting at -1.
        /// </summary>
        int lastpager = -1;
        int lastpagesize = -1;

        internal void doCheckBox(Object sender, ColumnChangeEventArgs e)
        {
        }
        #region 公用事件
        /// <summary>
        /// 页面初次的时候触发,setting 一定要赋值
        /// </summary>
        public void doLoaded(object sender, EventArgs e)
        {
            // Prefills the branch and warehouse selectors from page params, but only when the id
            // is present and not empty. The display name defaults to "".
            if (this.PageParams.ContainsKey("stypeid") && this.PageParams.GetValue<string>("stypeid","") != "")
            {
                this.Form.stypeFullName.Value = this.PageParams.GetValue<string>("stypeid", "");
                this.Form.stypeFullName.Text = this.PageParams.GetValue<string>("sfullname", "");
            }
            if (this.PageParams.ContainsKey("ktypeid") && this.PageParams.GetValue<string>("ktypeid", "") != "")
            {
                this.Form.ktypeFullName.Value = this.PageParams.GetValue<string>("ktypeid", "");
                this.Form.ktypeFullName.Text = this.PageParams.GetValue<string>("kfullname", "");
            }
        }
        #endregion

        #region 确定
        internal void doConfirm(Object sender, EventArgs e)
        {
           // Works on a clone of the page params, which supplies billcount.
           IHashObject pageParams = this.Form.PageParams.Clone();
           IList dt = this.Form.grid2.SelectedItems;
           // At least one detail line must be selected.
           UIUtils.CheckError((dt.Count <= 0), "请选择明细！");
           // The cap counts the selected lines plus the incoming billcount. For example, 20
           // selected with billcount 490 gives 510, which is rejected. A null billcount converts
           // to 0.
           UIUtils.CheckError((((decimal)dt.Count) + Convert.ToDecimal(pageParams["billcount"])) > 500, "选中后单据超过了500行，请确认！");
      
            
           foreach (HashObject temp in dt)
           {
               // A non-empty serial loses its first and last character, so "#ABC#" becomes "ABC".
               if (!string.IsNullOrEmpty(temp.GetValue<string>("serial", "")))
                   temp["serial"] = temp["serial"].ToString().Substring(1, temp["serial"].ToString().Length - 2);
           }
           // The detail selection, header selection and bill type are placed on form fields before
           // DoOk closes the form.
           this.Form.SelectedItems.Value = dt;
           this.Form.SelectedItems1.Value = this.Form.grid1.SelectedItems;
           
           
           this.Form.Pc.Value = this.Form.billtype.Value;
           this.Form.DoOk();
        }
        #endregion

        #region 串号

        /// <summary>
        /// 串号换行
        /// </summary>
        internal void doGetSNDisplayText(Object sender, ColumnGetDisplayTextEventArgs e)
        {
            IHashObject dr = (IHashObject)((DataGridRowEventArgsBase)e).RowData;
            // Rows with a non-empty serial show "√". Other rows keep their default text.
            if (dr != null && dr.ContainsKey("serial") && !string.IsNullOrEmpty(Convert.ToString(dr["serial"])))
            {

                e.Text = "√";
                return;
            }
        }
        #endregion

        #region 串号面板

        /// <summary>
        /// 加载商品串号
        /// </summary>
        public void doLoadSerial(object sender, EventArgs e)
        {
            // Does nothing when the user setting ifuseserial is off or the bill has no serial
            // panel.
            if (!this.Pack.UserConfigHash.GetValue<bool>("ifuseserial")) return;
            // The sender must be a DataGrid, because its read-only flag and selected row drive the
            // panel.
            DataGrid dealedGrid = (DataGrid)sender;
            bool readOnly = dealedGrid.IsReadOnly;
            if (this.Pack.SerialPanel == null) return;
            this.Pack.SerialPanelRun.IsReadOnly = dealedGrid.IsReadOnly;
            SerialPanelForm serialPanelForm = (SerialPanelForm)this.Pack.SerialPanelRun.ChildForm;
            // Puts the serial panel in its import mode and gives its action this page's runner and
            // the grid being handled.
            serialPanelForm.IsImportPickBill.Value = "1";
            ((SerialPanelAction)serialPanelForm.Action).SerialPanelRunner = this.SerialPanelRunner;
            ((SerialPanelAction)serialPanelForm.Action).DealedGrid = dealedGrid;
            serialPanelForm.MultInputSerial.IsVisible = false;
            serialPanelForm.DeletAllSerial.IsVisible = false;
            serialPanelForm.SerialGrid.FindColumn("delete").IsVisible = false;
            // The delete column is hidden now. Its design-time visibility follows whether the grid
            // is editable.
            serialPanelForm.SerialGrid.FindColumn("delete").DesignVisible = !readOnly;
            serialPanelForm.SerialGrid.IsModifyOnly = readOnly;
            IHashObject dr = dealedGrid.SelectedRowData;
            // Loads the serials for the grid's selected row through the shared runner.
            this.SerialPanelRunner.SerialPanelLoadData(dr);
        }
        #endregion

        #region 确构函数
        public ImportSaleBillAction(ImportSaleBillForm form)
            : base(form)
        {

        }

        public ImportSaleBillAction()
            : base()
        {

        }
        /// <summary>
        /// Loads the form layout from its gaml file.
        /// </summary>
        protected override ImportSaleBillForm CreateForm()
        {
            return GamlReader.LoadForm<ImportSaleBillForm>("QP/Stat/ImportSaleBill.gaml");
        }
        #endregion
    }
}
