/*
 * Drives an opening-balance entry page for lent-out or borrowed-in goods, chosen by the "islend"
 * page parameter ("0" or "1"). Its grid holds one row per product with code, name, quantity, unit
 * price and amount. The grid always ends in a blank row with an empty ptypeid: DoFormLoaded adds
 * it, and DoAdd fills it from a modal product selector and then appends a new one; CheckData,
 * SaveData, deletion and the edit handlers skip or stop at rows whose ptypeid is empty. Quantity
 * and price edits are range-checked, and the amount is recomputed as their product. Closing the
 * window is cancelled and sent to the Cancel button, whose DoCancel may prompt, validate, save
 * every row through the server proxy and then call Form.DoOk, with cClose and FSave shared as
 * state between these steps.
 */
#region using

using CarpaServer.Init.Proxy;
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Tc;
using CarpaClient;
using GraspControls;
using GraspControls.Tc;
using System.Windows.Input;

#endregion

namespace CarpaClient.Init
{
    public class HH_LendInputAction : PageAction<HH_LendInputForm, HH_LendInputServiceProxy>
    {
        #region Fields
        private int iNullRowNum = 1;
        #region 标记是否需要更改状态(true:改变状态 false:使用原先状态)
        /// <summary>
        /// 标记是否需要更改状态(true:改变状态 false:使用原先状态)
        /// </summary>
        private bool restore = false;
        #endregion
        #region cClose true:关闭页面 false:保持页面
        /// <summary>
        /// Set to true just before DoCancel calls Form.DoOk, so DoFormClosing does not send that
        /// close back through the Cancel button. It is reset to false when the user cancels or
        /// dismisses the save prompt.
        /// </summary>
        private bool cClose = false;
        #endregion
        #region bCheck true:检查数据 false:不需检查
        private bool bCheck = false;
        #endregion
        /// <summary>
        /// Becomes 1 after a confirmed row deletion and goes back to 0 at init and after a
        /// successful SaveData. DoCancel closes without asking only while it is 0 and no btypeid
        /// was passed.
        /// </summary>
        private int FSave;
        private int FDeleted;
        #endregion

        #region Constructor ...
        #region constructor ...
        public HH_LendInputAction(HH_LendInputForm form)
            : base(form)
        {
        }
        public HH_LendInputAction()
        {
        }
        #endregion
        #endregion
        #region Initialize分包
        #region Initialize
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
        }
        #endregion
        #region initForm
        private void InitForm()
        {
            FSave = 0;
            FDeleted = 0;
            // Only "0" and "1" set a title; any other value leaves Form.Title as it was, and that
            // value is still copied to the title label.
            string thisFlag = this.PageParams.GetValue<string>("islend").ToUpper();

            if (thisFlag == "0")
            {
                Form.Title = "期初建账【借出商品】";
            }
            else if (thisFlag == "1")
            {
                Form.Title = "期初建账【借进商品】";
            }
            Form.TitleLabel.Text = Form.Title;

            // These handlers are wired here in code: Backspace/Delete on certain columns deletes
            // the row, the grid's own row deletion is vetoed, and window closing is redirected to
            // the Cancel logic.
            Form.MainGrid.KeyUp += new KeyEventHandler(DoRowKeyUp);
            Form.MainGrid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(MainGrid_SelectedRowDeleting);
            Form.Closing += new EventHandler<CancelEventArgs>(DoFormClosing);
            Form.Closed += new EventHandler(DoFormClosed);
        }
        #endregion
        #endregion
        #region DelAndAdd ...

