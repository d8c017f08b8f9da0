/*
 * Drives a bill picker with two grids: gridndx lists bills and griddetail lists their lines, and
 * rows in the two grids are linked by vchcode. Initialize lays out the header fields and fills
 * both grids from the server context, and OnSearch refills them through the page's query service.
 * Checking a row in either grid keeps the other grid in step and records picked detail lines in
 * _ReturnDetail. OnOk sends those picks to GoodsBillServiceProxy.LoadSelectBill and returns the
 * built bill as the form's Result. Size sub-columns of the detail grid are built from the typesize
 * map held in _TypeSize.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.vch.Proxy;

namespace CarpaClient.vch
{
    /// <summary>
    /// 选单。
    /// </summary>
    public class SelectBillAction : PageAction<SelectBillForm, SelectBillServiceProxy>
    {
		#region 参数

		/// <summary>
		/// Holds the picked detail lines, keyed by each line's dlyorder with its vchcode string as
		/// the value. SetReturnObject adds and removes entries, OnSearch empties the map, and OnOk
		/// goes on only when the map is not empty.
		/// </summary>
		public IHashObject _ReturnDetail = new HashObject();
		/// <summary>
		/// Maps a typeid to a list of size entries whose sizename values label the sizeqty
		/// sub-columns. It is replaced in Initialize and again by each query result.
		/// </summary>
		private IHashObject _TypeSize = new HashObject();
		/// <summary>
		/// Holds the widest size list seen so far. It only grows, so rows expanded later get at
		/// least as many s_ columns as earlier ones.
		/// </summary>
		private int _SizeCount = 0;

		#endregion

		#region [Constructor]
        public SelectBillAction(SelectBillForm form)
            : base(form)
		{
        }

        public SelectBillAction()
            : base()
        {
        }
		#endregion
		/// <summary>
		/// 创建窗体
		/// </summary>
        protected override SelectBillForm CreateForm()
        {
			var frm = GamlReader.LoadForm<SelectBillForm>("vch/SelectBill.gaml");
			return frm;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Without the InfoHeadField descriptor list, the header set-up, the grid fill and the
            // data-bind hook below are all skipped.
            if (!((GamlContext)this.Form.ServerContext).VariableExists("InfoHeadField")) return;
            IControl ctrl;
            IList lstHead = (IList)((GamlContext)this.Form.ServerContext)["InfoHeadField"];
            if (lstHead==null||lstHead.Count==0) return ;
            foreach (IHashObject objFormInfo in lstHead)
            {
                // Each descriptor names a form control. SetFormControl receives the lookup result
                // before the null check, so how a null control is handled depends on
                // SetFormControl.
                ctrl = (IControl)this.Form.FindControl(objFormInfo["name"].ToString());
                VchUtils.SetFormControl(ctrl, objFormInfo);
                if (ctrl == null) continue;
                string sTempDataField = objFormInfo.GetValue<string>("datafield");
                // Grid columns show names rather than ids, so a datafield such as btypeid is
                // looked up as the bfullname column.
                sTempDataField = sTempDataField.Replace("typeid", "fullname");
                var column = ((DataGrid)this.Form.gridndx).Columns[sTempDataField];
                if (column == null) continue ;
                // Only columns that match a header field are made visible, and each takes its
                // caption from that field's label.
                column.IsVisible = true;
                string sCaption = VchUtils_BillCheck.GetControlLabel(objFormInfo.GetValue<string>("label"), true);
                sCaption = sCaption.Replace(' ', '\0');
                ((TextColumn)column).Caption = string.Format("{0}", sCaption);
                // A preset bctypeid or bctypeid2 page parameter makes the matching selector
                // read-only for the bill types tested below.
                string sBillSearchType = this.PageParams.GetValue<string>("bctypeid", "");  //单据搜索类型
                string sBillSearchType2 = this.PageParams.GetValue<string>("bctypeid2", "");
                //--销售发货
                string vchtype = this.PageParams.GetValue<string>("vchtype", "");
                // Types 7, 8 and 223 lock BCtype, type 221 locks BCtype2, and type 211 can lock
                // both. A lock applies only when the control is visible and its page parameter is
                // non-empty.
                if ((vchtype == "7" || vchtype == "8" || vchtype == "223") && ctrl.IsVisible && ((IDictionary<string, object>) objFormInfo)["name"].ToString() == "BCtype" && !string.IsNullOrEmpty(sBillSearchType))
                {
                    ((XWSelectorEdit)ctrl).IsReadOnly = true;
                }
                //--销售退货
                if (vchtype == "221" && ctrl.IsVisible && ((IDictionary<string, object>)objFormInfo)["name"].ToString() == "BCtype2" && !string.IsNullOrEmpty(sBillSearchType2))
                {
                    ((XWSelectorEdit)ctrl).IsReadOnly = true;
                }
                if (vchtype == "211" && ctrl.IsVisible)
                {
                    if (((IDictionary<string, object>)objFormInfo)["name"].ToString() == "BCtype2" && !string.IsNullOrEmpty(sBillSearchType2))  ((XWSelectorEdit)ctrl).IsReadOnly = true;
                    if (((IDictionary<string, object>)objFormInfo)["name"].ToString() == "BCtype" && !string.IsNullOrEmpty(sBillSearchType)) ((XWSelectorEdit)ctrl).IsReadOnly = true;
                }
            }
            // The size map must be read before DetailSetRowExpand runs, because that method looks
            // up every detail row in it.
            _TypeSize = this.Form.SaveData().GetValue<IHashObject>("typesize");
            // BillDS carries the preloaded result in the same ndx/details shape as a DoQuery
            // result.
            IList lstComline = ((this.ServerContext as GamlContext)["BillDS"] as IHashObject).GetValue<IList>("ndx");
            IList lstComlist = ((this.ServerContext as GamlContext)["BillDS"] as IHashObject).GetValue<IList>("details");
            ((DataGrid)this.Form.gridndx).Refresh(lstComline);
            ((DataGrid)this.Form.griddetail).Refresh(lstComlist);
            // Size columns and row limits are set only after both grids hold data, since both
            // steps read the grids. The price-masking handler is subscribed after this first fill.
            DetailSetRowExpand();
            SetGridRowCount();
            ((DataGrid)this.Form.griddetail).AfterDataBind += new EventHandler(this.griddetail_AfterDataBind);
        }

        /// <summary>
        /// Runs after each binding of the detail grid. When the CBCK context flag is false, it
        /// overwrites price and tax_total in every row with **** and writes each row back with
        /// ModifyRowData.
        /// </summary>
        void griddetail_AfterDataBind(object sender, EventArgs e)
        {
            for (int i = 0; i < ((DataGrid)Form.griddetail).RecordCount; i++)
            {
                IHashObject objTemp = ((DataGrid)Form.griddetail).GetRowData(i);
                IHashObject objRow = ((DataGrid)this.Form.griddetail).GetRowData(i);
                // A null row stops the loop at that index.
                if (objRow == null) return;
                if (!(Boolean)((GamlContext)this.Form.ServerContext)["CBCK"])
                {
                    objRow["price"] = "****";
                    objRow["tax_total"] = "****";
                }
                ((DataGrid)this.Form.griddetail).ModifyRowData(i, objRow, true);
            }
        }
        /// <summary>
        /// Form上tab页改变事件
        /// </summary>
        internal void OnPageControlSelected(object sender, System.EventArgs e)
        {
            string ReportName = "";
            // Tab 0 is the bill list, and btnLine is enabled only on any other tab.
            this.Form.btnLine.IsEnabled = (((this.Form.pcBill.SelectedTabIndex == 0) ? 0 : 1) != 0);
            //打印参数设置
            this.Form.SaleOrderReport.Grid = (this.Form.pcBill.SelectedTabIndex == 0 ? "gridndx" : "griddetail");
            // The print report follows the visible tab: tab 0 prints gridndx with the -调订单单据
            // suffix, and any other tab prints griddetail with -调订单明细.
            ReportName = ((GamlContext)this.ServerContext)["ReportName"].ToString();
            this.Form.SaleOrderReport.ReportName = (this.Form.pcBill.SelectedTabIndex == 0 ? ReportName + "-调订单单据" : ReportName + "-调订单明细");
        }

        /// <summary>
        /// 分录Grid当前行选中状态改变事件
        /// </summary>
        internal void OnDetailRowSelectChanged(object sender, System.EventArgs e)
        {
            XWGrid grid = (XWGrid)sender;
            if (grid == null) return;
            // Only a selected row that carries typeid has its size columns expanded again.
            if (grid.SelectedRowIndex < 0 || grid.SelectedRowData == null) return;
            IHashObject HashRowObject = (IHashObject)grid.SelectedRowData;
            if (HashRowObject == null || !HashRowObject.ContainsKey("typeid")) return;
            SetRowExpand(grid, HashRowObject);
        }
        private void DetailSetRowExpand()
        {
            // Calls SetRowExpand for each detail row in order, which also raises _SizeCount to the
            // widest size list met.
            for (int i = 0; i < ((DataGrid)this.Form.griddetail).RecordCount; i++)
            {
                SetRowExpand(Form.griddetail, ((DataGrid)this.Form.griddetail).GetRowData(i));
            }
        }
        private void SetRowExpand(XWGrid CurGrid, IHashObject RowData)
        {
            if (_TypeSize == null) return;
            // When a row's typeid has no entry in the size map, the columns are left as they are.
            IList lstSize = _TypeSize.GetValue<IList>(RowData["typeid"].ToString());
            if (lstSize == null) return;
            if (_SizeCount < lstSize.Count) _SizeCount = lstSize.Count;
            IHashObject objExpand = new HashObject();
            // Example: a typeid with sizes S, M and L while _SizeCount is 5 gives s_0 to s_2 the
            // names S, M and L, and sets s_3 and s_4 to null, so narrower items keep the same
            // column count.
            for (int i = 0; i < _SizeCount; i++)
            {
                if (i < lstSize.Count)
                    objExpand.Add("s_" + i, ((lstSize[i] as HashObject)["sizename"]).ToString());
                else
                    objExpand.Add("s_" + i, null);
            }
            // Splits the sizeqty column into the s_ sub-columns built above.
            CurGrid.ExpandColumn("sizeqty", objExpand);
        }
        /// <summary>
        /// 行选中状态改变事件
        /// </summary>
        internal void OnCheckChanged(object sender, ColumnChangeEventArgs e)
        {
            // Takes the grid's selected row as the row whose checkbox changed.
            DataGrid CurGrid = (sender as Column).OwningGrid;
            int RowId = CurGrid.SelectedRowIndex;
            IHashObject ObjRowdata = CurGrid.GetRowData(RowId);
            if (ObjRowdata == null) return;
            // A row whose vchcode is 0 cannot be checked, so the new value is forced back to
            // false.
            if (ObjRowdata.GetValue<int>("vchcode") == 0) { e.Value = false; }
            else SetLineGridChecked(CurGrid, ObjRowdata);
        }
        /// <summary>
        /// 行双击改变事件
        /// </summary>
        internal void OnRowDoubleClick(object sender, System.EventArgs e)
        {
            DataGrid CurGrid = sender as DataGrid;
            IHashObject ObjRowdata = CurGrid.SelectedRowData;
            if (ObjRowdata == null) return;
            // A double-click toggles checked, mirrors the change to the linked grid, and then
            // writes the row back.
            if (ObjRowdata.GetValue<int>("vchcode") == 0) return;
            ObjRowdata["checked"] = !ObjRowdata.GetValue<Boolean>("checked");
            SetLineGridChecked(CurGrid, ObjRowdata);
            CurGrid.ModifySelectedRowData(ObjRowdata);
        }
        /// <summary>
        /// 全选事件
        /// </summary>
        internal void OnSelectAll(object sender, System.EventArgs e)
        {
            // Select all, clear and invert pass 1, 0 and -1 to SetSelectState for the grid on the
            // visible tab.
            SetSelectState(this.Form.pcBill.SelectedTabIndex == 0 ? this.Form.gridndx : this.Form.griddetail, 1);
        }
        /// <summary>
        /// 清除事件
        /// </summary>
        internal void OnClearAll(object sender, System.EventArgs e)
        {
            SetSelectState(this.Form.pcBill.SelectedTabIndex == 0 ? this.Form.gridndx : this.Form.griddetail, 0);
        }
        /// <summary>
        /// 反选事件
        /// </summary>
        internal void OnConvertAll(object sender, System.EventArgs e)
        {
            SetSelectState(this.Form.pcBill.SelectedTabIndex == 0 ? this.Form.gridndx : this.Form.griddetail, -1);
        }
        /// <summary>
        /// 设定当前Grid的所有选择状态
        /// </summary>
        /// <param name="curGrid">Grid Control</param>
        /// <param name="nState">状态值:0 清除状态， 1 设置状态，-1 反转状态</param>
        private void SetSelectState(DataGrid curGrid, int nState)
        {
            // Works on the grid's saved rows and assigns them back as DataSource at the end, so
            // the changed checked flags appear in the grid.
            IList lstGridData = curGrid.SaveData();
            if (lstGridData == null || lstGridData.Count == 0) return;
            foreach (IHashObject objIndex in lstGridData)
            {
                // Rows without a vchcode are skipped, so their checked flag never changes here.
                if (string.IsNullOrEmpty(objIndex.GetValue<string>("vchcode"))) continue;
                // A value of 1 sets each row's checked flag, 0 clears it, and any other value
                // inverts it.
                objIndex["checked"] = nState == 1 ? true : (nState == 0 ? false : !objIndex.GetValue<Boolean>("checked"));
                SetLineGridChecked(curGrid, objIndex);
            }
            curGrid.DataSource = lstGridData;
        }
        /// <summary>
        /// 设定处理相关Grid的选中状态
        /// </summary>
        /// <param name="curGrid">Grid Control</param>
        private void SetLineGridChecked(DataGrid curGrid, IHashObject objRowData)
        {
            if (string.IsNullOrEmpty(objRowData.GetValue<string>("vchcode"))) return;
            // From the bill grid, every detail line with the same vchcode takes the bill's checked
            // flag and is added to or removed from _ReturnDetail.
            if (((FrameworkElement)curGrid).Name == "gridndx")
            {
                IList lstGridData = ((DataGrid)this.Form.griddetail).SaveData();
                if (lstGridData == null || lstGridData.Count == 0) return;
                foreach (IHashObject objIndex in lstGridData)
                {
                    if (string.IsNullOrEmpty(objIndex.GetValue<string>("vchcode"))) continue;
                    if (((IDictionary<string, object>)objIndex)["vchcode"].ToString() == ((IDictionary<string, object>)objRowData)["vchcode"].ToString())
                    {
                        ((IDictionary<string, object>)objIndex)["checked"] = ((IDictionary<string, object>)objRowData)["checked"];
                        SetReturnObject(objIndex);
                    }
                }
                ((DataGrid)this.Form.griddetail).DataSource = lstGridData;
            }
            if (((FrameworkElement)curGrid).Name == "griddetail")
            {
                // bIsChange is set when the bill's own check must follow a detail line. That
                // happens when a line is the first of its bill to be checked (tested before the
                // line is recorded) or the last to be unchecked (tested after it is removed).
                Boolean bIsChange=false;
                if (objRowData.GetValue<Boolean>("checked") && !((IDictionary<string, object>)_ReturnDetail).Values.Contains(((IDictionary<string, object>)objRowData)["vchcode"].ToString())) bIsChange = true;
                SetReturnObject(objRowData);
                if (!objRowData.GetValue<Boolean>("checked") && !((IDictionary<string, object>)_ReturnDetail).Values.Contains(((IDictionary<string, object>)objRowData)["vchcode"].ToString())) bIsChange = true;
                if (bIsChange)
                {
                    IList lstGridData = ((DataGrid)this.Form.gridndx).SaveData();
                    if (lstGridData == null || lstGridData.Count == 0) return;
                    foreach (IHashObject objIndex in lstGridData)
                    {
                        if (string.IsNullOrEmpty(objIndex.GetValue<string>("vchcode"))) continue;
                        if (((IDictionary<string, object>)objIndex)["vchcode"].ToString() == ((IDictionary<string, object>)objRowData)["vchcode"].ToString())
                        {
                            ((IDictionary<string, object>)objIndex)["checked"] = ((IDictionary<string, object>)objRowData)["checked"];
                        }
                    }
                    ((DataGrid)this.Form.gridndx).DataSource = lstGridData;
                }
            }
        }
        private void SetReturnObject(IHashObject objRowData)
        {
            // Each row must carry dlyorder. Because it is the key, a line is recorded at most once
            // no matter how often it is checked.
            string sDlyorder = ((IDictionary<string, object>)objRowData)["dlyorder"].ToString();
            if (objRowData.GetValue<Boolean>("checked")) ((IDictionary<string, object>)_ReturnDetail)[sDlyorder] = ((IDictionary<string, object>)objRowData)["vchcode"].ToString();
            else if (((IDictionary<string, object>)_ReturnDetail).ContainsKey(sDlyorder)) ((IDictionary<string, object>)_ReturnDetail).Remove(sDlyorder);
        }
        private Boolean CheckIsSelected()
        {
            return (((IDictionary<string, object>)_ReturnDetail).Count > 0);
        }
        /// <summary>
        /// Form上查询按钮改变事件
        /// </summary>
        internal void OnSearch(object sender, System.EventArgs e)
        {
            // Builds the query from the form's saved fields, and the search stops silently if
            // SaveData throws. selecttype is 2 when btnLine is visible and 1 otherwise, and it is
            // forced to 2 when the page parameters have selecttype 2 and forAutoPH "1".
            IHashObject jsonData = new HashObject();
            IHashObject HashData = new HashObject();
            try
            {
                 HashData = this.Form.SaveData();
            }
            catch
            {
                 return ;
            }
            #region  必要性检查
            // Both dates go through Convert.ToDateTime, and a begin date later than the end date
            // shows an alert and stops the search.
            if (UIUtils.CheckAlert((Convert.ToDateTime(((IDictionary<string, object>)HashData)["begindate"]) > Convert.ToDateTime(((IDictionary<string, object>)HashData)["enddate"])), "开始日期不能大于结束日期！")) return;
            #endregion
            #region  组合参数
            ((IDictionary<string, object>)jsonData)["selecttype"] = this.Form.btnLine.IsVisible ? 2 : 1; //订单选单只返回单据
            ((IDictionary<string, object>)jsonData)["vchtype"] = HashData.GetValue<string>("vchtype", "");
            ((IDictionary<string, object>)jsonData)["begindate"] = HashData.GetValue<string>("begindate", "");
            ((IDictionary<string, object>)jsonData)["enddate"] = HashData.GetValue<string>("enddate", "");
            ((IDictionary<string, object>)jsonData)["bctypeid"] = HashData.GetValue<string>("bctypeid", "");
            ((IDictionary<string, object>)jsonData)["bcfullname"] = HashData.GetValue<string>("bcfullname", "");
            ((IDictionary<string, object>)jsonData)["bctypeid2"] = HashData.GetValue<string>("bctypeid2", "");
            ((IDictionary<string, object>)jsonData)["bcfullname2"] = HashData.GetValue<string>("bcfullname2", "");
            ((IDictionary<string, object>)jsonData)["btypeid"] = HashData.GetValue<string>("btypeid", "");
            ((IDictionary<string, object>)jsonData)["bfullname"] = HashData.GetValue<string>("bfullname", "");
            ((IDictionary<string, object>)jsonData)["ktypeid"] = HashData.GetValue<string>("ktypeid", "");
            ((IDictionary<string, object>)jsonData)["kfullname"] = HashData.GetValue<string>("kfullname", "");
            ((IDictionary<string, object>)jsonData)["ktypeid2"] = HashData.GetValue<string>("ktypeid2", "");
            ((IDictionary<string, object>)jsonData)["kfullname2"] = HashData.GetValue<string>("kfullname2", "");
            ((IDictionary<string, object>)jsonData)["etypeid"] = HashData.GetValue<string>("etypeid", "");
            ((IDictionary<string, object>)jsonData)["efullname"] = HashData.GetValue<string>("efullname", "");
            ((IDictionary<string, object>)jsonData)["ptypeid"] = HashData.GetValue<string>("ptypeid", "");
            ((IDictionary<string, object>)jsonData)["pfullname"] = HashData.GetValue<string>("pfullname", "");
            ((IDictionary<string, object>)jsonData)["number"] = HashData.GetValue<string>("number", "");
            ((IDictionary<string, object>)jsonData)["colorid"] = HashData.GetValue<int>("colorid", 0);
            ((IDictionary<string, object>)jsonData)["phid"] = HashData.GetValue<string>("phid", "0");
            ((IDictionary<string, object>)jsonData)["billvchtype"] = HashData.GetValue<string>("billvchtype", "0");
            //销售调拨单
            if (this.PageParams.GetValue<int>("selecttype") == 2 && this.PageParams.GetValue<string>("forAutoPH", "") == "1")
            {
                ((IDictionary<string, object>)jsonData)["selecttype"] = 2;
            }
            #endregion
            // On a non-zero return the callback alerts with errmsg. Otherwise it rebinds both
            // grids, takes the new size map and empties _ReturnDetail, because picks from the
            // previous result no longer match the shown rows.
            this.Service.DoQuery(jsonData, delegate(IHashObject result)
            {
                if (result.GetValue<Int32>("return") != 0)
                {
                    UIUtils.CheckAlert(true, result.GetValue<string>("errmsg")); return;
                }
                Form.DataSource = result;
                IList lstComline = result.GetValue<IList>("ndx");
                IList lstComlist = result.GetValue<IList>("details");
                _TypeSize = result.GetValue<IHashObject>("typesize");
                ((DataGrid)this.Form.gridndx).Refresh(lstComline);
                ((DataGrid)this.Form.griddetail).Refresh(lstComlist);
                _ReturnDetail.Clear();
                // Size columns and row limits are rebuilt for the new rows.
                DetailSetRowExpand();
                SetGridRowCount();
            });
        }
        /// <summary>
        /// Form上确定按钮改变事件
        /// </summary>
        internal void OnOk(object sender, System.EventArgs e)
        {
            // Unless at least one detail line is picked, the only result is an alert.
            if (CheckIsSelected())
            {
                // The pressed button's Tag is the operation type. It is sent to the service and
                // copied into the result's searchtype.
                this.Form.OperateType.Value = (sender as Button).Tag;
                // The form gives back (as its Result) the bill that the bill's service builds from
                // the picked lines, with the chosen operation as "searchtype".
                IHashObject param = this.PageParams.Clone();
                // The bill service receives billvchtype as vchtype, along with the operation and
                // the picked dlyorder-to-vchcode map.
                param["vchtype"] = this.PageParams.GetValue<string>("billvchtype");
                param["operatetype"] = Convert.ToString(this.Form.OperateType.Value);
                param["selectdata"] = _ReturnDetail;
                new GoodsBillServiceProxy().LoadSelectBill(param, delegate(IHashObject bill)
                {
                    bill["searchtype"] = Convert.ToString(this.Form.OperateType.Value);
                    this.Form.Result = bill;
                    Form.DoOk();
                });
            }
            else UIUtils.CheckAlert(true, "请选择记录后继续操作！");
        }
        /// <summary>
        /// Form上取消按钮改变事件
        /// </summary>
        internal void doCancel(object sender, System.EventArgs e)
        {
            // With no form there is nothing to close, so a message is shown instead.
            if (this.Form == null)
            {
                UIUtils.ShowMessage("没有数据！");
                return;
            }
            this.Form.DoCancel();
        }
        
        /// <summary>
        /// Sets each grid's row limits to its record count, with 1 as the minimum: 0 records give 1
        /// and 12 records give 12.
        /// </summary>
        private void SetGridRowCount()
        {
            
                if (((DataGrid)this.Form.gridndx).RecordCount == 0)
                {
                    ((DataGrid)this.Form.gridndx).MaxRowCount = 1;
                    ((DataGrid)this.Form.gridndx).DefaultRowCount = 1;
                }
                else
                {
                    ((DataGrid)this.Form.gridndx).MaxRowCount = ((DataGrid)this.Form.gridndx).RecordCount;
                    ((DataGrid)this.Form.gridndx).DefaultRowCount = ((DataGrid)this.Form.gridndx).RecordCount;
                }
                if (((DataGrid)this.Form.griddetail).RecordCount == 0)
                {
                    ((DataGrid)this.Form.griddetail).MaxRowCount =  1;
                    ((DataGrid)this.Form.griddetail).DefaultRowCount = 1;
                }
                else
                {
                    ((DataGrid)this.Form.griddetail).MaxRowCount = ((DataGrid)this.Form.griddetail).RecordCount;
                    ((DataGrid)this.Form.griddetail).DefaultRowCount = ((DataGrid)this.Form.griddetail).RecordCount;
                }
            
        }
    }
}
