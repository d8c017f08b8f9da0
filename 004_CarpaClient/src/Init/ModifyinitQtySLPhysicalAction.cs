/*
 * Runs a dialog where one item's quantity is split across sltype rows in a grid, for the ktype and
 * ptype ids passed in PageParams. Initialize adds two sltype selector columns and a quantity
 * column, gives the selectors a ktype-filtered mode, and fills the header labels from cached base
 * info. Each quantity edit or selection recomputes Form.Qty as the sum of all slqty cells.
 * Selected records are written into the grid from the selected row down, and the serial list in
 * PageParams["sndetails"] is pruned to the sltypes still present. DoConfirmClick validates the
 * header and the rows, checks the ids through the service, writes backup values to PageParams and
 * calls Form.DoOk.
 */
using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Carpa.Collections;
using Galbenia.Windows.Controls;
using CarpaClient.Tc;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using CarpaClient.Other;
using System.Text;
using CarpaClient.Common;
using GraspControls;
using GraspControls.Tc;
using CarpaClient.Vch;

namespace CarpaClient.Init
{
    /// <summary>
    /// 盘点调整单-业务流程类
    /// </summary>
    public class ModifyinitQtySLPhysicalAction : PageAction<ModifyinitQtySLPhysicalForm, ModifyinitQtySLPhysicalServiceProxy>
    {
        public ModifyinitQtySLPhysicalAction(ModifyinitQtySLPhysicalForm form)
            : base(form)
        {
        }

        public ModifyinitQtySLPhysicalAction()
        {
        }

        /// <summary>
        /// 初始化方法
        /// </summary>
        public override void Initialize()
        {
            // Base setup runs before any column or label work, since everything below reads Form
            // and PageParams.
            base.Initialize();
            // InitSLColumns must run before InitSeletorMode, because InitSeletorMode finds the
            // columns by DataField and does nothing if either one is missing.
            InitSLColumns();
            InitSeletorMode();
            initForm();
        }

        private void initForm()
        {
            // The ktype and ptype records come from the client cache by the ids in PageParams,
            // with an empty id when a key is absent; the results are read directly below.
            IHashObject typeBaseInfo = AppUtilsClient.GetbaseInfoCach("ktype", PageParams.GetValue("ktypeid", string.Empty));
            IHashObject ptypeBaseInfo = AppUtilsClient.GetbaseInfoCach("ptype", PageParams.GetValue("ptypeid", string.Empty));
            Form.KFullName.Text = typeBaseInfo.GetValue<string>("kfullname", string.Empty);
            Form.PUserCode.Text = ptypeBaseInfo.GetValue("pusercode", string.Empty);
            Form.PFullName.Text = ptypeBaseInfo.GetValue("pfullname", string.Empty);
        
            // With TraDevVersion 3, DetailCode is shown unless CFlag is 1, and AuxiliaryQty is
            // hidden when snmancode is 1.
            if (SysData.TraDevVersion == 3)
            {
                Form.DetailCode.IsVisible = true;
                if (base.PageParams.GetValue<int>("CFlag")==1)
                {
                    Form.DetailCode.IsVisible = false;
                }
                if (base.PageParams.GetValue<int>("snmancode") == 1)//有序列号,辅助数量不可见
                    Form.AuxiliaryQty.IsVisible = false;
            }
        }