        #region mainGrid_SelectedRowDeleting
        /// <summary>
        /// Cancels the grid's built-in delete whenever at least one row exists, so rows are only
        /// removed through DeleteInit and its confirmation.
        /// </summary>
        private void MainGrid_SelectedRowDeleting(object sender, CancelEventArgs e)
        {
            if (Form.MainGrid.RowCount >= 1)//如果有一行只能删除一行
            {
                e.Cancel = true;
            }
        }
        #endregion
        #region 新增一行
        /// <summary>
        /// Opens the product selector modally; the Ok callback either writes the chosen product
        /// into the trailing blank row or, if the product is already listed, just focuses that row.
        /// </summary>
        internal void DoAdd(object sender, EventArgs e)
        {
            TcBasePageAction action = new TcBasePageAction();
            //弹出选择页面
            GraspXWSelectorEdit selectorEdit = new GraspXWSelectorEdit();
            string thisFlag = this.PageParams.GetValue<string>("islend").ToUpper();	
            //若为借进商品且为零售版，选择器带mentype参数
            if (thisFlag == "1" && SysData.MenType == 1)
            {
                SelectorMode selectorMod = GraspSelectorManager.FindSelector("ptype", "ptype").Clone();
                selectorMod.Param["mentype"] = 1;
                selectorEdit.Mode = selectorMod;
            }

            selectorEdit.TypeName = "ptype";
            selectorEdit.ModeName = "ponenoserver";
            action.Form.Tag = selectorEdit;
            action.PageParams["basetype"] = "p";
            action.PageParams["parid"] = "00000";
            action.PageParams["flag"] = false;
            action.PageParams["havqty"] = false;
            action.PageParams["modename"] = "ponenoserver";
            action.PageParams["displaystop"] = 1;
            action.PageParams["ptypetype"] = 1;
            action.PageParams["ptypeid"] = string.Empty;

            action.Form.Ok += (sender1, e1) =>
            {
                //得到选择返回的基本信息
                IHashObjectList ret = ((TcBasePageAction)action.Form.Action).ReturnRowDataList;
                // Only the first returned row is used, even if the selector returns several.
                string lPTypeID = ret[0].GetValue<string>("ptypeid").ToString();
                string sPUserCode = ret[0].GetValue<string>("pusercode").ToString();
                string sPFullName = ret[0].GetValue<string>("pfullname").ToString();

                int iCount = GetHadDataRow(); //当前Grid已有的行数
                int iRowIndex = GetRowIndexById(lPTypeID); //获取当前选择的Id是否与Grid中的某行相同,如果相同则返回行号,否则为-1
                // A new product goes into index iCount - 1, which is the trailing blank row.
                // Example: two products plus the blank row give iCount 3, so the product is
                // written to row 2, AddNullRow makes row 3 the new blank row, and row 2 is
                // selected. A duplicate found at row 0 only moves the focus to row 0.
                int focusRowIndex = iRowIndex == -1 ? iCount - 1 : iRowIndex;
                // One-shot flag read by DoSelectionChanged, so the selection change caused here
                // moves focus to the quantity column once.
                this.PageParams["changeColnumFlag"] = true;

                if (iRowIndex == -1) //选择的行不存在
                {
                    //Grid赋值
                    IHashObject ihoID = new HashObject();
                    ihoID["ptypeid"] = lPTypeID;
                    ihoID["用户编码"] = sPUserCode;
                    ihoID["商品名称"] = sPFullName;
                    ihoID["数量"] = "0";
                    ihoID["单价"] = "0";
                    ihoID["金额"] = "0";
                    // Relies on the last row being blank; ModifyRowData overwrites it rather than
                    // inserting a row.
                    Form.MainGrid.ModifyRowData(focusRowIndex, ihoID);

                    //创建一行空值
                    AddNullRow();
                    //最先编辑的一行聚焦
                    this.Form.MainGrid.SelectedRowIndex = iCount - 1;
                }
                else
                {
                    this.Form.MainGrid.SelectedRowIndex = focusRowIndex;
                }
                //选中当前商品并聚焦商品数量
                this.Form.MainGrid.FocusSelectedRowColumn("数量");
            };

            action.ExecuteModal();
        }
        #endregion

        #region grid选择行前触发
        /// <summary>
        /// grid选择行前触发
        /// </summary>
        internal void DoSelectionChanged(object sender, EventArgs e)
        {
            // Acts only after DoAdd set the flag, and clears it at once, so later user selection
            // changes keep the column they clicked.
            if (!PageParams.GetValue<bool>("changeColnumFlag")) return;
            PageParams["changeColnumFlag"] = false;
            Form.MainGrid.FocusSelectedRowColumn("数量");
        }
        #endregion

        #region 增加空行
        private void AddNullRow()
        {
            IList ihoList = new ArrayList();
            ihoList = Form.MainGrid.DataSource;
            IHashObject rowData = CreateNullRow();
            // The blank row is appended to the grid's own DataSource list, which is then assigned
            // back and refreshed so the grid shows the extra row.
            ihoList.Add(rowData);
            this.Form.MainGrid.DataSource = ihoList;
            Form.MainGrid.Refresh(ihoList);
        }

