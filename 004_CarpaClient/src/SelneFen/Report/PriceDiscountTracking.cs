/*
 * Runs a report page that lists the tracked recent purchase and sale prices and discounts for each
 * trading unit and product pair. It lets the user add, edit, delete and mark those entries, and
 * rebuild them from a formula, all through calls to the page's service proxy. InitPage builds the
 * filter drop-downs and action buttons and hooks the grid events. Most handlers then change
 * PageParams and reload the current grid page with Pager.RefreshPage, re-selecting the previous
 * row index afterwards. The isPrint list holds "ptypeid,btypeid,ucode" keys of marked rows; it is
 * sent to the server as "printlist" and re-applied to rows before each data bind. Right 403 view
 * decides whether purchase prices are shown, filterable and usable as formula sources, and the
 * private helpers NewValue, GetDsrc, Calc and SetParamValue turn a four-row price formula into
 * values stored in modifyPrice.
 */
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Report;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using Galbenia.Windows.Controls;
using CarpaClientScheme.Report;
using SelneFen;
using SelneFen.Common;
using SelneFen.Common;
using CarpaServer.Report.Proxy;
using Carpa.Collections;
using GraspControls;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClient.Tc;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using DataGrid = Galbenia.Windows.Controls.DataGrid;
using ListItem = Galbenia.Windows.Controls.ListItem;
using MenuItem = Galbenia.Windows.Controls.MenuItem;
using ArrayList = System.Collections.ArrayList;

namespace SelneFen.Report
{
    /// <summary>
    /// 价格折扣跟踪
    /// </summary>
    public partial class PriceDiscountTracking : CarpaClientScheme.Report.ReportPage<PriceDiscountTrackingServiceProxy>
    {
        //记录打印行标记
        private IList<string> isPrint = new List<string>();
        //用于给公式器参数赋值集合
        private IHashObject modifyPrice = new HashObject();

        public override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// 调用者的请求的请求功能点级别
        /// </summary>
        /// <returns>
        /// 功能点级别
        /// </returns>
        public override int Limit()
        {
            // The same 374 is passed to LimitUtils.Limit in DoPadd, DoPmodify, DoPdelete and
            // DoPbuild, so opening the page and its edit actions are checked against one function
            // point; changing it here alone would split them.
            return 374;
        }

        /// <summary>
        /// 调用者请求访问权限
        /// </summary>
        /// <returns>
        /// 权限类型
        /// </returns>
        public override OperatorLimit LimitType()
        {
            // Opening the page needs only the 访问 right; each edit button checks its own right when
            // pressed.
            return OperatorLimit.访问;
        }

        /// <summary>
        /// 具体的需要添加的数据列
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            ((DataGrid)this.MainForm.Grid).AfterDataBind += new EventHandler(DoAfterDataBind);//查询获取数据后

            ((DataGrid)this.MainForm.Grid).ConfigID = 454;