        /// <summary>
        /// 初始化货位的列
        /// </summary>
        private void InitSLColumns()
        {
            // Both selector columns get this cloned sltypedatastop mode at first; InitSeletorMode
            // replaces it, and UpdateTcMode may replace it again later.
            SelectorMode mode = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
            #region 货位编号
            // The code column sends chosen records to DoBindDataSelf and calls UpdateTcMode on
            // selectorCollForTc; the full-name column below is wired the same way.
            GraspXWSelectorColumn slwusercode = new GraspXWSelectorColumn()
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "货位编号",
                DataField = "slusercode",
                Width = new DataGridLength(120),
                Mode = mode
            };
            ((GraspSelector)(slwusercode.Selector)).bindDataSelf += DoBindDataSelf;
            #region
            ((GraspSelector)(((XWSelectorColumn)slwusercode).Selector)).selectorCollForTc += (isEnterPrice) =>
            {
                UpdateTcMode(slwusercode, isEnterPrice);
            };
            #endregion
            // Columns are added in this order: code, full name, quantity.
            Form.MainGrid.Columns.Add(slwusercode);
            #endregion
            #region 货位全名
            GraspXWSelectorColumn slfullname = new GraspXWSelectorColumn()
            {
                TypeName = "sltype",
                ModeName = "",
                Caption = "货位全名",
                DataField = "slfullname",
                Width = new DataGridLength(150),
                Mode = mode
            };
            ((GraspSelector)(slfullname.Selector)).bindDataSelf += DoBindDataSelf;
            #region
            ((GraspSelector)(((XWSelectorColumn)slfullname).Selector)).selectorCollForTc += (isEnterPrice) =>
            {
                UpdateTcMode(slfullname, isEnterPrice);
            };
            #endregion
            Form.MainGrid.Columns.Add(slfullname);
            #endregion
            #region 数量
            // slqty is the only editable numeric column; each change recomputes the header total
            // through DoSlQtyChange.
            XWNumberColumn slqty = (XWNumberColumn)HHColumn.QtyColumn("数量", "slqty", true, false);
            slqty.Change += DoSlQtyChange;
            // These bounds are the same ±999999999 range that DoConfirmClick applies to the header
            // qty.
            slqty.MaxValue = 999999999;
            slqty.MinValue = -999999999;
            if (SysData.TraDevVersion == 3)//PDA仓管
            {
                // Double-clicking a quantity cell opens serial entry through DoDetailCodeClick and
                // SnInput.
                slqty.DoubleClick += DoDetailCodeClick;//序列号 
            }
            slqty.DecimalScale = DitDefInfo.DitQty;
            slqty.SummaryKind = ColumnSummaryKind.SUM;
            // When snmancode is 1 and CFlag is not 1, the cell is read-only, so the quantity comes
            // only from the count SnInput returns.
            if (SysData.TraDevVersion == 3 && base.PageParams.GetValue<int>("CFlag") !=1)//PDA仓管
                slqty.IsReadOnly = (base.PageParams.GetValue<int>("snmancode") == 1 ) ? true : false;
            Form.MainGrid.Columns.Add(slqty);
            #endregion
        }

        /// <summary>
        /// 修改货位筛选模式（根据网络情况）
        /// </summary>
        /// <param name="column"></param>
        protected void UpdateTcMode(GraspXWSelectorColumn column, Boolean isEnterPrice)
        {
            // This acts only on MainGrid columns bound to slfullname or slusercode. It installs a
            // fresh sltypedatastop clone restricted to the current ktypeid and switches searching
            // to the cache.
            if (column.OwningGrid.Name == "MainGrid")
            {
                Boolean slFullnameN = ClientBillUtils.GetRowIsNull(column, "slfullname", "slusercode");
                if (column.DataField == "slfullname" || column.DataField == "slusercode")
                {
                    column.Mode = GraspSelectorManager.FindSelector("sltype", "sltypedatastop").Clone();
                    column.Mode.KtypeId = PageParams.GetValue<string>("ktypeid");
                    column.SearchType = SelectorSearchType.SearchCach;
                }
            }
        }

        /// <summary>
        /// 初始化货位的信息
        /// </summary>
        private void InitSeletorMode()
        {
            // One mode object is shared by both columns. Units C and A are added to it, and
            // KtypeId limits choices to the current ktype.
            SelectorMode mode = GraspSelectorManager.FindSelector("sltype", "sltype").Clone();
            // 货位不是期初
            mode.Units.Add(SelectorUnit.C);
            // 只是二级货位
            mode.Units.Add(SelectorUnit.A);
            mode.KtypeId = PageParams.GetValue<string>("ktypeid", string.Empty);
            GraspXWSelectorColumn slwusercode = Form.MainGrid.Columns["slusercode"] as GraspXWSelectorColumn;
            GraspXWSelectorColumn slfullname = Form.MainGrid.Columns["slfullname"] as GraspXWSelectorColumn;
            // The mode is assigned only when both columns were found, so the two selectors always
            // share the same filter.
            if (slwusercode != null && slfullname != null)
            {
                slwusercode.Mode = slfullname.Mode = mode;
            }
        }