        #region create空行
        /// <summary>
        /// Every column is an empty string; the empty ptypeid is what the other methods test to
        /// treat a row as the blank one.
        /// </summary>
        private static IHashObject CreateNullRow()
        {
            IHashObject rowData = new HashObject();
            rowData["ptypeid"] = "";
            rowData["用户编码"] = "";
            rowData["商品名称"] = "";
            rowData["数量"] = "";
            rowData["单价"] = "";
            rowData["金额"] = "";
            return rowData;
        }
        #endregion

        #endregion

        #region 删除行（组装参数并删除）
        internal void DoDel(object sender, EventArgs e)
        {
            DeleteInit();
        }

        /// <summary>
        /// 删除前的控件初始化(一次只能删除一条数据)
        /// </summary>
        private void DeleteInit()
        {
            string ptypeid;
            IHashObject rowData;
            string pCode;
            string pName;
            int rowIndex;

            // Deletion is only allowed while the system's iniover value is "0"; otherwise
            // CheckError reports that the books are already opened.
            Galbenia.Windows.Common.UIUtils.CheckError(SysData.GetSysData("iniover").ToString() != "0", "已开账不能删除!");
 
 
            if (!AppUtilsClient.CheckGridRow(Form.MainGrid)) return;
            rowData = Form.MainGrid.SelectedRowData;
            if (rowData == null) return;
            ptypeid = rowData.GetValue<string>("ptypeid", string.Empty);
            // The blank row has no ptypeid, so it is never deleted and the grid keeps its trailing
            // empty row.
            if (ptypeid == string.Empty) return;
            // Code, name and index are captured before the asynchronous prompt, because the
            // callback runs later and the "No" branch writes the code and name back.
            pCode = rowData.GetValue<string>("用户编码").ToString();
            pName = rowData.GetValue<string>("商品名称").ToString();
            rowIndex = Form.MainGrid.SelectedRowIndex;

            #region 确定删除
            GraspMessageBox.Confirm("删除后不能恢复, 是否删除？", (Ok)=>
            {
                if(Ok)
                {

                    int iCount = Form.MainGrid.RowCount;
                    IList ihoList = Form.MainGrid.DataSource;
                    if (ihoList.Count > 0)
                    {
                        ihoList.RemoveAt(rowIndex);
                    }
                    Form.MainGrid.DataSource = ihoList;

                    if (Form.MainGrid.DataSource.Count == 0) return;
                    // If the last row (and not the first) was deleted, the new last row is
                    // selected; otherwise the same index now points at the row that followed.
                    // Example: 4 rows, deleting index 3 selects 2; deleting index 1 selects 1,
                    // formerly row 2.
                    Form.MainGrid.SelectedRowIndex = rowIndex == (iCount - 1) && rowIndex != 0 ? Form.MainGrid.RowCount - 1 : rowIndex;
                    //更新已删除的类型数量,单价，总额
                    FSave = 1;
                    FDeleted = 1;
                }
                else
                {
                    FDeleted = 0;
                    // On refusal the captured code and name are written back into the row and
                    // pushed to the grid.
                    rowData["用户编码"] = pCode;
                    rowData["商品名称"] = pName;
                    Form.MainGrid.ModifyRowData(rowIndex, rowData);

                }
            });
            #endregion
        }
        #endregion

        #endregion

