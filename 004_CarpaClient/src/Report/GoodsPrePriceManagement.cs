/*
 * Builds the goods price management report page, which runs in a goods mode or a warehouse mode
 * chosen by the "mode" page parameter. The grid columns, including price columns read from the
 * service, are built first, and then every reload goes through PageParams and the grid pager. The
 * goods and warehouse pickers turn what the user chose into SQL fragments, or into a temporary
 * server list keyed by FGuid, which LoadBrGridData passes to the query. Price edits and price
 * generation go through service calls. They share VchCode, so that later changes made on the page
 * reuse the adjustment record that the server returned. Before any reload, InitPageParams must
 * have filled the query keys, and it runs at the end of AppendGridColumns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using CarpaClientScheme.Report;
using CarpaServer.Report.Proxy;
using GraspControls;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClientScheme;
using Carpa.Collections;
using CarpaClient.Tc;
using CarpaClient.Report.ReportPage;
using System.Linq;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.Common.Proxy;
using CarpaClient.Common;
using SelneFen.Report.ReportPage;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ListItem = Galbenia.Windows.Controls.ListItem;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
namespace CarpaClient.Report
{
    public class GoodsPrePriceManagement : ReportPage<GoodsPrePriceManagementServiceProxy>
    {
        /// <summary>
        /// Warehouse id from the warehouse picker when one leaf warehouse is chosen, otherwise
        /// empty; it is sent as a LIKE prefix or as "%".
        /// </summary>
        public string KTypeid = "";
        /// <summary>
        /// SQL fragment such as " in ('A','B' ) " built from several chosen warehouses, or empty;
        /// it is only sent in warehouse mode.
        /// </summary>
        public string KFitler = "";
        /// <summary>
        /// Goods IN-list fragment that is sent as "fitler" in warehouse mode; it is built together
        /// with FFitler and always holds the same text.
        /// </summary>
        public string PFitler = "";
        /// <summary>
        /// Goods IN-list fragment that is sent as "fitler" in goods mode.
        /// </summary>
        public string FFitler = "";
        /// <summary>
        /// Key of a temporary server list of chosen goods, used when too many goods are picked for
        /// an IN list; LoadBrGridData deletes that list after one refresh and then clears this
        /// field.
        /// </summary>
        public string FGuid = "";
        /// <summary>
        /// Goods id prefix used when exactly one leaf goods item is chosen; it is passed to
        /// InitPageParams and LoadBrGridData as the category.
        /// </summary>
        public string FTypeId = "";
        /// <summary>
        /// Adjustment record id returned by the server after a price change; 0 means no record yet,
        /// and the pickers reset it to 0.
        /// </summary>
        public int VchCode = 0;
        /// <summary>
        /// Maps each price column display name to its database column name; it is filled by
        /// SetPriceField and read by DoFilterBut to offer price columns in the filter box.
        /// </summary>
        private IDictionary<string, string> priceCol = new Dictionary<string, string>();
        /// <summary>
        /// Turns the selected index of the "Filter" dropdown into a SQL condition; for example,
        /// index 2 gives " and UCode=1" in goods mode and " where Ordid = 1" in warehouse mode.
        /// </summary>
        public string GetFilter
        {
            get
            {
                string str = "";
                // Looks the dropdown up by name; when it is not on the form yet, index 0 is used,
                // so no condition is added.
                int fIndex = ((Form)MainForm).FindControl<DropDownEdit>("Filter") == null ? 0 : ((Form)MainForm).FindControl<DropDownEdit>("Filter").SelectedIndex;
                // The two modes use different condition text: goods mode appends to an existing
                // condition with "and", while warehouse mode starts one with "where".
                if (this.IsKtype == false)
                {
                    switch (fIndex)
                    {
                        case 0:
                            {
                                str = "";
                                break;
                            }
                        case 1:
                            {
                                str = " and UCode=0";
                                break;
                            }
                        case 2:
                            {
                                str = " and UCode=1";
                                break;
                            }
                        case 3:
                            {
                                str = " and UCode=2";
                                break;
                            }
                        case 4:
                            {
                                str = " and UCode<>0";
                                break;
                            }
                        // An index outside 0 to 4 leaves the result as an empty string, so no unit
                        // filter is applied.
                        default:
                            break;
                    }
                }
                else
                {
                    switch (fIndex)
                    {
                        case 0:
                            {
                                str = "";
                                break;
                            }
                        case 1:
                            {
                                str = " where Ordid = 0";
                                break;
                            }
                        case 2:
                            {
                                str = " where Ordid = 1";
                                break;
                            }
                        case 3:
                            {
                                str = " where Ordid = 2";
                                break;
                            }
                        case 4:
                            {
                                str = " where Ordid <>0";
                                break;
                            }
                        default:
                            break;
                    }
                }
                return str;
            }
        }
        /// <summary>
        /// Warehouse mode applies only when the "mode" page parameter is the string "2"; any other
        /// value, or none, gives goods mode.
        /// </summary>
        public bool IsKtype
        {
            get
            {
                return PageParams.GetValue<string>("mode") == "2";
            }
        }

        /// <summary>
        /// System setting read through SysCon.GetSysCon; when it is on, DoBuildPrice checks the
        /// adjustment record and re-queries, and DoHistory opens its form in the "View" state.
        /// </summary>
        private bool PriceAudit
        {
            get
            {
                return SysCon.GetSysCon(99);
            }
        }

        public override int Limit()
        {
            // The same two ids, chosen by mode, are passed to LimitUtils.Limit with
            // OperatorLimit.Modify in DoUpdatePrice and DoBuildPrice.
            int limit = IsKtype ? 456 : 373;
            return limit;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Print;
        }

        /// <summary>
        ///输出查询方案字段清单
        /// </summary>
        /// <returns></returns>
        protected override IList<Column> AppendGridColumns()
        {

            // Builds the grid columns for the current mode; as a side effect it fills priceCol and
            // resets the query parameters.
            MainAction.isTree = false;
            ((DataGrid)MainForm.Grid).ConfigID = IsKtype ? 845 : 453;
            IList<Column> columns = new List<Column>();
            if (IsKtype)
            {
                // The warehouse column comes first only in warehouse mode, so that rows read as
                // warehouse, then goods.
                columns.Add(HHColumn.KtypeColumn("kusercode,kfullname", "", "ktypeid", true, true, "*@#$%8", false));
            }
            columns.Add(HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.PtypeColumn("unit2", "", "ptypeid", true, true, "*@#$%8", false));
            columns.Add(HHColumn.TextColumn("计量单位", "unit1", true, true));
            columns.Add(HHColumn.TextColumn("条码", "barcode", true, true));
            //价格列
            SetPriceField(columns);
            columns.Add(HHColumn.TotalColumn("成本金额", "total", false));

            // The margin expression divides by preprice1, and DoUpdatePrice recomputes the same
            // formula by hand after an edit, so both must stay in step.
            if (IsKtype == false)//仓库物价管理不包含商品成本，毛利率
            {
                //商品成本
                columns.Add(HHColumn.ExpressionNumberColumn("商品成本", "costprice", "total/qty", CarpaClient.DitDefInfo.DitPrice, "price", true, false, true, HorizontalAlignment.Left));
                //毛利率
                columns.Add(HHColumn.ExpressionNumberColumn("毛利率(%)", "mll", "((preprice1-costprice)/preprice1)*100", CarpaClient.DitDefInfo.DitcentRate, "centrate", true, false, true, HorizontalAlignment.Right));
            }

            //数量
            columns.Add(HHColumn.QtyColumn("数量", "qty"));
            // Holds the unit code that DoUpdatePrice, GetPtypeIds and DoDetail read from each row.
            columns.Add(HHColumn.QtyColumn("数量1", "ucode", false, true));
            // Runs after all columns exist, so the first query gets a full parameter set that uses
            // the current goods prefix.
            InitPageParams(FTypeId);
            return columns;
        }


        /// <summary>
        /// 表格右键菜单加载事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void Grid_PopopMenuLoaded(object sender, XWGridPopopMenuEventArgs e)
        {
            // Walks the items from the end, so RemoveAt does not shift items that have not been
            // checked yet; the grid's refresh button is also hidden in InitPage.
            for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
            {
                MenuItem item = e.PopupMenu.Items[i] as MenuItem;
                if (item.Text.Trim() == "刷新数据")
                {
                    e.PopupMenu.Items.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// 添加并创建相应的价格列
        /// </summary>
        /// <param name="columns"></param>
        public void SetPriceField(IList<Column> columns)
        {
            // Each returned item adds one grid column and one priceCol entry under the same name;
            // Dictionary.Add throws if the same display name comes twice.
            IList saveTmp = Service.SelectSaveTmptab(IsKtype);
            foreach (IHashObject item in saveTmp)
            {
                columns.Add(HHColumn.PriceColumn(item.GetValue<string>("prdisname"), CovertPRTypeID(item.GetValue<string>("prtypeid"))));
                priceCol.Add(item.GetValue<string>("prdisname"), CovertPRTypeID(item.GetValue<string>("prtypeid")));
            }
        }

        /// <summary>
        /// 转换价格列数据库列名
        /// </summary>
        /// <param name="fieldValue"></param>
        /// <returns></returns>
        public string CovertPRTypeID(string fieldValue)
        {
            // For example, "0002" becomes "preprice1", and an id with no case here becomes "f"
            // plus the id, which is the naming CustomPriceType uses for custom price columns.
            string rtnStr = "";
            switch (fieldValue)
            {
                case "0001": rtnStr = "preprice4"; break;
                case "0002": rtnStr = "preprice1"; break;
                case "0003": rtnStr = "preprice2"; break;
                case "0004": rtnStr = "preprice3"; break;
                case "0102": rtnStr = "recprice"; break;
                case "0013": rtnStr = "rationprice"; break;//新增定量价
                case "0103": rtnStr = "minprice"; break;
                default: rtnStr = "f" + fieldValue; break;
            }
            return rtnStr;
        }


        /// <summary>
        /// 自定义价格
        /// </summary>
        /// <param name="typeStr"></param>
        /// <param name="obj"></param>
        public void CustomPriceType(string typeStr, ref IHashObject obj)
        {

            // With "G" it copies the custom prices from the selected row into obj, keyed by the
            // bare price type id; with "S" it writes obj's values back into the row as numbers.
            // Price types that have no "f" column in the grid are skipped.
            IList priceTypeList = Service.SelectPriceType();
            IHashObject seRowData = ((DataGrid)MainForm.Grid).SelectedRowData;
            foreach (IHashObject item in priceTypeList)
            {
                if (((DataGrid)MainForm.Grid).FindColumn("f" + item.GetValue<string>("prtypeid")) != null)
                {
                    if (typeStr == "G")
                    {
                        obj[item.GetValue<string>("prtypeid")] = seRowData.GetValue<string>("f" + item.GetValue<string>("prtypeid"));
                    }
                    if (typeStr == "S")
                    {
                        seRowData["f" + item.GetValue<string>("prtypeid")] = obj.GetValue<double>(item.GetValue<string>("prtypeid"));
                    }
                }
            }
        }

        /// <summary>
        /// Resets every query parameter to its "read" state: text fields empty, prices 0 and dates
        /// "0", so no leftover value from an edit narrows the query.
        /// </summary>
        public void InitPageParams(string atypeid)
        {
            PageParams["cmode"] = "R";
            // Category as a LIKE pattern: "" or "00000" becomes "%" (all goods), and any other id,
            // for example "00012", becomes "00012%", which matches that id and its children.
            PageParams["typeid"] = atypeid == "" || atypeid == "00000" ? "%" : atypeid + "%";
            PageParams["ucode"] = "0";
            PageParams["usercode"] = "";
            PageParams["fullname"] = "";
            PageParams["type"] = "";
            PageParams["standard"] = "";
            PageParams["area"] = "";
            PageParams["unit1"] = "";
            PageParams["preprice1"] = 0.00;
            PageParams["preprice2"] = 0.00;
            PageParams["preprice3"] = 0.00;
            PageParams["preprice4"] = 0.00;
            PageParams["begindate"] = "0";
            PageParams["enddate"] = "0";
            PageParams["minprice"] = 0.00;
            PageParams["recprice"] = 0.00;
            PageParams["rationprice"] = 0.00;//定量价
            PageParams["operatorid"] = UserInfo.UserID;
            if (IsKtype)
            {
                // The warehouse keys are only set in warehouse mode; goods mode sends no "ktypeid"
                // or "kfitler".
                PageParams["ktypeid"] = this.KTypeid == "" || this.KTypeid == "00000" ? "%" : this.KTypeid + "%";
                PageParams["kfitler"] = this.KFitler;
                PageParams["getfilter"] = this.GetFilter;
                PageParams["fitler"] = this.PFitler;
            }
            else
            {
                PageParams["getfilter"] = this.GetFilter;
                PageParams["fitler"] = this.FFitler;
            }
            PageParams["guid"] = FGuid;
            // The price-field keys are cleared here, so a reload never carries the fields of an
            // earlier price update.
            PageParams["upfieldprice"] = "";
            PageParams["infieldprice"] = "";
        }

        /// <summary>
        /// Unlike InitPageParams, this updates only the selection and filter keys, so values copied
        /// in from the filter box stay in place during the reload.
        /// </summary>
        public void LoadBrGridData(string atypeid = "")
        {
            PageParams["typeid"] = atypeid == "" || atypeid == "00000" ? "%" : atypeid + "%";
            if (IsKtype)
            {
                PageParams["ktypeid"] = this.KTypeid == "" || this.KTypeid == "00000" ? "%" : this.KTypeid + "%";
                PageParams["kfitler"] = this.KFitler;
                PageParams["getfilter"] = this.GetFilter;
                PageParams["fitler"] = this.PFitler;
            }
            else
            {
                PageParams["getfilter"] = this.GetFilter;
                PageParams["fitler"] = this.FFitler;
            }
            PageParams["guid"] = FGuid;
            // The row and page are read before the refresh, so the same page is reloaded and the
            // cursor goes back to the row that was selected.
            int rowindex = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
            int pageIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
            ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(PageParams, pageIndex, () =>
            {
                //记录刷新后原选择行行号
                ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                // The temporary goods list is deleted only after the refreshed query has used it,
                // so a large goods selection applies to one reload only; later reloads fall back
                // to the current FFitler/PFitler and FTypeId.
                if (FGuid != string.Empty)
                {
                    Service.DeleteSaveTmptab(FGuid);
                }
                FGuid = string.Empty;
            });
        }

        /// <summary>
        /// 转为SQL字符串常量
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string QuoteSql(string value)
        {
            // Wraps a value as a SQL string literal and doubles each quote inside it; for example,
            // O'Neil becomes 'O''Neil', and null becomes ''.
            return "'" + (value ?? "").Replace("'", "''") + "'";
        }

        /// <summary>
        /// 选择商品
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChoosePtype(object sender, EventArgs e)
        {
            //初始化单据ID全局变量
            this.VchCode = 0;
            // A new goods selection starts without an adjustment record, so the next price change
            // on the server opens a new one.
            this.PageParams["vchcode"] = this.VchCode;
            TcBasePageAction frmKType = new TcBasePageAction();
            GraspXWSelectorEdit edit = new GraspXWSelectorEdit();
            edit.TypeName = "ptype";
            edit.ModeName = "ptypeWithAll";
            frmKType.Form.Tag = edit;
            frmKType.PageParams["basetype"] = "p";
            frmKType.PageParams["parid"] = "00000";
            frmKType.PageParams["flag"] = false;
            frmKType.PageParams["havqty"] = false;
            frmKType.PageParams["modename"] = "multselectandall";
            frmKType.PageParams["displaystop"] = 1;
            frmKType.PageParams["ptypeid"] = string.Empty;
            frmKType.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {

                // Rows chosen in the picker; only leaf goods (sonnum 0) are kept, so a chosen
                // category node adds nothing by itself.
                Carpa.Collections.IHashObjectList list = ((TcBasePageAction)frmKType.Form.Action).ReturnRowDataList;
                // In goods mode the attribute filter keys from the filter box are cleared, so they
                // do not narrow the new selection.
                if (IsKtype == false)
                {
                    ((IDictionary<string, object>)PageParams)["cname"] = ""; //属性字段
                    ((IDictionary<string, object>)PageParams)["cvalue"] = ""; //属性值
                    ((IDictionary<string, object>)PageParams)["isnumber"] = "0"; //是否数字
                    ((IDictionary<string, object>)PageParams)["values"] = "";//属性值
                    ((IDictionary<string, object>)PageParams)["minvalue"] = ""; //最小值
                    ((IDictionary<string, object>)PageParams)["maxvalue"] = ""; //最大值
                }

                IList<IHashObject> newList = new List<IHashObject>();
                foreach (HashObject item in list)
                {
                    if (item.GetValue<int>("sonnum", 0) == 0)//是否存在下级
                    {
                        newList.Add(item);
                    }
                }
                // If no leaf goods were chosen, the callback returns before any filter state
                // changes, so the current grid stays as it is.
                if (newList == null || newList.Count < 1)
                    return;

                // How the choice is sent depends on its size: one item becomes a LIKE prefix,
                // fewer than 120 become an inline IN list, and 120 or more go to a temporary
                // server list.
                if (newList.Count == 1)
                {
                    this.FFitler = "";
                    this.PFitler = "";
                    this.FTypeId = newList[0].GetValue<string>("ptypeid").ToString();
                }
                else if (newList.Count < 120)//参数调整，用来提高数据量较大时的性能
                {
                    // The list is built twice with the same text, because warehouse mode sends
                    // PFitler and goods mode sends FFitler; with ids A and B each becomes " in
                    // ('A','B' ) ".
                    this.FFitler = "";
                    this.PFitler = "";
                    this.FTypeId = "";
                    foreach (IHashObject item in newList)
                    {
                        if (this.FFitler != "")
                        {
                            FFitler += ",";
                        }
                        this.FFitler += QuoteSql(item.GetValue<string>("ptypeid"));
                        if (this.PFitler != "")
                        {
                            PFitler += ",";
                        }
                        this.PFitler += QuoteSql(item.GetValue<string>("ptypeid"));
                    }
                    this.FFitler = " in (" + FFitler + " ) ";
                    this.PFitler = " in (" + PFitler + " ) ";
                }
                else
                {
                    this.FFitler = "";
                    this.PFitler = "";
                    this.FTypeId = "";
                    // A fresh GUID keys one server-side list of goods ids, with one insert call
                    // per id; the query reads it through the "guid" parameter, and LoadBrGridData
                    // deletes it afterwards.
                    this.FGuid = System.Guid.NewGuid().ToString();
                    foreach (IHashObject item in newList)
                    {
                        Service.InsertSaveTmptab(this.FGuid, item.GetValue<string>("ptypeid"));
                    }
                }
                // FTypeId is empty in both list branches, so the category becomes "%" and only the
                // list or the temporary list limits the rows.
                LoadBrGridData(this.FTypeId);
            };
            frmKType.ExecuteModal();
        }

        /// <summary>
        /// 修改售价
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoUpdatePrice(object sender, EventArgs e)
        {
            // Edits the selected row; nothing happens without a selection, a passing activity
            // check, the mode's modify permission and a non-empty goods id.
            IHashObject data = ((DataGrid)this.MainForm.Grid).SelectedRowData;
            if (data == null)
                return;

            AppUtilsClient.CheckActiveThrowMessage();

            if (this.IsKtype)
            {
                if (!LimitUtils.Limit(456, OperatorLimit.Modify, 1))
                    return;
            }
            else
            {
                if (!LimitUtils.Limit(373, OperatorLimit.Modify, 1))
                    return;
            }
            if (data.GetValue<string>("ptypeid") == "")
                return;
            // Gathers the row's current prices as strings, plus the keys that identify the row, so
            // the price dialog can show them; the custom price columns are added by
            // CustomPriceType("G").
            IHashObject PObj = new HashObject();
            PObj["preprice1"] = data.GetValue<string>("preprice1");
            PObj["preprice2"] = data.GetValue<string>("preprice2");
            PObj["preprice3"] = data.GetValue<string>("preprice3");
            PObj["preprice4"] = data.GetValue<string>("preprice4");
            PObj["minprice"] = data.GetValue<string>("minprice");
            PObj["recprice"] = data.GetValue<string>("recprice");
            PObj["rationprice"] = data.GetValue<string>("rationprice");//定量价
            PObj["typeid"] = data.GetValue<string>("ptypeid");
            PObj["ucode"] = data.GetValue<string>("ucode");
            if (IsKtype)
            {
                PObj["ktypeid"] = data.GetValue<string>("ktypeid");
            }
            // Passes the current adjustment id, so the server can add this change to the record
            // started by an earlier change on this page.
            PObj["mode"] = PageParams.GetValue<int>("mode");
            PObj["vchcode"] = this.VchCode;
            CustomPriceType("G", ref PObj);
            PriceModifyAction frmPriceModify = new PriceModifyAction();
            // The dialog gets a clone, so edits made in it do not reach PObj unless the user
            // confirms.
            frmPriceModify.PageParams = PObj.Clone();
            frmPriceModify.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                // The Ok handler can fire without a confirmed change, so IsClickTrue decides
                // whether anything is saved.
                if (!frmPriceModify.IsClickTrue) return;
                PObj = frmPriceModify.PageParams;
                // "W" marks a write, as opposed to the "R" set in InitPageParams; the descriptive
                // fields are blanked and the row keys set again from the grid row, so only prices
                // and keys reach ModifyOneData.
                PObj["cmode"] = "W";
                PObj["typeid"] = data.GetValue<string>("ptypeid");
                PObj["ucode"] = data.GetValue<string>("ucode");
                PObj["usercode"] = "";
                PObj["fullname"] = "";
                PObj["type"] = "";
                PObj["standard"] = "";
                PObj["area"] = "";
                PObj["unit1"] = "";
                PObj["begindate"] = "";
                PObj["enddate"] = "";
                PObj["memprice"] = 0.00;
                PObj["vchcode"] = this.VchCode;
                PObj["operatorid"] = UserInfo.UserID;

                IHashObject rst = Service.ModifyOneData(PObj);
                int state = rst.GetValue<int>("result");
                double mllValue = 0;
                // A result of 0 means success: the returned vchcode is kept for later edits, and
                // the row is updated in place before the page refreshes.
                if (state == 0)
                {
                    //更新成功，保存之前的调整ID
                    this.VchCode = rst.GetValue<int>("vchcode");

                    data["preprice1"] = PObj.GetValue<string>("preprice1");
                    data["preprice2"] = PObj.GetValue<string>("preprice2");
                    data["preprice3"] = PObj.GetValue<string>("preprice3");
                    data["preprice4"] = PObj.GetValue<string>("preprice4");
                    data["minprice"] = PObj.GetValue<string>("minprice");
                    // In warehouse mode the recprice cell is not written back.
                    if (!IsKtype)
                    {
                        data["recprice"] = PObj.GetValue<string>("recprice");
                    }
                    mllValue = data.GetValue<double>("preprice1", 0.0);
                    // The margin is recomputed with the column formula; for example, preprice1 10
                    // and costprice 7.5 give (10-7.5)/10*100 = 25. When preprice1 is 0 the cell is
                    // left empty, so there is no division by zero.
                    data["mll"] = mllValue == 0 ? "" : ((data.GetValue<double>("preprice1", 0.0) - data.GetValue<double>("costprice", 0.0)) / mllValue * 100).ToString();
                    data["rationprice"] = PObj.GetValue<string>("rationprice");//定量价

                    // Writes the custom prices from the dialog's result back into their "f"
                    // columns of the selected row.
                    CustomPriceType("S", ref PObj);//格式化自定义价格列
                    // The refresh sends the new vchcode in PageParams, and the callback selects
                    // the same row index again.
                    int rowIndex = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                    ((IDictionary<string, object>)this.PageParams)["vchcode"] = VchCode;
                    ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, ((DataGrid)this.MainForm.Grid).Pager.PageIndex, () =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, rowIndex);
                    });
                    //添加日志
                    BusinessComm.WriteLog(((Form)this.MainForm).Title, "修改", "", 0);
                }
            };
            // Runs the dialog; everything above is set up in the Ok handler, which runs after the
            // user confirms.
            frmPriceModify.ExecuteModal();

        }

        /// <summary>
        /// 获取表格已存在的商品代码及单位  判重处理用
        /// </summary>
        /// <returns></returns>
        private IHashObject GetPtypeIds()
        {
            // Lists the goods and units already in the grid for the server's duplicate handling:
            // each key is the row index as a string and each value is "ptypeid,ucode", for example
            // "3" to "P1,0". Rows with an empty goods id are skipped.
            IHashObject rtnObj = new HashObject();
            for (int i = 0; i < ((DataGrid)this.MainForm.Grid).RowCount; i++)
            {
                string ptypeid = ((DataGrid)this.MainForm.Grid).GetRowData(i).GetValue<string>("ptypeid");
                if (ptypeid != string.Empty)
                {
                    rtnObj[i.ToString()] = ptypeid + "," + ((DataGrid)this.MainForm.Grid).GetRowData(i).GetValue<string>("ucode");
                }
            }
            return rtnObj;
        }

        /// <summary>
        /// 获取表格内成本价
        /// </summary>
        /// <returns></returns>
        private IHashObject GetCostInGrid()
        {
            // Maps "ptypeid,ucode" to the row's costprice, where a missing cost counts as 0.0, so
            // the server can use the cost values shown in the grid.
            IHashObject costInGrid = new HashObject();
            IList list = ((DataGrid)this.MainForm.Grid).DataSource;
            foreach (IHashObject frd in list)
            {
                string ptypeid = frd.GetValue<string>("ptypeid");
                string ucode = frd.GetValue<string>("ucode");
                double cost = frd.GetValue<double>("costprice", 0.0);
                costInGrid[ptypeid + ","+ucode] = cost;
            }
            return costInGrid;
        }

        /// <summary>
        /// 物价生成
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBuildPrice(object sender, EventArgs e)
        {
            // Checks happen in this order: activity, mode permission, then a selected row whose
            // btypeid is not empty.
            AppUtilsClient.CheckActiveThrowMessage();
            if (IsKtype)
            {
                if (!LimitUtils.Limit(456, OperatorLimit.Modify, 1))
                    return;
            }
            else
            {
                if (!LimitUtils.Limit(373, OperatorLimit.Modify, 1))
                    return;
            }
            IHashObject data = ((DataGrid)MainForm.Grid).SelectedRowData;
            if (data == null)
                return;
            if (data.GetValue<string>("btypeid") == "")
                return;
            // All the work is done in the Ok handler of the price-rule dialog, after the user
            // confirms.
            FrmGoodsPriceDefSetAction frmBuildPrice = new FrmGoodsPriceDefSetAction();
            frmBuildPrice.Form.Ok += (object serder1, System.ComponentModel.CancelEventArgs e1) =>
            {
                // With audit on and an adjustment record already in use, the record is checked
                // before being changed again; each check passes its result and message to
                // UIUtils.CheckError.
                if (PriceAudit && VchCode != 0)
                {
                    //调整记录是否被删除
                    IHashObject pya = new HashObject();
                    pya["vchcode"] = VchCode;
                    bool bdel = Service.CheckAutoCreatePrice(pya);
                    UIUtils.CheckError(bdel, "本次调整记录存在被作废的商品，不能修改！");
                    bool bpsh = Service.CheckAutoCreatePriceEX(pya);
                    UIUtils.CheckError(bpsh, "本次调整记录已经被审核，不能修改！");
                }
                //获取表格已存在的商品代码及单位  判重处理用
                ((IDictionary<string, object>)PageParams)["PtypeIds"] = GetPtypeIds();
                ((IDictionary<string, object>)PageParams)["CostPrices"] = GetCostInGrid();//获取表格内成本价
                //增加单据保存模式，为取消档次专用
                ((IDictionary<string, object>)PageParams)["szvchcode"] = VchCode;
                ((IDictionary<string, object>)PageParams)["mode"] = PageParams.GetValue<int>("mode");
                IHashObject rtn = Service.ModifyData_2(PageParams, data);
                // Code -2 is the error path: the server's message is used if it has one; otherwise
                // the goods name and code are looked up in the base info cache for the message
                // text.
                if (rtn.GetValue<int>("code") == -2)
                {
                    var exceptionMsg = rtn.GetValue<string>("UpdatePriceErrorMsg");
                    UIUtils.CheckError(!string.IsNullOrEmpty(exceptionMsg), exceptionMsg);
                    string ptypeid = rtn.GetValue<string>("ptypeid");
                    string ptypeName = string.Empty;
                    string ptypeUCode = string.Empty;
                    // Without a goods id in the result, the name and code stay empty in the
                    // message, and no cache lookup is made.
                    if (!(string.IsNullOrEmpty(ptypeid)))
                    {
                        ptypeName = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pfullname").ToString();
                        ptypeUCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pusercode").ToString();
                    }
                    string errorMsg = string.Format("商品【{0}】(商品编号【{1}】)的售价将在应用物价公式后发生错误！\r\n \r\n 请重新修改物价公式或者过滤掉该商品！", ptypeName, ptypeUCode);

                    UIUtils.CheckError(rtn.GetValue<int>("code") == -2, errorMsg);
                }
                //更新成功，保存之前的调整ID
                VchCode = rtn.GetValue<int>("vchcode");
                ((IDictionary<string, object>)PageParams)["vchcode"] = VchCode;
                // The row and page are read after the server call, so the refresh below reloads
                // that page and selects the same row again.
                int rowindex = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                int pageIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                //如果开启物价调整审核，则自动生成，重新查询
                if (PriceAudit)
                {
                    // With audit on, the grid is first refilled directly from DoQuery, and the
                    // temporary goods list is deleted; the pager refresh then reloads the page.
                    IList priceList = Service.DoQuery(PageParams);
                    ((DataGrid)MainForm.Grid).Refresh((IList)priceList);
                    if (FGuid != string.Empty)
                    {
                        Service.DeleteSaveTmptab(FGuid);
                    }
                    FGuid = string.Empty;
                }
                
                ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(PageParams, pageIndex, () =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, rowindex);
                });
            };
            // Runs the dialog; everything above is set up in the Ok handler.
            frmBuildPrice.ExecuteModal();
        }

        /// <summary>
        /// 选择仓库
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoChooseKtype(object sender, EventArgs e)
        {
            // Warehouse picker for warehouse mode; choosing warehouses resets VchCode to 0, as a
            // goods selection does.
            TcBasePageAction frmKType = new TcBasePageAction();
            GraspXWSelectorEdit edit = new GraspXWSelectorEdit();
            //初始化单据ID全局变量
            this.VchCode = 0;
            ((IDictionary<string, object>)PageParams)["vchcode"] = 0;
            edit.TypeName = "ktype";
            edit.ModeName = "ktypeWithAll";
            frmKType.Form.Tag = edit;
            frmKType.PageParams["basetype"] = "k";
            frmKType.PageParams["parid"] = "00000";
            frmKType.PageParams["flag"] = false;
            frmKType.PageParams["havqty"] = false;
            frmKType.PageParams["modename"] = "kmultselectandall";
            frmKType.PageParams["displaystop"] = 1;
            frmKType.PageParams["ktypeid"] = string.Empty;
            frmKType.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {

                // As in the goods picker, only leaf warehouses (sonnum 0) count, and an empty
                // result leaves the current filter unchanged.
                Carpa.Collections.IHashObjectList list = ((TcBasePageAction)frmKType.Form.Action).ReturnRowDataList;
                IList<IHashObject> newList = new List<IHashObject>();
                foreach (HashObject item in list)
                {
                    if (item.GetValue<int>("sonnum", 0) == 0)//是否存在下级
                    {
                        newList.Add(item);
                    }
                }
                if (newList == null || newList.Count < 1)
                    return;
                // One warehouse becomes a LIKE prefix in KTypeid; two or more always become an IN
                // list in KFitler, since this picker has no temporary-list path.
                if (newList.Count == 1)
                {
                    this.KFitler = "";
                    this.KTypeid = newList[0].GetValue<string>("ktypeid").ToString();
                }
                else
                {
                    this.KFitler = "";
                    this.KTypeid = "";
                    foreach (IHashObject item in newList)
                    {
                        if (this.KFitler != "")
                        {
                            KFitler += ",";
                        }
                        this.KFitler += QuoteSql(item.GetValue<string>("ktypeid"));
                    }
                    // For example, warehouses K1 and K2 give " in ('K1','K2' ) ".
                    this.KFitler = " in (" + KFitler + " ) ";
                }
                // Reloads with the current FTypeId, so the goods prefix from an earlier goods
                // choice is kept.
                LoadBrGridData(this.FTypeId);
            };
            frmKType.ExecuteModal();
        }

        /// <summary>
        /// 表格双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            // A double click opens the same edit flow as the "修改售价" button, with all its checks.
            DoUpdatePrice(sender, e);
        }

        /// <summary>
        /// 表格加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoLoaded(object sender, EventArgs e)
        {
            ((XWGrid)MainForm.Grid).AllowFilter = IsKtype;
            ((XWGrid)MainForm.Grid).AllowBaseInfoFilter = IsKtype;
            AppUtilsClient.IniGridOptions((XWGrid)MainForm.Grid, false);
            ReportCommon.SetGridMenuFFH(MainForm.Grid, false, false);
        }

        /// <summary>
        /// 绑定表格之前的事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoBeforeDataBind(object sender, EventArgs e)
        {
            // Runs before every bind, so the columns are masked again each time the grid reloads.
            CheckLimit();
        }

        /// <summary>
        /// 根据权限屏蔽成本相关列
        /// </summary>
        private void CheckLimit()
        {
            //查看权限成本价和毛利率
            if (LimitUtils.Limit(403, OperatorLimit.Browse, 0)) return;
            ReportCommon.ReplaceToMack((XWGrid)MainForm.Grid, new[] { "total", "costprice", "mll" });
            if (!IsKtype)
            {
                ReportCommon.ReplaceToMack((XWGrid)MainForm.Grid, new[] { "recprice" });
            }
        }

        /// <summary>
        /// 表格键盘键盘事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoKeyDown(object sender, KeyEventArgs e)
        {
            // 13 is the Enter key code, which opens the same edit flow as a double click.
            switch (e.PlatformKeyCode)
            {
                case 13://回车
                    DoUpdatePrice(sender, e);
                    break;
            }
        }
        /// <summary>
        /// 过滤筛选事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoFilterBut(object sender, EventArgs e)
        {
            // Builds the field list offered by the filter box: fixed text fields first, then the
            // price columns from priceCol, then cost and margin if allowed, then quantity.
            // "isnumber" is 1 for numeric fields.
            FilterBoxAction frmfilterbox = new FilterBoxAction();
            frmfilterbox.ExecuteModal();
            IList valueList = new System.Collections.ArrayList();
            IHashObject usercodeItem = new HashObject();
            usercodeItem["cname"] = "商品编号";
            usercodeItem["cvalue"] = "pusercode";
            usercodeItem["isnumber"] = 0;
            valueList.Add(usercodeItem);
            IHashObject fullnameItem = new HashObject();
            fullnameItem["cname"] = "商品全名";
            fullnameItem["cvalue"] = "pfullname";
            fullnameItem["isnumber"] = 0;
            valueList.Add(fullnameItem);
            IHashObject unitItem = new HashObject();
            unitItem["cname"] = "计量单位";
            unitItem["cvalue"] = "unit1";
            unitItem["isnumber"] = 0;
            valueList.Add(unitItem);
            IHashObject barcodeItem = new HashObject();
            barcodeItem["cname"] = "条码";
            barcodeItem["cvalue"] = "barcode";
            barcodeItem["isnumber"] = 0;
            valueList.Add(barcodeItem);

            //动态价格
            foreach (var kv in priceCol)
            {
                // Only the price columns added by SetPriceField are offered, each under its
                // display name with its database column name as the value.
                IHashObject hash = new HashObject();
                hash["cname"] = kv.Key;
                hash["cvalue"] = priceCol[kv.Key];
                hash["isnumber"] = 1;
                valueList.Add(hash);
            }
            // Cost and margin are offered only when the same check used by CheckLimit passes, so a
            // user cannot filter on columns that are masked for them.
            if (LimitUtils.Limit(403, OperatorLimit.Browse, 0))
            {
                IHashObject costItem = new HashObject();
                costItem["cname"] = "商品成本";
                costItem["cvalue"] = "costprice";
                costItem["isnumber"] = 1;
                valueList.Add(costItem);
                IHashObject mllItem = new HashObject();
                mllItem["cname"] = "毛利率(%)";
                mllItem["cvalue"] = "mll";
                mllItem["isnumber"] = 1;
                valueList.Add(mllItem);
            }
            IHashObject qtyItem = new HashObject();
            qtyItem["cname"] = "数量";
            qtyItem["cvalue"] = "qty";
            qtyItem["isnumber"] = 1;
            valueList.Add(qtyItem);
            // The filter box is bound to the live PageParams as its data source.
            frmfilterbox.Form.ColumnName.DataSource = valueList;
            frmfilterbox.Form.DataSource = this.PageParams;
            frmfilterbox.Form.Ok += (object sender1, System.ComponentModel.CancelEventArgs e1) =>
            {
                // On Ok the filter box's parameters are copied into PageParams, and the grid
                // reloads with category "", which sets typeid back to "%" and drops any
                // single-goods prefix.
                frmfilterbox.PageParams.CopyTo((IDictionary<string, object>)this.PageParams);
                LoadBrGridData("");
            };
        }

        /// <summary>
        /// 物价待审核
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoPriceAudit(object sender, EventArgs e)
        {
            // Opens the pending-audit list in its own window, carrying over the current mode, with
            // formstate "Audit".
            if (!LimitUtils.Limit(789, OperatorLimit.Browse, 1)) return;
            IHashObject obj = new HashObject();
            obj["mode"] = PageParams.GetValue<int>("mode");
            obj["formstate"] = "Audit";
            obj["operatorid"] = UserInfo.UserID;
            WaitForPriceAudit frmPriceAudit = new WaitForPriceAudit();
            frmPriceAudit.PageParams = obj.Clone();
            frmPriceAudit.ExecuteMDI();
        }

        /// <summary>
        /// 调整历史
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoHistory(object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(791, OperatorLimit.Browse, 1)) return;
            IHashObject obj = new HashObject();
            obj["mode"] = PageParams.GetValue<int>("mode");
            // The history form opens in "View" state when audit is on and in "NoAudit" state when
            // it is off.
            obj["formstate"] = PriceAudit ? "View" : "NoAudit";
            obj["operatorid"] = UserInfo.UserID;
            WaitForPriceAudit frmPriceAudit = new WaitForPriceAudit();
            frmPriceAudit.PageParams = obj.Clone();
            frmPriceAudit.ExecuteMDI();
        }

        /// <summary>
        /// 调整明细
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoDetail(object sender, EventArgs e)
        {
            // The detail view needs a selected, non-empty row; it is keyed by goods id, unit code
            // and, in warehouse mode only, warehouse id.
            if (!LimitUtils.Limit(792, OperatorLimit.Browse, 1)) return;
            IHashObject grdRow = ((DataGrid)MainForm.Grid).SelectedRowData;

            if (grdRow == null || grdRow.Count == 0)
            {
                return;
            }
            IHashObject obj = new HashObject();
            int mode = PageParams.GetValue<int>("mode");
            obj["mode"] = mode;
            obj["ptypeid"] = grdRow.GetValue<string>("ptypeid");
            // mode is read as an int here, while IsKtype compares the string "2"; either way, mode
            // 2 is the case that sends the row's warehouse.
            obj["ktypeid"] = mode == 2 ? grdRow.GetValue<string>("ktypeid", "") : "";
            obj["unitid"] = grdRow.GetValue<int>("ucode");
            // Sends the audit setting as 1 or 0 so that the detail form knows which state applies.
            obj["priceaudit"] = PriceAudit ? 1 : 0;
            obj["operatorid"] = UserInfo.UserID;
            PriceAuditHisTory frmHisTory = new PriceAuditHisTory();
            frmHisTory.PageParams = obj.Clone();
            frmHisTory.ExecuteMDI();
        }
        /// <summary>
        /// Builds the page's controls and wires the grid events; the title and the buttons depend
        /// on the mode.
        /// </summary>
        protected override void InitPage()
        {
            this.Form.Title = this.IsKtype ? "仓库物价管理" : "物价管理";
            ((LabelBase)MainForm.PageTitle).Text = this.Form.Title;
            ((DataGrid)MainForm.Grid).ShowFooter = false;
            ((SpacerBase)MainForm.BaseInfoTreeSpacer).IsVisible = false;
            ((Galbenia.Windows.Controls.Control)MainForm.BaseInfoTreeView).IsVisible = false;
            // The Filter dropdown's item order must match the cases in GetFilter, because
            // GetFilter reads only SelectedIndex; the item values are not used there.
            DropDownEdit filter = new DropDownEdit();
            filter.Label = "过滤";
            filter.Name = "Filter";
            filter.SelectedIndex = 0;
            filter.DropDownStyle = DropDownStyle.DropDownList;
            // Changing the filter stores the index in PageParams and reloads with the current
            // goods prefix; GetFilter then reads the new index.
            filter.Change += delegate(object sender, EventArgs e)
            {
                ((IDictionary<string, object>)this.PageParams)["filter"] = filter.SelectedIndex;
                LoadBrGridData(this.FTypeId);
            };
            ListItem item5 = new ListItem();
            item5.Text = "全部显示";
            item5.Value = 0;
            filter.Items.Add(item5);
            ListItem item1 = new ListItem();
            item1.Text = "只显示基本单位";
            item1.Value = 1;
            filter.Items.Add(item1);
            ListItem item2 = new ListItem();
            item2.Text = "显示辅助单位1";
            item2.Value = 2;
            filter.Items.Add(item2);
            ListItem item3 = new ListItem();
            item3.Text = "显示辅助单位2";
            item3.Value = 3;
            filter.Items.Add(item3);
            ListItem item4 = new ListItem();
            item4.Text = "显示所有辅助单位";
            item4.Value = 4;
            filter.Items.Add(item4);
            ((Form)MainForm).Controls.Add(filter);
            MainForm.SecongRight.Items.Add(filter);
            //选择商品
            GraspButton butPtype = new GraspButton();
            butPtype.Text = "选择商品";
            butPtype.Name = "ChoosePtype";
            butPtype.Click += new EventHandler(DoChoosePtype);
            ((Form)MainForm).Controls.Add(butPtype);
            MainForm.BottomLeft.Items.Add(butPtype);
            //修改售价
            GraspButton butUpdatePrice = new GraspButton();
            butUpdatePrice.Text = "修改售价";
            butUpdatePrice.Name = "UpdatePrice";
            butUpdatePrice.Click += new EventHandler(DoUpdatePrice);
            ((Form)MainForm).Controls.Add(butUpdatePrice);
            MainForm.BottomLeft.Items.Add(butUpdatePrice);
            //物价生成
            if (!IsKtype)
            {
                // Goods mode gets price generation and warehouse mode gets the warehouse picker,
                // so DoBuildPrice and DoChooseKtype each run in one mode only.
                GraspButton butCreatPrice = new GraspButton();
                butCreatPrice.Text = "物价生成";
                butCreatPrice.Name = "BuildPrice";
                butCreatPrice.Click += new EventHandler(DoBuildPrice);
                ((Form)MainForm).Controls.Add(butCreatPrice);
                MainForm.BottomLeft.Items.Add(butCreatPrice);
            }
            else
            {
                GraspButton butchooseKtype = new GraspButton();
                butchooseKtype.Text = "选择仓库";
                butchooseKtype.Name = "ChooseKtype";
                butchooseKtype.Click += new EventHandler(DoChooseKtype);
                ((Form)MainForm).Controls.Add(butchooseKtype);
                MainForm.BottomLeft.Items.Add(butchooseKtype);
            }
            //待审核
            GraspButton butPriceAudit = new GraspButton();
            butPriceAudit.Text = "待审核";
            butPriceAudit.Name = "WaitForAuditBtn";
            butPriceAudit.Click += new EventHandler(DoPriceAudit);
            // The pending-audit button is shown only when SysCon.PriceAudit is on; the handler
            // still checks its own permission.
            butPriceAudit.IsVisible = SysCon.PriceAudit;
            ((Form)MainForm).Controls.Add(butPriceAudit);
            MainForm.BottomLeft.Items.Add(butPriceAudit);
            //调整历史
            GraspButton butHistory = new GraspButton();
            butHistory.Text = "调整历史";
            butHistory.Name = "HistoryBtn";
            butHistory.Click += new EventHandler(DoHistory);
            ((Form)MainForm).Controls.Add(butHistory);
            MainForm.BottomLeft.Items.Add(butHistory);
            //调整明细
            GraspButton butDetail = new GraspButton();
            butDetail.Text = "调整明细";
            butDetail.Name = "DetailBtn";
            butDetail.Click += new EventHandler(DoDetail);
            ((Form)MainForm).Controls.Add(butDetail);
            MainForm.BottomLeft.Items.Add(butDetail);
            //表格事件
            ((DataGrid)MainForm.Grid).PagerShowRefreshButton = false;
            ((DataGrid)MainForm.Grid).RowDoubleClick += new EventHandler(DoRowDoubleClick);
            ((FrameworkElement)MainForm.Grid).Loaded += new RoutedEventHandler(DoLoaded);
            ((DataGrid)MainForm.Grid).BeforeDataBind += new EventHandler(DoBeforeDataBind);
            ((UIElement)MainForm.Grid).KeyDown += new KeyEventHandler(DoKeyDown);
            ((XWGrid)MainForm.Grid).PopopMenuLoaded += new EventHandler<XWGridPopopMenuEventArgs>(Grid_PopopMenuLoaded);//表格popup菜单加载完成事件
        }
    }
}