            ReportCommon.SetGridOptions(this.MainForm.Grid, false);
            ReportCommon.SetFBBGridMenuFFH(this.MainForm.Grid, false, false);
            this.MainAction.isTree = true;
            // The mark column is bound to isprint, which holds "1" for marked rows. Doisprint
            // renders it as a tick, and DoDoubleClick toggles it when this column has focus.
            // Sorting is turned off for it.
            Column markColumn = HHColumn.TextColumn("标记","isprint",true,true,HorizontalAlignment.Left,0);
            markColumn.AllowSort = false;
            // Besides the report fields, the list declares the preset-price, costprice_avg1 and
            // recPrice fields that GetDsrc reads from a row as formula sources, alongside the
            // visible saleprice, buydiscount and salediscount.
            IList<Column> columns = new List<Column>()
                        {
                            HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false),
                            HHColumn.PtypeColumn("pusercode,pfullname", "", "ptypeid", true, true, "*@#$%8", false),
                            HHColumn.TextColumn("计量单位","punit1",true,true,HorizontalAlignment.Left,0),
                            HHColumn.TextColumn("条码","barcode",true,true,HorizontalAlignment.Left,0),
                            HHColumn.IntColumn("条码","ucode",false,true),
                            HHColumn.PriceColumn("最近进价","costprice",true,true),
                            HHColumn.PriceColumn("最近售价","saleprice",true,true),
                            HHColumn.DiscountColumn("最近进货折扣","buydiscount",true,true),
                            HHColumn.DiscountColumn("最近销售折扣","salediscount",true,true),
                    HHColumn.DateColumn("最近进货时间","buydate",true,true),
                    HHColumn.DateColumn("最近销售时间","saledate",true,true),
                    markColumn,
                    HHColumn.PriceColumn("预设售价1","preprice1",false,true),
                    HHColumn.PriceColumn("预设售价2","preprice2",false,true),
                    HHColumn.PriceColumn("预设售价3","preprice3",false,true),
                    HHColumn.PriceColumn("零售价","preprice4",false,true),
                    HHColumn.PriceColumn("金额","costprice_avg",false,true),
                    HHColumn.ExpressionNumberColumn("金额1","costprice_avg1","costprice_AVG * 1",DitDefInfo.DitPrice,"price",false,false,true,HorizontalAlignment.Left),
                    HHColumn.PriceColumn("最近折扣进价", "recPrice", false, true),
                        };
            return columns;
        }


        internal void DoAfterDataBind(object sender, EventArgs e)
        {
        }

        //单位过滤事件
        internal void DoUnitFilter(object sender, EventArgs e)
        {
            // SelectedIndex is used rather than the item Value, and the code sent is the index
            // minus one. So 全部显示 (index 0) sends -1, 只显示基本单位 sends 0, and 显示所有辅助单位 (index 4) sends
            // 3.
            int index = this.MainForm.FindControl<DropDownEdit>("UnitFilter").SelectedIndex;
            this.PageParams["code"] = index - 1;
            // Changing the unit filter drops every mark: the list is emptied and print is reset to
            // 0, the value DoMarkFilter uses for showing all rows.
            this.isPrint.Clear();
            this.PageParams["print"] = 0;
            this.PageParams["printlist"] = this.isPrint;
            // The selected row and page index are captured before the reload, so the callback can
            // re-select the same row position on the same page once new data arrives. Every
            // RefreshPage call in this page follows this pattern.
            int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
            int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
            ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
            });
        }

        /// <summary>
        /// 标记过滤事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoMarkFilter(object sender, EventArgs e)
        {
            // 所有 (0) sends 0, 已标记 (1) sends 1, and 未标记 (2) is mapped to -1.
            int index = this.MainForm.FindControl<DropDownEdit>("MarkFilter").SelectedIndex;
            this.PageParams["print"] = index == 2 ? -1 : index;
            // Unlike the other filters, the current marks are kept here and sent as printlist
            // along with the print filter value.
            this.PageParams["printlist"] = this.isPrint;
            int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
            int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
            ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
            });
        }

        //查询条件按钮
        internal void DoConditionQuery(object sender, EventArgs e)
        {
            // Builds an input dialog in 录入和选择 mode over trading-unit and product-attribute fields,
            // laid out as a bill header. Its result hash is merged into PageParams when the user
            // presses OK.
            CarpaClientScheme.Input.InputBasePageAction action = new CarpaClientScheme.Input.InputBasePageAction();
            CarpaClientScheme.Input.InputMode m = new CarpaClientScheme.Input.InputMode();
            m.DataMode = CarpaClientScheme.Input.InputDataMode.录入和选择;
            m.Units.Add(CarpaClientScheme.Input.InputUnit.贸易往来单位);
            m.Units.Add(CarpaClientScheme.Input.InputUnit.商品自身属性);
            m.BillMode = CarpaClientScheme.Input.InputBillMode.表头;
            action.PageParams["mode"] = m;
            action.Form.Ok += new EventHandler<System.ComponentModel.CancelEventArgs>((sender1, e1) =>
            {
                // All column-filter keys are reset first (blank strings, isnumber "0", null dates)
                // so values from an earlier filter do not carry over. Any of these keys present in
                // the dialog result then replaces the default through CopyTo.
                this.PageParams["cname"] = "";
                this.PageParams["cvalue"] = "";
                this.PageParams["isnumber"] = "0";
                this.PageParams["values"] = "";
                this.PageParams["minvalue"] = "";
                this.PageParams["maxvalue"] = "";
                this.PageParams["datebegin"] = null;
                this.PageParams["dateend"] = null;
                IHashObject ht = action.result;
                ht.CopyTo(this.PageParams);
                // A new query starts without marks: the list is emptied and print goes back to 0
                // before reloading.
                this.isPrint.Clear();
                this.PageParams["print"] = 0;
                this.PageParams["printlist"] = this.isPrint;
                int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                });
            });
            action.ExecuteModal();
        }

        //新增
        internal void DoPadd(object sender, EventArgs e)
        {
            // The same active-client guard opens DoPadd, DoPmodify, DoPdelete, DoPclear, DoPbuild
            // and DoDoubleClick, ahead of any permission check.
            AppUtilsClient.CheckActiveThrowMessage();

            // Adding requires the 新增 right on 374. Without it the handler returns before any
            // dialog opens.
            if (LimitUtils.Limit(374, OperatorLimit.新增, 1) == false)
            {
                return;
            }
            // Adding is a two-step pick. This selector chooses a trading unit (basetype "b"), and
            // its OK handler passes the chosen btypeid to GetPtypeTc, which then chooses the
            // product and creates the entry.
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
            selectorEdit.TypeName = "btype";
            selectorEdit.ModeName = "bclasstype";
            action.Form.Tag = selectorEdit;
            action.PageParams["basetype"] = "b";
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
            {
                IHashObjectList pr = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                // Only the first returned row is read, so a single unit is used even if the
                // selector returns more.
                string btypeid = pr[0].GetValue<string>("btypeid").ToString();
                GetPtypeTc(btypeid);
            });
            action.ExecuteModal();
        }
        /// <summary>
        /// 新增商品选择窗口
        /// </summary>
        /// <param name="btypeid"></param>
        private void GetPtypeTc(string btypeid)
        {
            // This is the second step of adding, the product selector. The btypeid chosen in
            // DoPadd is captured by the OK handler below.
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
            selectorEdit.TypeName = "ptype";
            selectorEdit.ModeName = "pdisplaystopmode";
            action.Form.Tag = selectorEdit;
            action.PageParams["basetype"] = "p";
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
            {
                //基础资料选择窗口回调
                IHashObject ht = new HashObject();
                ht["btypeid"] = btypeid;
                IHashObjectList pr = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                ht["ptypeid"] = pr[0].GetValue<string>("ptypeid").ToString();
                ht["operator"] = UserInfo.UserID;
                // The server receives the unit, the product and the current user ID. The log entry
                // is written whatever the result, but only a result of 0 resets the filters and
                // reloads the grid.
                this.Service.AddNewCustomPrice(ht, delegate(int result)
                {
                    CarpaClient.Common.BusinessComm.WriteLog(this.MainForm.Title, "新增", "", 0);
                    if (result == 0)
                    {
                        // Both id filters are set to "00000" and the marks are cleared before the
                        // reload, so the grid is requeried with those values instead of any
                        // earlier unit or product filter.
                        this.PageParams["ptypeid"] = "00000";
                        this.PageParams["btypeid"] = "00000";
                        this.isPrint.Clear();
                        this.PageParams["print"] = 0;
                        this.PageParams["printlist"] = this.isPrint;
                        int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                        int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                        ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                        });
                    }
                });
            });
            action.ExecuteModal();
        }

        //修改
        internal void DoPmodify(object sender, EventArgs e)
        {

            AppUtilsClient.CheckActiveThrowMessage();
            if (LimitUtils.Limit(374, OperatorLimit.修改, 1) == false)
            {
                return;
            }
            // Row data is read before the index test. With no selection (index -1) the handler
            // returns, and a row with an empty ptypeid fails CheckError with a prompt to pick an
            // entry.
            IHashObject data = ((DataGrid)this.MainForm.Grid).SelectedRowData;
            if (((DataGrid)this.MainForm.Grid).SelectedRowIndex == -1)
                return;//明细为空
            UIUtils.CheckError(data.GetValue<string>("ptypeid") == string.Empty, "请选择要编辑的条目!");
            IHashObject updateprice = new HashObject();
            //控制看进价权限
            updateprice["costlimit"] = LimitUtils.Limit(403, OperatorLimit.查看, 0) == true ? 0 : 1;
            // The dialog starts from the row's current prices and discounts, each defaulting to 0
            // when missing. It also receives costlimit, which is 0 when the user holds right 403
            // view and 1 otherwise.
            updateprice["costprice"] = data.GetValue<decimal>("costprice", 0);
            updateprice["saleprice"] = data.GetValue<decimal>("saleprice", 0);
            updateprice["buydiscount"] = data.GetValue<decimal>("buydiscount", 0);
            updateprice["salediscount"] = data.GetValue<decimal>("salediscount", 0);
            CustomerPriceModifyAction action = new CustomerPriceModifyAction();
            action.PageParams = updateprice;
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object setder1, CancelEventArgs e1)
            {
                // The edited values are copied into the selected row's hash first. The same
                // PageParams hash is then reused as the request, extended with mode "W", the row's
                // ids, blank dates, print 0 and the operator.
                action.PageParams.CopyTo(data);
                IHashObject ht = action.PageParams;
                ht["mode"] = "W";
                ht["ptypeid"] = data.GetValue<string>("ptypeid");
                ht["btypeid"] = data.GetValue<string>("btypeid");
                ht["buydate"] = "";
                ht["saledate"] = "";
                ht["print"] = 0;
                // The row's ucode is sent as code. Together with the two ids it names one row, the
                // same triple used in the mark key and in DeleteBuyChoose.
                ht["code"] = data.GetValue<int>("ucode");
                ht["operator"] = UserInfo.UserID;
                this.Service.ModifyPrice(ht, delegate(int reslut)
                {
                    // A nonzero result ends the callback with no log entry and no reload.
                    if (reslut != 0)
                        return;
                    CarpaClient.Common.BusinessComm.WriteLog(this.MainForm.Title, "修改", "", 0);
                    int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                    int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                    ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                    });

                });
            });
            action.ExecuteModal();
        }

        //删除
        internal void DoPdelete(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Deleting is gated by the 修改 right on 374, the same right used for modifying.
            if (LimitUtils.Limit(374, OperatorLimit.修改, 1) == false)
            {
                return;
            }
            CustomerPriceDeleteAction action = new CustomerPriceDeleteAction();
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object serder1, CancelEventArgs e1)
            {

                // The style dialog picks the scope: index 0 deletes all entries of one product, 1
                // all entries of one trading unit, and 2 only the selected row. Each branch asks
                // for its own confirmation before calling the server, and an index outside 0 to 2
                // runs no branch.
                switch (action.Form.DeleteStyle.SelectedIndex)
                {
                    case 0://按照选定商品类型
                        DeleteBuyPtype();
                        break;
                    case 1://按照选定往来单位
                        DeleteBuyBtype();
                        break;
                    case 2://按照选择删除
                        DeleteBuyChoose();
                        break;
                }
                // The log entry is written once the style dialog is accepted, whichever branch was
                // started.
                CarpaClient.Common.BusinessComm.WriteLog(this.MainForm.Title, "删除", "", 0);
            });
            action.ExecuteModal();
        }


        //按照选定商品类型删除
        private void DeleteBuyPtype()
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
            selectorEdit.TypeName = "ptype";
            selectorEdit.ModeName = "pdisplaystopmode";
            action.Form.Tag = selectorEdit;
            action.PageParams["basetype"] = "p";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;

            action.PageParams["modename"] = "pdisplaystopmode";
            action.PageParams["displaystop"] = 1;

            action.PageParams["ptypeid"] = string.Empty;
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1,CancelEventArgs e1)
            {
                // The first selected product is used. Its full name and user code come from the
                // base-info cache and serve only the confirmation text.
                IHashObjectList pr= ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                string ptypeid = pr[0].GetValue<string>("ptypeid").ToString();
                string fullname = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid,"pfullname").ToString();
                string usercode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pusercode").ToString();
                GraspMessageBox.ConfirmOk(string.Format("确信要删除指定商品（编号:{0} 全名:{1}）的所有价格跟踪吗？", usercode, fullname), delegate()
                {
                    IHashObject bt = new HashObject();
                    bt["deleteMode"] = 0;
                    bt["ptypeid"] = ptypeid;
                    // deleteMode 0 with only ptypeid targets every entry of that product. The
                    // callback does not look at the result code; it clears the marks and reloads
                    // in every case.
                    Service.DeleteCustomPrice(bt, delegate(int result)
                    {
                        this.isPrint.Clear();
                        this.PageParams["print"] = 0;
                        this.PageParams["printlist"] = this.isPrint;
                        int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                        int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                        ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                        });
                    });
                });
            });
            action.ExecuteModal();
        }

        //按照选定往来单位
        private void DeleteBuyBtype()
        {
            TcBasePageAction action = new TcBasePageAction();
            GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
            // The unit selector's mode is taken from the registered btype/bclasstype selector
            // through Clone. The 职员 unit is removed from that mode before it is assigned to the
            // editor.
            selectorEdit.Mode = GraspSelectorManager.FindSelector("btype", "bclasstype").Clone();
            selectorEdit.Mode.Units.Remove(GraspControls.Tc.SelectorUnit.职员);
            selectorEdit.TypeName = "btype";
            selectorEdit.ModeName = "bclasstype";
            action.Form.Tag = selectorEdit;
            action.PageParams["basetype"] = "b";
            action.PageParams["btypeid"] = string.Empty;
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1,CancelEventArgs e1)
            {
                IHashObjectList pr = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                string btypeid = pr[0].GetValue<string>("btypeid").ToString();
                string fullname = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bfullname").ToString();
                string usercode = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "busercode").ToString();
                GraspMessageBox.ConfirmOk(string.Format("确信要删除指定客户（编号:{0} 全名:{1}）的所有价格跟踪吗？", usercode, fullname), delegate()
                {
                    IHashObject bt = new HashObject();
                    // deleteMode 1 with btypeid targets every entry of the chosen unit. As with
                    // product deletion, the result is not checked before the marks are cleared and
                    // the grid reloads.
                    bt["deleteMode"] = 1;
                    bt["btypeid"] = btypeid;
                    Service.DeleteCustomPrice(bt, delegate(int result)
                    {

                        this.isPrint.Clear();
                        this.PageParams["print"] = 0;
                        this.PageParams["printlist"] = this.isPrint;
                        int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                        int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                        ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                        });
                    });
                });
            });
            action.ExecuteModal();
        }

            //按选择删除
            private void DeleteBuyChoose()
            {
                // Row data is read before the index check, and nothing happens with no selection
                // or when either id is empty. The three key values are captured before the
                // confirmation box, so the row deleted is the one selected when the style dialog
                // closed.
                IHashObject data = ((DataGrid)this.MainForm.Grid).SelectedRowData;
                if (((DataGrid)this.MainForm.Grid).SelectedRowIndex == -1) return;//明细为空
                string ptypeid = data.GetValue<string>("ptypeid");
                string btypeid = data.GetValue<string>("btypeid");
                if (ptypeid == string.Empty || btypeid == string.Empty) return;
                GraspMessageBox.ConfirmOk(string.Format("确信要删除所选择的价格跟踪吗？"), delegate()
                {
                    IHashObject bt = new HashObject();
                    // deleteMode 2 sends all three parts of the row key, so only that single row
                    // is targeted.
                    bt["deleteMode"] = 2;
                    bt["ptypeid"] = ptypeid;
                    bt["btypeid"] = btypeid;
                    bt["ucode"] = data.GetValue<int>("ucode");
                    Service.DeleteCustomPrice(bt, delegate(int result)
                    {
                        this.isPrint.Clear();
                        this.PageParams["print"] = 0;
                        this.PageParams["printlist"] = this.isPrint;
                        int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                        int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                        ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                        });
                    });

                });
            }

        //清除标记
        internal void DoPclear(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            // Each loaded row's isprint is set to "0" and written back into the grid. This clears
            // the ticks in place without reloading.
            System.Collections.IList dataSource = ((DataGrid)this.MainForm.Grid).DataSource;
            for (int i = 0; i < dataSource.Count; i++)
            {
                ((IHashObject)dataSource[i])["isprint"] = "0";
                ((DataGrid)this.MainForm.Grid).ModifyRowData(i, dataSource[i], true);
            }
            //保存参数并进行数据查询
            PageParams["printlist"] = this.isPrint;
            //从数据库端查询页面返回的数据
            this.Service.GetAllPrice(this.PageParams, delegate(System.Collections.IList data)
            {
                // The request carries the current PageParams, including the old marks as
                // printlist. This callback then replaces the whole isPrint list with the returned
                // strings, and GetPrintRow re-ticks those keys at the next data bind.
                this.isPrint.Clear();
                foreach (string print in data)
                {
                    this.isPrint.Add(print);
                }
            });
        }
        //生成
        internal void DoPbuild(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            if (LimitUtils.Limit(374, OperatorLimit.修改, 1) == false)
            {
                return;//无权限
            }

            FormulaSetAction action = new FormulaSetAction();
            action.PageParams["FormulaComde"] = 1;
            action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object serder1, CancelEventArgs e1)
            {
                string resultstr = null;

                // On OK, the stored system setting discountcreatorconfig is read as a string and
                // sent with PageParams. No field of the formula dialog is read in this handler.
                resultstr = SysData.GetSysData("discountcreatorconfig").ToString();

                // ModifyCustomPrice returns its result hash directly rather than through a
                // callback. A code of -2 carries the ids of the unit and product whose price or
                // discount failed after the formula was applied.
                IHashObject result = this.Service.ModifyCustomPrice(this.PageParams, resultstr);
                if (result.GetValue<int>("code") == -2)
                {
                    string ptypeid = result.GetValue<string>("ptypeid");
                    string btypeid = result.GetValue<string>("btypeid");
                    string b_name = AppUtilsClient.GetBaseInfoCacheKeyValue("btype",btypeid,"bfullname").ToString();
                    string p_name = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype",ptypeid,"pfullname").ToString();
                    string busercode = AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "busercode").ToString();
                    string pusercode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", ptypeid, "pusercode").ToString();
                    // Names and user codes are looked up in the base-info cache so the message can
                    // name both items. CheckError is given a true condition to report it, and any
                    // other code goes straight to the reload.
                    UIUtils.CheckError(true, string.Format("单位“{0}”(单位编号{1})、商品“{2}”(商品编号{3})的价格或折扣在应用公式后发生错误！\r\n 请修改公式或者过滤掉该商品！", b_name, busercode, p_name, pusercode));
                }

                int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                });
            });
            action.ExecuteModal();
        }

           /// <summary>
            /// 给预算售价字段赋值
            /// </summary>
            /// <param name="rowIndex">当前行</param>
            /// <param name="price">公式对象</param>
            /// <param name="data">数据源</param>
            /// <returns>
            /// 0 正常
            /// -1 赋值异常
            /// -2 指定范围内变量无效（打折力度只能支持0~10之间的值）
            /// -3 定值公式有误
            /// -4 没有设置公式
            /// </returns>
            private int NewValue(int rowIndex, PriceFormula price, System.Collections.IList data)
            {
                double dSrc = 0;
                double dDest = 0;
                int Operat = 0;
                int ctrl_index = 0;
                double resultValue = 0;
                // A null formula returns -4 before any work. The loop supplies the other codes: -1
                // and -2 come from SetParamValue, and -3 comes from Calc returning false or from
                // any exception.
                if (price == null)
                {
                    return -4;
                }
                try
                {
                    // Formula rows 1 to 4 match SetParamValue's targets: purchase price, sale
                    // price, purchase discount and sale discount. In each row, column 1 picks the
                    // source, column 2 the operator and column 3 the operand.
                    for (int i = 1; i <= 4; i++)
                    {
                        // int.TryParse writes 0 when the text is not a number, so an empty or
                        // unreadable source cell means the row has no formula and is skipped. The
                        // same applies to the operator, where 0 means addition, and to the
                        // operand, which becomes 0.
                        int.TryParse(price.GetValue(i, 1), out ctrl_index);//判断那个预设单价控件有公式
                        if (ctrl_index != 0)
                        {
                            // Example: row 2 with source 2 (saleprice 100), operator 2 and operand
                            // 0.9 gives 100 * 0.9 = 90. SetParamValue then stores 90 as the
                            // formatted sale price.
                            dSrc = GetDsrc(ctrl_index, i, rowIndex, data);//取预设单位值
                            int.TryParse(price.GetValue(i, 2), out Operat);
                            double.TryParse(price.GetValue(i, 3), out dDest);
                            // resultValue is shared across rows, and Calc overwrites it only for
                            // operators 0 to 3.
                            if (Calc(ref resultValue, dSrc, dDest, Operat))
                            {
                                // A negative result stops the loop at once, so later rows are not
                                // computed. Values that earlier rows already wrote into
                                // modifyPrice stay there.
                                int result = SetParamValue(i, dSrc, resultValue);
                                if (result < 0)//判断是否正确取到需要计算后的值
                                {
                                    return result;
                                }
                            }
                            else
                            {
                                return -3;
                            }
                        }
                    }

                }
                catch
                {
                    return -3;
                }
                return 0;
            }

            /// <summary>
            /// 取预设单价值
            /// </summary>
            /// <param name="option">选择条件</param>
            /// <param name="i">第i行控件</param>
            /// <param name="data">计算公式的数据源</param>
            /// <returns></returns>
            private double GetDsrc(int option, int i, int rowIndex, System.Collections.IList data)
            {
                double dSrc = 0;
                int op_index = option;
                // Option numbers are positions in a source list that differs by row. Without right
                // 403 view the purchase-related sources are left out of that list, so the option
                // is shifted back onto the full numbering before the lookup. An unlisted option,
                // or an i outside 1 to 4, returns 0.
                switch (i)//第i行控件
                {
                    case 1:
                        if (!LimitUtils.Limit(403, OperatorLimit.查看, 0))//如果没有查看权限把进价和折扣排除在外
                        {
                            // Row 1 without right 403: options above 1 move up by two, skipping
                            // recPrice and costprice_avg1. So option 2 becomes 4 (preprice1) and
                            // option 4 becomes 6 (preprice3); option 1, the retail price, is
                            // unchanged.
                            if (op_index > 1)
                            {
                                op_index += 2;
                            }
                        }
                        switch (op_index)//取值条件
                        {
                            case 1:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice4");//零售价
                                break;
                            case 2:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("recPrice");
                                break;
                            case 3:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("costprice_avg1");//核算单价
                                break;
                            case 4:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice1");//预设售价1
                                break;
                            case 5:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice2");//预设售价2
                                break;
                            case 6:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice3");//预设售价3
                                break;
                        }
                        break;
                    case 2:
                        if (!LimitUtils.Limit(403, OperatorLimit.查看, 0))
                        {
                            // Row 2 without right 403 skips only costprice_avg1: options above 2
                            // move up by one, so option 3 reads preprice1 and option 5 reads
                            // preprice3.
                            if (op_index > 2)
                            {
                                op_index += 1;
                            }
                        }
                        switch (op_index)
                        {
                            case 1:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice4");//零售价
                                break;
                            case 2:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("saleprice");//近售价
                                break;
                            case 3:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("costprice_avg1");//核算单价
                                break;
                            case 4:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice1");//预设售价1
                                break;
                            case 5:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice2");//预设售价2
                                break;
                            case 6:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("preprice3");//预设售价3
                                break;
                        }
                        break;
                    case 3:
                        // Discount rows take no permission shift. Option 1 gives the fixed value
                        // 1, and option 2 reads the row's buy discount (salediscount for row 4);
                        // any other option leaves dSrc at 0.
                        switch (op_index)
                        {
                            case 1:
                                dSrc = 1;//固定值
                                break;
                            case 2:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("buydiscount");//进货折扣

                                break;
                        }
                        break;
                    case 4:
                        switch (op_index)
                        {
                            case 1:
                                dSrc = 1;//固定值

                                break;
                            case 2:
                                dSrc = ((IHashObject)data[rowIndex]).GetValue<double>("salediscount");//售货折扣

                                break;
                        }
                        break;
                }
                return dSrc;
            }
            /// <summary>
            /// 进行计算
            /// </summary>
            /// <param name="resultValue">计算结果</param>
            /// <param name="dSrc">源单位</param>
            /// <param name="dDest">目标</param>
            /// <param name="operat">操作符</param>
            /// <returns></returns>
            private bool Calc(ref double resultValue, double dSrc, double dDest, int operat)
            {
                try
                {
                    // Operators 0 to 3 add, subtract, multiply and divide dSrc by dDest. Any other
                    // operator leaves resultValue as it was and still returns true.
                    switch (operat)
                    {
                        case 0:
                            resultValue = dSrc + dDest;
                            break;
                        case 1:
                            resultValue = dSrc - dDest;
                            break;
                        case 2:
                            resultValue = dSrc * dDest;
                            break;
                        case 3:
                            // Division by zero yields 0 rather than infinity. A price row dividing
                            // by a zero operand therefore stores 0, which SetParamValue accepts as
                            // a price.
                            if (dDest != 0)
                            {
                                resultValue = dSrc / dDest;
                            }
                            else
                            {
                                resultValue = 0;
                            }
                            break;
                    }
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            /// <summary>
            /// 赋值
            /// </summary>
            /// <param name="i">第i行控件</param>
            /// <param name="dSrc">源值</param>
            /// <param name="resultValue">用于赋值的预设计算价格</param>
            /// <returns>0 正常</returns>
            private int SetParamValue(int i, double dSrc, double resultValue)
            {
                // index is never changed, so every success path returns 0.
                int index = 0;
                switch (i)
                {
                    case 1://进价
                        // With right 403 view, the computed purchase price must lie in [0,
                        // 1000000000), and this check runs before Convert.ToDecimal. Without the
                        // right, the unchanged source value dSrc is stored instead of the result.
                        if (LimitUtils.Limit(403, OperatorLimit.查看, 0))
                        {
                            if (resultValue < 0 || resultValue >= 1000000000)
                            {
                                return -1;
                            }
                            modifyPrice["costprice"] = CarpaClient.FormatData.FormatPrice(Convert.ToDecimal(resultValue));
                        }
                        else
                        {
                            modifyPrice["costprice"] = dSrc;
                        }
                        break;
                    case 2://售价
                        // The sale price uses the same range: -0.01 or 1000000000 gives -1, while
                        // 999999999 is accepted.
                        if (resultValue < 0 || resultValue >= 1000000000)
                        {
                            return -1;
                        }
                        modifyPrice["saleprice"] = CarpaClient.FormatData.FormatPrice(Convert.ToDecimal(resultValue));
                        break;
                    case 3://进货折扣
                        // Discounts are converted before the range test, so NaN or a value beyond
                        // decimal range throws in Convert.ToDecimal and reaches NewValue's catch
                        // as -3. After formatting, a discount must be above 0 and at most 10: 8.5
                        // passes, while 0 and 12 give -2. Accepted discounts are stored as
                        // strings.
                        if (CarpaClient.FormatData.FormatDiscount(Convert.ToDecimal(resultValue)) <= 0 || CarpaClient.FormatData.FormatDiscount(Convert.ToDecimal(resultValue)) > 10)
                        {
                            return -2;
                        }
                        modifyPrice["buydiscount"] = CarpaClient.FormatData.FormatDiscount(Convert.ToDecimal(resultValue)).ToString();
                        break;
                    case 4://售货折扣
                        if (CarpaClient.FormatData.FormatDiscount(Convert.ToDecimal(resultValue)) <= 0 || CarpaClient.FormatData.FormatDiscount(Convert.ToDecimal(resultValue)) > 10)
                        {
                            return -2;
                        }
                        modifyPrice["salediscount"] = CarpaClient.FormatData.FormatDiscount(Convert.ToDecimal(resultValue)).ToString();
                        break;
                }
                return index;
            }

            //双击记录进行打印记录的标记 
            internal void DoDoubleClick(object sender, EventArgs e)
            {
                AppUtilsClient.CheckActiveThrowMessage();
                IHashObject data = ((DataGrid)this.MainForm.Grid).SelectedRowData;
                // Row data is read before the index check, and nothing happens with no selection.
                if (((DataGrid)this.MainForm.Grid).SelectedRowIndex == -1) return;
                // A double-click on the mark column toggles the mark. Anywhere else it opens the
                // modify dialog through DoPmodify, which runs its own permission checks.
                if (((DataGrid)this.MainForm.Grid).FocusedColumn.DataField == "isprint")
                {
                    string ptypeid = data.GetValue<string>("ptypeid", string.Empty);
                    string btypeid = data.GetValue<string>("btypeid", string.Empty);
                    if (ptypeid == string.Empty) return;
                    if (btypeid == string.Empty) return;
                    // A missing isprint counts as 0, so the first double-click marks the row. The
                    // value is written back as the string "1" or "0", the form that Doisprint and
                    // GetPrintRow compare against.
                    int isprint = data.GetValue<int>("isprint", 0) == 1 ? 0 : 1;
                    data["isprint"] = isprint.ToString();
                    // The key joins ptypeid, btypeid and ucode with commas, for example
                    // "0001,0002,1". It must match the format built in GetPrintRow exactly, or the
                    // mark is lost on the next bind.
                    string printstr = string.Format("{0},{1},{2}", ptypeid, btypeid, data.GetValue<string>("ucode"));
                    // Unmarking removes the key's first occurrence from isPrint, and marking
                    // appends it. The grid row is then refreshed in place without a server call.
                    if (isprint == 0)
                    {
                        this.isPrint.Remove(printstr);
                    }
                    else
                    {
                        this.isPrint.Add(printstr);
                    }
                    ((DataGrid)this.MainForm.Grid).ModifySelectedRowData(data);
                }
                else
                {
                    DoPmodify(sender, e);
                }
            }

            /// <summary>
            /// 记录选中打印行标记
            /// </summary>
            private void GetPrintRow()
            {
                // Runs before each bind and sets isprint to "1" on rows whose key is in isPrint.
                // Rows not in the list keep the value the server sent, so this step only adds
                // marks.
                foreach (IHashObject item in ((DataGrid)this.MainForm.Grid).DataSource)
                {
                    string print = string.Format("{0},{1},{2}", item.GetValue<string>("ptypeid"), item.GetValue<string>("btypeid"), item.GetValue<string>("ucode"));
                    if (this.isPrint.Contains(print))
                    {
                        item["isprint"] = "1";
                    }
                }
            }
            //绑定数据前的操作
            internal void DoBeforeDataBind(object sender, EventArgs e)
            {
                // Marks and the purchase-price mask are applied to the incoming data before it is
                // shown. The four row-acting buttons are disabled when the data source is empty,
                // while query, add and filter stay enabled.
                GetPrintRow();//判断打印状态
                CheckLimit();//检查有无进价权限
                bool isenable = ((DataGrid)this.MainForm.Grid).DataSource.Count > 0;//判断通过过滤屏蔽功能按钮
                ((GraspButton)this.MainForm.FindControl<GraspButton>("Pmodify")).IsEnabled = isenable;
                ((GraspButton)this.MainForm.FindControl<GraspButton>("Pdelete")).IsEnabled = isenable;
                ((GraspButton)this.MainForm.FindControl<GraspButton>("Pclear")).IsEnabled = isenable;
                ((GraspButton)this.MainForm.FindControl<GraspButton>("Pbuild")).IsEnabled = isenable;
            }

            /// <summary>
            /// The grid's built-in filter and base-info filter are switched off once it loads,
            /// leaving filtering to the page's drop-downs and filter dialog.
            /// </summary>
            internal void DoLoaded(object sender, EventArgs e)
            {
                ((XWGrid)this.MainForm.Grid).AllowFilter = false;
                ((XWGrid)this.MainForm.Grid).AllowBaseInfoFilter = false;

            }
            /// <summary>
            /// 显示设置isprint行类型
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            internal void Doisprint(object sender, Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs e)
            {
                // Only the stored text "1" shows as a tick; "0", empty or any other text shows
                // nothing.
                e.Text = e.Text == "1" ? "√" : string.Empty;
            }

            /// <summary>
            /// 检查有无进价权限
            /// </summary>
            private void CheckLimit()
            {
                // With right 403 view the grid is left as is. Otherwise ReportCommon.ReplaceToMack
                // masks the costprice column, and this repeats on every bind.
                if (LimitUtils.Limit(403, OperatorLimit.查看, 0)) return;
                ReportCommon.ReplaceToMack((XWGrid)this.MainForm.Grid, new string[] { "costprice" });//屏蔽进价
            }

            /// <summary>
            /// 过滤按钮事件
            /// </summary>
            /// <param name="sender"></param>
            /// <param name="e"></param>
            internal void DoFilterBut(object sender, EventArgs e)
            {
                // Builds the column list the filter dialog offers. Each entry has a display name
                // (cname), a field (cvalue) and an isnumber flag, which is 0 for text fields, 1
                // for price and discount fields and 2 for date fields.
                CarpaClient.Report.ReportPage.FilterBoxAction action = new CarpaClient.Report.ReportPage.FilterBoxAction();
                System.Collections.IList filterNames = new ArrayList();
                IHashObject columBztypeid = new HashObject();
                columBztypeid["cname"] = "单位编号";
                columBztypeid["cvalue"] = "busercode";
                columBztypeid["isnumber"] = 0;
                filterNames.Add(columBztypeid);
                IHashObject columBfullname = new HashObject();
                columBfullname["cname"] = "单位全名";
                columBfullname["cvalue"] = "bfullname";
                columBfullname["isnumber"] = 0;
                filterNames.Add(columBfullname);
                IHashObject columPztypeid = new HashObject();
                columPztypeid["cname"] = "商品编号";
                columPztypeid["cvalue"] = "pusercode";
                columPztypeid["isnumber"] = 0;
                filterNames.Add(columPztypeid);
                IHashObject columPfullname = new HashObject();
                columPfullname["cname"] = "商品全名";
                columPfullname["cvalue"] = "pfullname";
                columPfullname["isnumber"] = 0;
                filterNames.Add(columPfullname);
                IHashObject columPunit1 = new HashObject();
                columPunit1["cname"] = "计量单位";
                columPunit1["cvalue"] = "punit1";
                columPunit1["isnumber"] = 0;
                filterNames.Add(columPunit1);
                IHashObject columBarcode = new HashObject();
                columBarcode["cname"] = "条码";
                columBarcode["cvalue"] = "barcode";
                columBarcode["isnumber"] = 0;
                filterNames.Add(columBarcode);
                //控制判断进价
                if (LimitUtils.Limit(403, OperatorLimit.查看, 0))
                {
                    // The purchase-price filter entry is added only with right 403 view, matching
                    // the masked column.
                    IHashObject columCostprice = new HashObject();
                    columCostprice["cname"] = "最近进价";
                    columCostprice["cvalue"] = "costprice";
                    columCostprice["isnumber"] = 1;
                    filterNames.Add(columCostprice);
                }

                IHashObject columSaleprice = new HashObject();
                columSaleprice["cname"] = "最近售价";
                columSaleprice["cvalue"] = "saleprice";
                columSaleprice["isnumber"] = 1;
                filterNames.Add(columSaleprice);
                IHashObject columBuydiscount = new HashObject();
                columBuydiscount["cname"] = "最近进货折扣";
                columBuydiscount["cvalue"] = "buydiscount";
                columBuydiscount["isnumber"] = 1;
                filterNames.Add(columBuydiscount);
                IHashObject columSalediscount = new HashObject();
                columSalediscount["cname"] = "最近销售折扣";
                columSalediscount["cvalue"] = "salediscount";
                columSalediscount["isnumber"] = 1;
                filterNames.Add(columSalediscount);
                IHashObject columbuydate = new HashObject();
                columbuydate["cname"] = "最近进货时间";
                columbuydate["cvalue"] = "buydate";
                columbuydate["isnumber"] = 2;
                filterNames.Add(columbuydate);
                IHashObject columsaledate = new HashObject();
                columsaledate["cname"] = "最近销售时间";
                columsaledate["cvalue"] = "saledate";
                columsaledate["isnumber"] = 2;
                filterNames.Add(columsaledate);

                action.Form.ColumnName.DataSource = filterNames;
                // The dialog is bound to PageParams, so it opens with the current filter values.
                // On OK its PageParams are copied back over the page's and the current page
                // reloads, with the marks left as they are.
                action.Form.DataSource = this.PageParams;
                action.Form.Ok += new EventHandler<CancelEventArgs>(delegate(object sender1, CancelEventArgs e1)
                {
                    action.PageParams.CopyTo(this.PageParams);
                    int grres = ((DataGrid)this.MainForm.Grid).SelectedRowIndex;
                    int pageRowIndex = ((DataGrid)this.MainForm.Grid).Pager.PageIndex;
                    ((DataGrid)this.MainForm.Grid).Pager.RefreshPage(this.PageParams, pageRowIndex, delegate()
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, grres);
                    });
                });
                action.ExecuteModal();
            }

            /// <summary>
            /// 顶部一些信息的处理
            /// </summary>
            protected override void InitPage()
            {
                this.MainForm.Screening.IsVisible = false;
                this.Form.Title = "价格折扣跟踪";
                this.MainForm.PageTitle.Text = "价格折扣跟踪";
                ReportCommon.IsShowBoard(this.MainForm,false);
                ((DataGrid)this.MainForm.Grid).ShowFooter = false;
                DropDownEdit ddType = new DropDownEdit();
                ddType.Label = "单位过滤";
                ddType.Name = "UnitFilter";
                // Item values match their positions 0 to 4, but DoUnitFilter reads SelectedIndex.
                // Reordering the items therefore changes the codes sent to the server.
                ddType.SelectedIndex = 0;
                ddType.DropDownStyle = DropDownStyle.DropDownList;
                ddType.Change += new EventHandler(DoUnitFilter);
                ListItem itemType = new ListItem();
                itemType.Text = "全部显示";
                itemType.Value = 0;
                ddType.Items.Add(itemType);

                ListItem itemType1 = new ListItem();
                itemType1.Text = "只显示基本单位";
                itemType1.Value = 1;
                ddType.Items.Add(itemType1);
                ListItem itemType2 = new ListItem();
                itemType2.Text = "只显示辅助单位1";
                itemType2.Value = 2;
                ddType.Items.Add(itemType2);
                ListItem itemType3 = new ListItem();
                itemType3.Text = "只显示辅助单位2";
                itemType3.Value = 3;
                ddType.Items.Add(itemType3);
                ListItem itemType4 = new ListItem();
                itemType4.Text = "显示所有辅助单位";
                itemType4.Value = 4;
                ddType.Items.Add(itemType4);
                this.MainForm.Controls.Add(ddType);
                this.MainForm.ThirdRight.Items.Add(ddType);


                DropDownEdit ddType1 = new DropDownEdit();
                ddType1.Label = "标记过滤";
                ddType1.Name = "MarkFilter";
                // Items 所有, 已标记 and 未标记 sit at indexes 0, 1 and 2, and DoMarkFilter maps index 2
                // to print -1.
                ddType1.SelectedIndex = 0;
                ddType1.DropDownStyle = DropDownStyle.DropDownList;
                ddType1.Change += new EventHandler(DoMarkFilter);
                ListItem itemType5 = new ListItem();
                itemType5.Text = "所有";
                itemType5.Value = 0;
                ddType1.Items.Add(itemType5);

                ListItem itemType6 = new ListItem();
                itemType6.Text = "已标记";
                itemType6.Value = 1;
                ddType1.Items.Add(itemType6);
                ListItem itemType7 = new ListItem();
                itemType7.Text = "未标记";
                itemType7.Value = 2;
                ddType1.Items.Add(itemType7);
                this.MainForm.Controls.Add(ddType1);
                this.MainForm.ThirdRight.Items.Add(ddType1);


                // Each button gets a Name because other code finds buttons by it: DoBeforeDataBind
                // enables or disables Pmodify, Pdelete, Pclear and Pbuild through FindControl.
                GraspButton but = new GraspButton();
                but.Text = "查询条件";
                but.Name = "ConditionQuery";
                but.Click += new EventHandler(DoConditionQuery);
                this.MainForm.Controls.Add(but);
                this.MainForm.BottomLeft.Items.Add(but);

                GraspButton but1 = new GraspButton();
                but1.Text = "新增";
                but1.Name = "Padd";
                but1.Click += new EventHandler(DoPadd);
                this.MainForm.Controls.Add(but1);
                this.MainForm.BottomLeft.Items.Add(but1);

                GraspButton but2 = new GraspButton();
                but2.Text = "修改";
                but2.Name = "Pmodify";
                but2.Click += new EventHandler(DoPmodify);
                this.MainForm.Controls.Add(but2);
                this.MainForm.BottomLeft.Items.Add(but2);

                GraspButton but3 = new GraspButton();
                but3.Text = "删除";
                but3.Name = "Pdelete";
                but3.Click += new EventHandler(DoPdelete);
                this.MainForm.Controls.Add(but3);
                this.MainForm.BottomLeft.Items.Add(but3);

                GraspButton but4 = new GraspButton();
                but4.Text = "清除标记";
                but4.Name = "Pclear";
                but4.Click += new EventHandler(DoPclear);
                this.MainForm.Controls.Add(but4);
                this.MainForm.BottomLeft.Items.Add(but4);

                GraspButton but5 = new GraspButton();
                but5.Text = "生成";
                but5.Name = "Pbuild";
                but5.Click += new EventHandler(DoPbuild);
                this.MainForm.Controls.Add(but5);
                this.MainForm.BottomLeft.Items.Add(but5);

                GraspButton but6 = new GraspButton();
                but6.Text = "过滤";
                but6.Name = "FilterBut";
                but6.Click += new EventHandler(DoFilterBut);
                this.MainForm.Controls.Add(but6);
                this.MainForm.BottomLeft.Items.Add(but6);
                //加载
                this.MainForm.Grid.Loaded += new System.Windows.RoutedEventHandler(DoLoaded);
                //双击事件
                ((DataGrid)this.MainForm.Grid).RowDoubleClick += new EventHandler(DoDoubleClick);
                //绑定前判断是否有进价权限
                ((DataGrid)this.MainForm.Grid).BeforeDataBind += new EventHandler(DoBeforeDataBind);
                ((Galbenia.Windows.Controls.TextColumn)((DataGrid)this.MainForm.Grid).FindColumn("isprint")).GetDisplayText += new EventHandler<Galbenia.Windows.Controls.ColumnGetDisplayTextEventArgs>(Doisprint);
                ((DataGrid)this.MainForm.Grid).PagerShowRefreshButton = false;
                ((XWGrid)this.MainForm.Grid).PopopMenuLoaded += new EventHandler<Galbenia.Windows.Controls.XWGridPopopMenuEventArgs>(Grid_PopopMenuLoaded);
            }


            //屏蔽列表右键的刷新数据
            internal void Grid_PopopMenuLoaded(object sender, Galbenia.Windows.Controls.XWGridPopopMenuEventArgs e)
            {
                // Walks the menu from the end so that RemoveAt does not shift items not yet
                // checked. The loop stops before index 0, so the first item is never examined.
                for (int i = e.PopupMenu.Items.Count - 1; i > 0; i--)
                {
                    MenuItem m = e.PopupMenu.Items[i] as MenuItem;
                    // Items are matched by their trimmed text 刷新数据. InitPage also hides the
                    // pager's refresh button, so reloads come only from this page's own handlers.
                    if (m.Text.Trim() == "刷新数据")
                    {
                        e.PopupMenu.Items.RemoveAt(i);
                    }
                }
            }


    }
}