        #region 取消、保存、关闭页面
        #region Cancel
        /// <summary>
        /// Handles the Cancel button and window closing. With books opened it closes returning
        /// "rtCancel" without saving; otherwise it may close directly or ask Yes/No/Cancel.
        /// </summary>
        internal void DoCancel(object sender, EventArgs e)
        {
            if (!AppUtilsClient.CheckGridRow(Form.MainGrid)) return;
            if (SysData.GetSysData("iniover").ToString() != "0")
            {
                GraspMessageBox.Show("已开账不能保存!");
                PageParams["ReturnOk"] = "rtCancel";
                cClose = true;
                Form.DoOk();
                return;
            }

            string btypeid = PageParams.GetValue<string>("btypeid", string.Empty);
            // Without a btypeid and with no deletion since the last save, the page closes at once
            // as cancelled.
            if (string.IsNullOrEmpty(btypeid) && FSave == 0)
            {
                PageParams["ReturnOk"] = "rtCancel";
                cClose = true;
                Form.DoOk();
                return;
            }
            var tip = string.Format("保存{0}的数据吗？", Form.Title);
            GraspMessageBox.Ask(tip, new[] { "是(Y)", "否(N)", "取消(C)" }, true,
                                action =>
                                      {
                                          // "Yes" validates and saves; on success it falls through
                                          // to the close at the end with save = 1 and "rtOk",
                                          // while a failed save returns and keeps the page open.
                                          if (action == 0)
                                          {
                                              int ClassFicd = CheckData();
                                              Galbenia.Windows.Common.UIUtils.CheckError((ClassFicd != -1), "商品的期初数量和单价和金额都不能为空");

                                              bool retSave = SaveData();
                                              if (retSave)
                                              {
                                                  PageParams["save"] = 1;
                                                  PageParams["ReturnOk"] = "rtOk";
                                              }
                                              else
                                              {
                                                  PageParams["save"] = 0;
                                                  return;
                                              }
                                          }

                                          if (action == 1)
                                          {
                                              PageParams["save"] = 0;
                                              PageParams["ReturnOk"] = "rtCancel";
                                          }
                                          // Index 2 is the Cancel button and -1 a dismissed
                                          // prompt; both keep the page open.
                                          if (action == 2 || action == -1)
                                          {
                                              cClose = false;
                                              return;
                                          }
                                          cClose = true;
                                          Form.DoOk();
                                      });

        }
        #endregion
        #region 检查数据
        /// <summary>
        /// Returns the index of the first non-blank row whose quantity, price or amount is 0
        /// (missing values read as 0), or -1 when every filled row is complete. Example: rows [A:
        /// 2, 5, 10], [B: 0, 5, 0], blank gives 1.
        /// </summary>
        private int CheckData()
        {

            int iRetFlag = -1;
            IList ihlList = Form.MainGrid.DataSource;

            IHashObject ihhlData = new HashObject();
            for (int i = 0; i < ihlList.Count; i++)
            {
                ihhlData = (HashObject)ihlList[i];
                string sPTypeID = ihhlData.GetValue<string>("ptypeid", string.Empty);
                if (sPTypeID != string.Empty)
                {
                    double dQty = ihhlData.GetValue<double>("数量", 0);
                    double dCostPrice = ihhlData.GetValue<double>("单价", 0);
                    double dTotal = ihhlData.GetValue<double>("金额", 0);
                    if (dQty == 0 || dCostPrice == 0 || dTotal == 0)
                    {
                        iRetFlag = i;
                        break;
                    }
                }
            }

            return iRetFlag;
        }
        #endregion