        /// <summary>
        /// 修改货位数量时同时修改总数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void DoSlQtyChange(object sender, ColumnChangeEventArgs e)
        {
            // The total is always rebuilt from every grid row, not adjusted by a difference. That
            // lets other handlers call this method with null sender and args.
            decimal totalQty = 0;
            IHashObject selectedRow = Form.MainGrid.SelectedRowData;
            // A blank slqty on the selected row is written back as 0 first. For example, rows
            // holding 3, 2.5 and blank give 5.5, and the blank cell then shows 0.
            if (selectedRow.Count > 0 && string.IsNullOrEmpty(selectedRow.GetValue<string>("slqty", string.Empty)))
            {
                selectedRow["slqty"] = 0;
                Form.MainGrid.ModifySelectedRowData(selectedRow);
            }
            IList details = Form.MainGrid.SaveData();
            foreach (IHashObject data in details)
            {
                totalQty += data.GetValue<decimal>("slqty", 0);
            }
            // The sum is formatted back into the header Qty text, and CopyData later reads it from
            // there.
            Form.Qty.Text = CarpaClient.FormatData.DecimalToString(totalQty);
        }

        /// <summary>
        /// 确认按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoConfirmClick(object sender, EventArgs e)
        {
            IHashObject data = Form.SaveData();
            IList details = Form.MainGrid.SaveData();

            // Editing is refused once the system flag iniover is "1".
            UIUtils.CheckError(SysData.GetSysData("iniover").ToString() == "1","已开账不能修改！");
            #region 最后需要判断库存的总金额是否在允许范围内
            // Header checks stop at the first failing rule: an alert is shown and the method
            // returns without saving anything.
            if (data.GetValue<double>("price") < 0)//检查价格
            {

                UIUtils.CheckAlert(true, "单价不能小于零!");
                return;
            }
            if (data.GetValue<decimal>("qty") > 999999999)//检查被数量
            {
                UIUtils.CheckAlert(true, "数量超大!");
                return;
            }
            if (data.GetValue<decimal>("qty") < -999999999)
            {
                UIUtils.CheckAlert(true, "数量过小");
                return;
            }
            // Checks the product of qty and price. For example, qty 2000 at price 600000 gives
            // 1.2e9, which is over the 1e9 limit and is rejected.
            if (data.GetValue<double>("qty") * data.GetValue<double>("price") > 1000000000)
            {
                UIUtils.CheckAlert(true, "单价*数量超大!");
                return;
            }
            if (base.PageParams.GetValue<int>("pgmancode") == 1|| base.PageParams.GetValue<int>("snManCode") ==1)//盘点库存金额不能小于零
            {
                if (data.GetValue<double>("total") < 0)
                {
                    UIUtils.CheckAlert(true, "库存金额不能小于零!");
                    return;
                }
            }
            // When pgmancode is 2, a negative qty also resets the header Qty text to "0", and a
            // nonzero qty with pgqty 0 is rejected.
            if (base.PageParams.GetValue<int>("pgmancode") == 2)//盘点箱件数量不能小于零或者是盘点箱件数量不能为零而总件数却等于零(且数量不为零)
            {
                if (data.GetValue<double>("qty") < 0)//件数不能为负
                {
                    UIUtils.CheckAlert(true, "数量不能小于零!");
                    Form.Qty.Text = "0";
                    return;
                }
                else if (data.GetValue<double>("qty") != 0 && data.GetValue<double>("pgqty") == 0)//当前的件数不能为零
                {
                    UIUtils.CheckAlert(true, "总件数不能等于零!");
                    return;
                }
            }

            // TraDevVersion 2 additionally checks the decimal places against the tempptypeid prec
            // value; a false result returns silently.
            if (SysData.TraDevVersion == 2)// 当盘点箱和件可以同时录入必须判断盘点箱与件之间的小数位数
            {
                string ptypePrec = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", PageParams.GetValue<string>("tempptypeid"), "prec").ToString();
                if (!ReportCommon.CheckPtypeMode(1, base.PageParams.GetValue<string>("pgmancode"), ptypePrec))
                {
                    return;
                }
            }
            // The grid rows are published to PageParams as sldetails before the per-row checks
            // run.
            PageParams["sldetails"] = details;
            #endregion
            foreach (IHashObject data1 in details)
            {

                // A zero slqty is reported with a 1-based row number: __rowIndex 0 is shown as row
                // 1.
                if (data1.GetValue<decimal>("slqty", 0) == 0)
                {
                    UIUtils.CheckError(true, string.Format("第{0}行请录入数量！", data1.GetValue<int>("__rowIndex", 0) + 1));
                }
            }
            #region
            // Builds a quoted, comma-separated id list with single quotes doubled. Ids a and b'c
            // become 'a','b''c'.
            StringBuilder sb = new StringBuilder();//检验货位是否存在
            foreach (IHashObject data1 in details)
            {
                sb.Append("'" + (data1.GetValue<string>("sltypeid") ?? string.Empty).Replace("'", "''") + "',");
            }
            string sltypeids = sb.ToString().TrimEnd(',');
            // A non-empty result is taken as one sltypeid to report. Its full name is looked up in
            // the cache for the message.
            string sltypeid = Service.CheckSL(sltypeids);
            if (!string.IsNullOrEmpty(sltypeid))
            {
                IHashObject sltypeInfo = AppUtilsClient.GetbaseInfoCach("sltype", sltypeid);
                UIUtils.CheckError(true
                    , string.Format("货位：{0} 已不存在，请重新选择！"
                    , sltypeInfo.GetValue("slfullname", string.Empty)));
            }
            #endregion
            // Backups are stored in PageParams before DoOk, so they are in place when the form
            // completes.
            this.CopyData(data);
            Form.DoOk();
        }