        #region 保存数据
        /// <summary>
        /// Sends each filled row to SaveLendBorrow00, then calls UpdateLendBorrow00 once for the
        /// whole batch. It returns false only when that final update returns a negative code.
        /// </summary>
        private bool SaveData()
        {
            
            IList ihlList = Form.MainGrid.DataSource;
            IHashObject ihhlData = new HashObject();
            IniLendBorrowServiceProxy proxy = new IniLendBorrowServiceProxy();
            string sMsg = string.Empty;

            #region 时间
            // One millisecond tick value is taken per save; it is sent as ktypeid on every row and
            // as cLendTag in the final update, so both calls carry the same tag.
            int iTime = Environment.TickCount;
            #endregion
            // Falls back to "00000" when no btypeid page parameter is set.
            string sBTypeID = PageParams.GetValue<string>("btypeid", "00000");
            //遍历所有行，并操作
            for (int i = 0; i < ihlList.Count; i++)
            {
                ihhlData = (HashObject)ihlList[i];



                string sPTypeID = ihhlData.GetValue<string>("ptypeid", string.Empty);
                // Stops at the first blank row, which is normally the trailing one, so every
                // filled row before it is sent.
                if (sPTypeID == string.Empty) break;
                double dQty = ihhlData.GetValue<double>("数量", 0);
                double dCostPrice = ihhlData.GetValue<double>("单价", 0);
                double dTotal = ihhlData.GetValue<double>("金额", 0);
               
                IHashObject ihho = new HashObject();
                ihho["ptypeid"] = sPTypeID;
                ihho["btypeid"] = sBTypeID;
                ihho["ktypeid"] = iTime;
                ihho["qty"] = dQty;
                ihho["price"] = dCostPrice;
                ihho["total"] = dTotal;
               

                int retCode = proxy.SaveLendBorrow00(ihho);
                #region 检查错误信息
                sMsg = string.Empty;


                // Only -100 and -5 have messages; any other negative code still fails the check,
                // with an empty message.
                switch (retCode)
                {
                    case (-100):
                        sMsg = "系统已开账，不能进行期初建账。";
                        break;
                    case (-5):
                        sMsg = "基本信息已分类或删除，不能进行期初建账。";
                        break;
                    default:
                        break;
                }
                Galbenia.Windows.Common.UIUtils.CheckError(retCode < 0, sMsg);
                #endregion
            }

            #region 更新状态和合计信息
			// The final update uses one fixed ktypeid constant when islend is "0" and another for
			// any other value.
			string sktypeid = string.Empty;
            string isLendIn = PageParams.GetValue<string>("islend").ToUpper();
            if (isLendIn == "0")
            {
                sktypeid = "9999999999";
            }
            else 
            {
                sktypeid = "9999999998";
            }
            IHashObject ihho2 = new HashObject();
            ihho2["btypeid"] = sBTypeID;
            ihho2["ktypeid"] = sktypeid;
            ihho2["cLendTag"] = iTime;
            ihho2["operatorid"] = UserInfo.UserID;

            int retCode2 = proxy.UpdateLendBorrow00(ihho2);


            #region 检查错误信息
            sMsg = string.Empty;


            switch (retCode2)
            {
                case (-100):
                    sMsg = "系统已开账，不能进行期初建账。";
                    break;
                case (-5):
                    sMsg = "基本信息已分类或删除，不能进行期初建账。";
                    break;
                default:
                    break;
            }
            Galbenia.Windows.Common.UIUtils.CheckError(retCode2 < 0, sMsg);
            if (retCode2 < 0)
            {
                return false;
            }
            #endregion
            #endregion

            // Clears the pending-deletion mark so a later Cancel may close without asking.
            FSave = 0;
            return true;
        }
        #endregion
        #endregion

        #region 双击事件
        /// <summary>
        /// Reopens the product selector only when the focused column is the code or name column.
        /// The chosen product still goes into the trailing blank row (or focuses its existing row),
        /// not into the clicked row.
        /// </summary>
        internal void DoRowDoubleClick(object sender, EventArgs e)
        {
            IHashObject rowData = Form.MainGrid.SelectedRowData;
            if (rowData == null) return;
            string render = Form.MainGrid.FocusedColumn.DataField;
            if (render == "用户编码" || render == "商品名称")
            {
                DoAdd(sender, e);
                return;
            }
        }
        #endregion

        #region 按商品Id查询是否该单据中已有相同的
        /// <summary>
        /// 按商品Id查询是否该单据中已有相同的,如有则返回行号,否则负1
        /// </summary>
        /// <param name="pTypeID"></param>
        /// <returns></returns>
        private int GetRowIndexById(string pTypeID)
        {
            // Linear scan returning the first row whose ptypeid equals pTypeID, or -1. Blank rows
            // hold "" and so never match a non-empty id.
            int iRet = -1;
            Form.MainGrid.SaveData();
            IList ihlList = Form.MainGrid.DataSource;
            IHashObject ihhlData = new HashObject();
            for (int i = 0; i < ihlList.Count; i++)
            {
                ihhlData = (HashObject)ihlList[i];
                string sPTypeID = ihhlData.GetValue<string>("ptypeid").ToString();
                if (sPTypeID == pTypeID)
                {
                    iRet = i;
                    break;
                }
            }
            return iRet;
        }
        #endregion

        #region 业务逻辑
        #region private methods 计算Grid行数(空行除外)

        #region 计算Grid行数(空行除外)
        /// <summary>
        /// Counts every row in DataSource, including the trailing blank row; DoAdd relies on this,
        /// since iRet - 1 is then the blank row's index.
        /// </summary>
        private int GetHadDataRow()
        {
            int iRet = 0;
            iRet = ((IList)this.Form.MainGrid.DataSource).Count;
            return iRet;
        }
        #endregion
        #endregion

        #endregion

        #region 对应xaml中事件
        /// <summary>
        /// Creates the initial blank row that the first DoAdd fills.
        /// </summary>
        internal void DoFormLoaded(object sender, EventArgs e)
        {
            AddNullRow();
        }
        #region 商品数量改变时触发
        internal void DoQtyChanged(object sender, ColumnChangeEventArgs e)
        {
            QtyPriceColChanged(sender, e);
        }
        #endregion

        #region 商品成本价改变时触发
        internal void DoCostPriceChanged(object sender, ColumnChangeEventArgs e)
        {
            QtyPriceColChanged(sender, e);
        }
        #endregion

        #region 商品数量、金额或成本价改变时触发
        /// <summary>
        /// Ignores blank rows. It checks quantity, then price, then their product against the range
        /// 0 to 1E+9, stopping at the first failure; when all pass, it writes the three values back
        /// formatted by FormatData.
        /// </summary>
        internal void QtyPriceColChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null) return;

            string pTypeId = rowData.GetValue<string>("ptypeid", string.Empty);
            if (string.IsNullOrEmpty(pTypeId)) return;

            double dQty = rowData.GetValue<double>("数量", 0);
            double dCostPrice = rowData.GetValue<double>("单价", 0);

            string sMsg = string.Empty;
            // Bounds are inclusive: 1E+9 itself passes, while -0.5 or 1E+9 + 1 fail.
            bool retFlag = dQty < 0 || dQty > 1E+9 ;
            if (retFlag)
            {
                dQty = 0;
                bCheck = false;
                sMsg = "数量的范围必须在0与1000000000之间";
                 string tip = sMsg;
 
                // The callback runs whatever Ok is, resetting quantity and amount to 0 in the row.
                GraspMessageBox.Confirm(tip, (Ok)=>
                {
                    rowData["数量"] = dQty.ToString();
                    rowData["金额"] = 0;
                    Form.MainGrid.ModifyRowData(e.RowIndex, rowData);

                });
                return;
            }
            retFlag = dCostPrice < 0 || dCostPrice > 1E+9 ;
            if (retFlag)
            {
                dCostPrice = 0;
                bCheck = false;
                sMsg = "单价的范围必须在0与1000000000之间";
                string tip = sMsg;

                GraspMessageBox.Confirm(tip, (Ok) =>
                              {
                                  rowData["单价"] = dCostPrice.ToString();
                                  rowData["金额"] = 0;
                                  Form.MainGrid.ModifyRowData(e.RowIndex, rowData);
                              });

                return;
            }

            //计算合计
            double dTotal = dQty * dCostPrice;
            // Example: quantity 50000 and price 50000 give 2.5E+9, so the price and amount are
            // reset to 0 and the quantity is kept. Quantity 3 and price 2.5 give 7.5, which
            // passes.
            retFlag = dTotal < 0 || dTotal > 1E+9 ;
            if (retFlag)
            {
                dCostPrice = 0;
                dTotal = 0;
                bCheck = false;
                sMsg = "金额值的范围必须在0与1000000000之间";
                string tip = sMsg;

                GraspMessageBox.Confirm(tip, (Ok) =>
                              {
                                  rowData["数量"] = dQty.ToString();
                                  rowData["单价"] = dCostPrice.ToString();
                                  rowData["金额"] = dTotal.ToString();
                                  Form.MainGrid.ModifyRowData(e.RowIndex, rowData);
                              });
                return;
            }
            rowData["数量"] = FormatData.QtyToString(Convert.ToDecimal(dQty));
            rowData["单价"] = FormatData.PriceToString(Convert.ToDecimal(dCostPrice));
            rowData["金额"] = FormatData.TotalToString(Convert.ToDecimal(dTotal));
            Form.MainGrid.ModifyRowData(e.RowIndex, rowData);

        }
        #endregion

        #region 用户编码和商品名称改变时触发
        internal void DoPUserCodeChanged(object sender, ColumnChangeEventArgs e)
        {
            CodeNameColChanged(sender, e);
        }

        internal void DoPFullNameChanged(object sender, ColumnChangeEventArgs e)
        {
            CodeNameColChanged(sender, e);
        }

        /// <summary>
        /// Code and name are always reloaded from the base-info cache by ptypeid, so typed text in
        /// those cells is replaced. Blank rows get empty strings, and a null row is passed to
        /// ModifyRowData as null.
        /// </summary>
        internal void CodeNameColChanged(object sender, ColumnChangeEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null)
            {
                Form.MainGrid.ModifyRowData(e.RowIndex, null);
                return;
            }
            string pTypeId = rowData.GetValue<string>("ptypeid", string.Empty);

            string pUserCode;
            string pFullName;
            if (string.IsNullOrEmpty(pTypeId))
            {
                pUserCode = string.Empty;
                pFullName = string.Empty;
            }
            else
            {
                pUserCode = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeId, "pusercode").ToString();
                pFullName = AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", pTypeId, "pfullname").ToString();
            }
            rowData["用户编码"] = pUserCode;
            rowData["商品名称"] = pFullName;

            Form.MainGrid.ModifyRowData(e.RowIndex, rowData);
        }
        #endregion

        #region 鼠标进入一行
        internal void DoRowMouseEnter(object sender, DataGridRowMouseEnterEventArgs e)
        {
        }
        #endregion

        #region KeyUp
        /// <summary>
        /// On a filled row, Backspace (8) or Delete (46) while the focused column has display index
        /// 1 or 2 deletes the whole row through DoDel, after its confirmation.
        /// </summary>
        internal void DoRowKeyUp(object sender, KeyEventArgs e)
        {
            IHashObject rowData = Form.MainGrid.SelectedRowData;
            if (rowData == null) return;
            string pTypeId = rowData.GetValue<string>("ptypeid", string.Empty);
            if (string.IsNullOrEmpty(pTypeId)) return;
            int iCode = e.PlatformKeyCode;
            int itmpindex = ((DataGrid)sender).FocusedColumn.DisplayIndex;
            if (itmpindex == 1 || itmpindex == 2)  //这两个字段禁止删除
            {
                if (iCode == 8 || iCode == 46)  // delete
                {
                    e.Handled = true;
                    //删除该记录
                    DoDel(sender, e);
                }
            }
        }
        #endregion

        #region 窗体关闭触发
        /// <summary>
        /// Any close of the window is cancelled here. When cClose is false, the Cancel button is
        /// clicked instead, so the save prompt decides; the closes that DoCancel triggers set
        /// cClose first and call Form.DoOk.
        /// </summary>
        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
            if (!cClose)
            {
                bCheck = true;

                if (bCheck)
                {
                    #region 与cancel按钮一样的点击事件
                    Form.Cancel.DoClick();
                    #endregion
                }
            }
            e.Cancel = true;
        }
        #endregion

        #region 窗体关闭后触发
        internal void DoFormClosed(object sender, EventArgs e)
        {
        }
        #endregion

        #region enter 事件处理
        /// <summary>
        /// On Enter, an empty selection or blank row goes to DoRowDoubleClick, which opens the
        /// selector only from the code or name column. A filled row moves focus to its quantity
        /// cell.
        /// </summary>
        internal void OnEndterPress(object sender, TextColumnEnterPressEventArgs e)
        {
            IHashObject rowData = Form.MainGrid.SelectedRowData;
            if (rowData == null || rowData.GetValue<string>("ptypeid", string.Empty) == string.Empty)
            {
                //若为回车无内容则打开商品选择框
                this.DoRowDoubleClick(sender, e);
                return;
            }
            Form.MainGrid.FocusSelectedRowColumn("数量");
        }
        #endregion

        #region Grid编辑赋值
        internal void DoCellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
          
            IHashObject rowData = e.RowData as IHashObject;
            if (rowData == null)
            {
                return;
            }

            // Quantity and price cannot be edited on rows without a code, such as the blank row.
            // e.Cancel is set by the name check and then set again by the code check, which
            // decides the outcome.
            if (e.Column.DataField == "数量" || e.Column.DataField == "单价")
            {
                if (CustomString.Empty(rowData.GetValue<string>("商品名称", string.Empty)))
                {
                    e.Cancel = true;
                }
                else
                {
                    e.Cancel = false;
                }

                if (CustomString.Empty(rowData.GetValue<string>("用户编码", string.Empty)))
                {
                    e.Cancel = true;
                    return;
                }
                e.Cancel = false;
            }
        }
        #endregion

        #endregion

        #region Load
        protected override HH_LendInputForm CreateForm()
        {
            // The form layout is loaded from the "Init/HH_LendInput.gaml" resource.
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<HH_LendInputForm>("Init/HH_LendInput.gaml");
        }
        #endregion
    }
}