        /// <summary>
        /// 修改期初前的数量、总金额、数量
        /// </summary>
        /// <param name="data"></param>
        private void CopyData(IHashObject data)
        {
            // dQtyBak comes from the header Qty text, with empty text giving 0. dTotalBak comes
            // from total, and bholInqty from pgqty only when pgmancode is 2.
            PageParams["dQtyBak"] = string.IsNullOrEmpty(Form.Qty.Text) ? 0 : CarpaClient.FormatData.StringToDecimal(Form.Qty.Text, 0);
            PageParams["dTotalBak"] = data.GetValue<double>("total");
            if (base.PageParams.GetValue<int>("pgmancode") == 2)
            {
                PageParams["bholInqty"] = data.GetValue<double>("pgqty");
            }
        }

        /// <summary>
        /// 放弃按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoCloseClick(object sender, EventArgs e)
        {
            this.Form.Close();
        }
        /// <summary>
        /// Holds the text a NumberEdit had when it gained focus, as captured by DoGotFocus.
        /// </summary>
        private string szBak = string.Empty;
        internal void DoGotFocus(object sender, EventArgs e)
        {
            NumberEdit num = sender as NumberEdit;
            szBak = num.Text;
        }
        /// <summary>
        /// 辅助数量按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoAuxiliaryQtyClick(object sender, EventArgs e)
        {
            IHashObject data = Form.MainGrid.SelectedRowData;
            if (data == null)
                return;
            // The row index is captured before the modal opens, so the returned quantity goes back
            // to the row that was selected at click time.
            int i = Form.MainGrid.SelectedRowIndex;
            BillPtypeQtyAction action = new BillPtypeQtyAction();
            action.PageParams["ptypeid"] = base.PageParams.GetValue<string>("ptypeid", string.Empty); ;
            // A blank slqty is passed as 0 rather than parsed.
            action.PageParams["qty"] = string.IsNullOrEmpty(data.GetValue<string>("slqty"))? 0:data.GetValue<decimal>("slqty", 0);
            action.ExecuteModal();
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                // On Ok, the returned quantity is formatted, written into the captured row and the
                // header total is recomputed.
                decimal qty = CarpaClient.FormatData.FormatQty(action.ReturnQty);
                data["slqty"] = qty;
                Form.MainGrid.ModifyRowData(i, data, true);
                this.DoSlQtyChange(null, null);
            };
        }
        #region 货位处理
        /// <summary>
        /// 选择前处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        internal void DoSLTypeSelectionBeforeChanged(object sender, EventArgs e)
        {
            // 如果输入文本之后放弃
            IHashObject selectedRow = Form.MainGrid.SelectedRowData;
            // An empty or missing selection needs no cleanup.
            if (selectedRow == null || selectedRow.Count == 0)
            {
                return;
            }

            string sltypeid = selectedRow.GetValue<string>("sltypeid", string.Empty);
            string slusercode = selectedRow.GetValue<string>("slusercode");
            string slfullname = selectedRow.GetValue<string>("slfullname");
            // A row with blank code or name is treated as an abandoned entry. Its serials are
            // dropped from sndetails, the row is cleared and the total is recomputed. For example,
            // with row sltypeid X and serials for X and Y, only Y's serials remain.
            if (string.IsNullOrEmpty(slusercode) || string.IsNullOrEmpty(slfullname))
            {
                IHashObjectList removeDetails = new HashObjectList();

                // 然后重新绑定其余列的数据
                IList sndetails = this.PageParams.GetValue<IList>("sndetails", new HashObjectList());
                if (sndetails != null)
                {
                    foreach (IHashObject data in sndetails)
                    {
                        if (data.GetValue<string>("sltypeid", string.Empty) != sltypeid)
                        {
                            removeDetails.Add(data);
                        }
                    }
                    this.PageParams["sndetails"] = removeDetails;
                }
                Form.MainGrid.ClearSelectedRowData();
                DoSlQtyChange(null, null);
            }
        }

        /// <summary>
        /// 绑定货位行
        /// </summary>
        /// <param name="edit"></param>
        /// <param name="data"></param>
        #region 货位编码绑定
        public void DoBindDataSelf(GraspXWSelectorEdit edit, IHashObjectList data, Boolean isSelected)
        {
            // An empty selection leaves the grid untouched.
            if (data == null || data.Count == 0)
            {
                return;
            }
            XWGrid grid = Form.MainGrid;
            //  数据检查
            IHashObjectList rowLists = new HashObjectList();
            IList<string> errorMessageList = new List<string>();
            IList rowDate = grid.SaveData();
            int selectRowIndex = grid.SelectedRowIndex;
            // Each chosen record gets qty 0 and is compared with every existing row by both full
            // name and code. A match copies that row's slqty and moves the focus target to it.
            foreach (IHashObject rowData in data)
            {
                bool isError = false;
                rowData["qty"] = 0;
                foreach (IHashObject dataRow in rowDate)
                {
                    if (rowData.GetValue<string>("slfullname", string.Empty) == dataRow.GetValue<string>("slfullname", string.Empty)
                        && rowData.GetValue<string>("slusercode", string.Empty) == dataRow.GetValue<string>("slusercode", string.Empty))
                    {
                        rowData["slqty"] = dataRow.GetValue<decimal>("slqty", 0);
                        selectRowIndex = dataRow.GetValue<int>("__rowIndex", 0);
                        // A match on a row other than the selected one is a duplicate. The record
                        // is skipped with a message. For example, with rows 0:A and 1:B and row 1
                        // selected, picking A is rejected and focus moves to row 0.
                        if(dataRow.GetValue<int>("__rowIndex", 0)!=grid.SelectedRowIndex)
                        {
                            string errmsg = string.Format("{0}【{1}】与{0}【{1}】重复，选择失败，请重新选择！", "货位", rowData.GetValue<string>("slfullname", string.Empty));
                            errorMessageList.Add(errmsg);
                            isError = true;
                            break;
                        }
                    }
                }
                if (!isError)
                {
                    rowLists.Add(rowData);
                }
            }
            // 绑定行
            BindRowData(grid, rowLists);
            // 绑定序列号
            ReLoadSN();
            ShowError(errorMessageList, 0);
            //重新定位
            this.Form.MainGrid.Dispatcher.BeginInvoke(delegate
             {
                 this.Form.MainGrid.SetSelectedRowIndex(selectRowIndex, false);
                 this.Form.MainGrid.FocusSelectedRowColumn("slqty");
             });
        }

        /// <summary>
        /// Rebuilds sndetails from the entries whose sltypeid matches some grid row; despite its
        /// name, removeDetails holds the entries kept. An entry matching several rows is added once
        /// per match. A null list is left as it is.
        /// </summary>
        public void ReLoadSN()
        {
            IList details = Form.MainGrid.SaveData();
            IList sndetails = this.PageParams.GetValue<IList>("sndetails", new HashObjectList());
            if (sndetails == null)
                return;
            IHashObjectList removeDetails = new HashObjectList();
            foreach (IHashObject data in sndetails)
            {
                foreach (IHashObject item in details)
                {
                    if (data.GetValue<string>("sltypeid", string.Empty) == item.GetValue<string>("sltypeid", string.Empty))
                    {
                        removeDetails.Add(data);
                    }
                }
            }
            this.PageParams["sndetails"] = removeDetails;
        }
        //显示货位编码、货位全名错误信息
        private void ShowError(IList<string> errorList,int rowCount)
        {
            // Shows errorList[rowCount]; the close callback then shows the next entry, so messages
            // appear one at a time. An empty list shows nothing.
            if (errorList.Count - 1 >= rowCount)
            {
                string errormessage = errorList[rowCount];
                 MessageBoxShowClosedHandler msg = null;
               if(msg==null)
               {
                  msg=  delegate { ShowError(errorList, rowCount + 1); };

               }
              Galbenia.Windows.Common.MessageBox.Show(errormessage, msg);

            }
        }
        /// <summary>
        /// 绑定行
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="list"></param>
        public void BindRowData(XWGrid grid, IHashObjectList list)
        {
            // An empty list changes nothing, and Form.IsTemporaryDisabled is never set.
            if (list.Count == 0)
            {
                return;
            }
            // 选中行
            Form.IsTemporaryDisabled = true;
            int index = grid.SelectedRowIndex;
            foreach (IHashObject data in list)
            {
                // Records with sonnum above 0 are skipped and do not advance the target row.
                if (data.GetValue<int>("sonnum", 0) <= 0)
                {
                    // 检查是否可以绑定行
                    try
                    {
                        // If CheckCanAppend throws, IsTemporaryDisabled is reset before the
                        // exception is rethrown, so the form is not left disabled.
                        grid.CheckCanAppend();
                    }
                    catch (Exception ex)
                    {
                        Form.IsTemporaryDisabled = false;
                        throw;
                    }

                    // 如果是最后一行
                    if (index >= grid.RowCount)
                    {
                        break;
                    }
                    else
                    {
                        // 如果不是最后一行
                        if (index < 500 && index < grid.RowCount - 1)
                        {
                            grid.ModifyRowData(index, data, true);
                        }
                        else if (index == 499 && index == grid.RowCount - 1)
                        {
                            grid.ModifyRowData(index, data, true);
                        }
                        else
                        {
                            grid.ModifyRowData(index, data, true);
                        }
                    }
                    index++;
                }
            }
            // Re-enables the form after a normal finish or an early break.
            Form.IsTemporaryDisabled = false;
        }
        #endregion
        #endregion
        #region 右击查找货位
        /// <summary>
        /// Attaches DoBindDataSelf and UpdateTcMode to whichever of the slusercode and slfullname
        /// columns exist; this is the same wiring InitSLColumns sets up when creating them.
        /// </summary>
        private void RegisterModeEvent()
        {
            if (ClientBillUtils.GridColumnIsExist(Form.MainGrid, "slusercode"))
            {
                GraspXWSelectorColumn kwusercode = Form.MainGrid.Columns["slusercode"] as GraspXWSelectorColumn;
                ((GraspSelector)(kwusercode.Selector)).bindDataSelf += DoBindDataSelf;
                #region
                ((GraspSelector)(((XWSelectorColumn)kwusercode).Selector)).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(kwusercode, isEnterPrice);
                };
                #endregion
            }
            if (ClientBillUtils.GridColumnIsExist(Form.MainGrid, "slfullname"))
            {
                GraspXWSelectorColumn kwfullname = Form.MainGrid.Columns["slfullname"] as GraspXWSelectorColumn;
                ((GraspSelector)(kwfullname.Selector)).bindDataSelf += DoBindDataSelf;
                #region
                ((GraspSelector)(((XWSelectorColumn)kwfullname).Selector)).selectorCollForTc += (isEnterPrice) =>
                {
                    UpdateTcMode(kwfullname, isEnterPrice);
                };
                #endregion
            }
        }
        #endregion

        #region 填写序列号
        #region  序列号绑定
        /// <summary>
        /// Bound to double-clicks on the quantity column when TraDevVersion is 3.
        /// </summary>
        internal void DoDetailCodeClick(object sender, EventArgs e)
        {
            SnInput();
        }

        /// <summary>
        /// 序列号录入
        /// </summary>
        internal void SnInput()
        {
            //行对象
            IHashObject row = Form.MainGrid.SelectedRowData;
            // The row and its index are captured before the modal opens, so the Ok handler updates
            // the row that was selected at that moment. An empty selection does nothing.
            int oldRowIndex = Form.MainGrid.SelectedRowIndex;
            if (row == null || row.Count == 0)
                return;
            IHashObject d = new HashObject();
            // The view is V when IniOver is 1, otherwise W. The current sndetails and the row's
            // sltypeid go to the serial editor along with ids from PageParams.
            d["view"] = SysData.IniOver == 1 ? "V" : "W";  //初始状态 W
            d["mode"] = "P";
            d["ptypeid"] = PageParams.GetValue<string>("tempptypeid");
            d["ktypeid"] = PageParams.GetValue<string>("ktypeid");
            d["type"] = "0";
            d["sndetails"] = this.PageParams.GetValue<IList>("sndetails", null);
            d["sltypeid"] = row.GetValue<string>("sltypeid");
            d["goodsorderid"] = base.PageParams.GetValue<int>("GoodsOrderID");
            d["entermode"] = "InitSL";
            GetSnEditAction action = new GetSnEditAction();
            d.CopyTo(action.PageParams);
            // The handler is attached before ExecuteModal. On Ok, serial-managed items take slqty
            // from the returned count and recompute the total. The whole sndetails list is
            // replaced with the editor's ReturnData.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                if (base.PageParams.GetValue<int>("snmancode")==1)
                {
                    row["slqty"] = action.ReturnQty;
                    Form.MainGrid.ModifyRowData(oldRowIndex, row, true);
                    this.DoSlQtyChange(null, null);
                }
            
                this.PageParams["sndetails"] = action.ReturnData;
                //定位数量列
                Form.MainGrid.FocusNextRowColumn("slusercode");
            };

            action.ExecuteModal();
        }
        #endregion
        #endregion
        /// <summary>
        /// 创建表单
        /// </summary>
        /// <returns>窗口</returns>
        protected override ModifyinitQtySLPhysicalForm CreateForm()
        {
            // The form layout is loaded from the Init/ModifyinitQtySLPhysical.gaml definition.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<ModifyinitQtySLPhysicalForm>("Init/ModifyinitQtySLPhysical.gaml");
        }
    }
}
