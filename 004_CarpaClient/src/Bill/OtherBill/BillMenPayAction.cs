/*
 * Drives a page for entering and saving a POS payment bill, where rows of cashier sales are shown
 * in a grid and the amount paid this time is typed per row. Initialize reads page parameters,
 * wires grid and selector events and calls LoadBillData, which either fills defaults and asks the
 * server for candidate rows or loads an existing header and detail. A save runs CheckAndSaveData,
 * then BaseBeforeCheck, an optional bill-number repair, CheckGrid and SaveBillData. The header is
 * saved through a server callback, and SaveBillDetail then rewrites the detail rows. The fields
 * FVchcode, BillState, CurrentState and isSaved are shared by these steps and decide editability,
 * closing and repeat saves.
 */
using CarpaServer.Bill.OtherBill.Proxy;
using CarpaClient;
using CarpaClient.Bill.OtherBill;
namespace CarpaClient.Bill.OtherBill
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Gaml;
    using SelneFen;
    using CarpaClient.BillRunner;
    using SelneFen.Common;
    using CarpaClient.Tc;
    using SelneFen;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;

    /// <summary>
    /// Page controller bound to BillMenPayForm and its service proxy. It holds the bill key and
    /// open state between loading, editing, saving and closing.
    /// </summary>
    public class BillMenPayAction : PageAction<BillMenPayForm, BillMenPayServiceProxy>
    {
        /// <summary>
        /// Guard flag for an in-flight save. It is public, so other code can read whether a header
        /// save is pending.
        /// </summary>
        public bool isSaved;
        private int FVchtype;
        /// <summary>
        /// Key of the bill being edited. It is 0 for a new bill until the header save callback
        /// stores the key returned by the server.
        /// </summary>
        private int FVchcode;
        /// <summary>
        /// Identifier of the bill's input user. It is taken from the loaded header, or set to the
        /// current user for new bills and, when SysCon.ModInputNo is on, for re-saved ones.
        /// </summary>
        private string FInputID;
        private string MenId;
        public BillOpenState BillState;
        /// <summary>
        /// Runtime state that differs from BillState. DoFormClosing reads it to allow closing
        /// without a prompt, and SaveBillData sets it to Active after a finished save.
        /// </summary>
        private BillCurrentState CurrentState;
        /// <summary>
        /// Fixed once in Initialize from whether vchcode was 0. It decides whether a successful
        /// save also advances the server's automatic bill number.
        /// </summary>
        private bool bNewBill;

        public override void Initialize()
        {
            base.Initialize();
            base.Form.PageTitle.Text = "POS缴款单";
            // menid, menname, etypeid and saledate all come from the opening page's parameters.
            // They seed a new bill in GetNewBillData and the automatic summary in SaveBillData.
            this.MenId = base.PageParams.GetValue<string>("menid", string.Empty);
            this.BillState = base.PageParams.GetValue<BillOpenState>("bosstate");
            this.FVchtype = 0xb7;
            base.Form.limit.Value = 0x338;
            base.Form.limittype.Value = OperatorLimit.Operate;
            base.Form.Grid.ConfigID = 0x4ab;
            base.Form.RefreshButton.Click += new EventHandler(this.DoRefreshNumber);
            base.Form.Grid.AllowAddColumn = true;
            base.Form.PrintReport.GetMasterData += new EventHandler<ReportGetMasterDataEventArgs>(this.DoPrintReportGetMasterData);
            base.Form.Etype.SelectorSelected += new EventHandler<SelectorSelectedEventArgs>(this.EtypeSelected);
            base.Form.IsPrintPost.Value = 0;
            base.Form.Grid.CellBeginEdit += new EventHandler<DataGridCellBeginEditEventArgs>(this.Grid_CellBeginEdit);
            // Row deletion is always cancelled, so the grid keeps exactly the rows the server
            // supplied.
            base.Form.Grid.SelectedRowDeleting += ((EventHandler<CancelEventArgs>) ((sender, e) => e.Cancel = true));
            base.Form.ActiveControl = "Etype";
            // vchcode is only read for non-new bills, so a New state always starts from key 0 even
            // if a key was passed.
            if (this.BillState == BillOpenState.New)
            {
                this.FVchcode = 0;
            }
            else
            {
                this.FVchcode = base.PageParams.GetValue<int>("vchcode");
            }
            if (this.FVchcode == 0)
            {
                this.bNewBill = true;
            }
            else
            {
                this.bNewBill = false;
            }
            // Must run after the event wiring above, because loading fills selectors and the grid
            // that those handlers observe.
            this.LoadBillData(this.FVchtype, this.FVchcode);
        }

        /// <summary>
        /// Lets the amount column be edited only on rows that came with an atypeid key. Rows
        /// without one, or a missing row, cancel the edit.
        /// </summary>
        private void Grid_CellBeginEdit(object sender, DataGridCellBeginEditEventArgs e)
        {
            if (e.Column.DataField == "thistotal")
            {
                if ((e.RowData == null) || !((IDictionary<string, object>) (e.RowData as IHashObject)).ContainsKey("atypeid"))
                {
                    e.Cancel = true;
                }
            }
        }

        internal void DoRefreshNumber(object sender, EventArgs e)
        {
            // Passes the current number text to the server and writes whatever number the callback
            // returns back into the field.
            base.Service.GetBillNumber(0xb7, base.Form.BillNumber.Text.ObjToString(), string.Empty, number => base.Form.BillNumber.Text = number);
        }

        /// <summary>
        /// After an employee is picked, fills the department from the employee's cached department.
        /// If the employee has no department, the department is cleared.
        /// </summary>
        internal void EtypeSelected(object sender, SelectorSelectedEventArgs e)
        {
            IHashObjectList returnRowDataList = (e.Form.Action as TcBasePageAction).ReturnRowDataList;
            // An empty or missing selection leaves both selectors as they were.
            if ((returnRowDataList == null) || (returnRowDataList.Count == 0))
            {
                return;
            }
            // Only the first returned row is used, even if the selector returned several.
            IHashObject obj2 = returnRowDataList[0];
            string str = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", obj2.GetValue<string>("etypeid"), "department").ObjToString();
            if (CustomString.Empty(str))
            {
                base.Form.Dtype.Value = "";
            }
            else
            {
                this.SetSelectorEdit(base.Form.Dtype, str, AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", str, "dfullname").ObjToString());
            }
        }

        internal void doGetReportMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            new PrintRunner().DoGetReportMasterData(base.Form, e);
        }

        /// <summary>
        /// Rebuilds the grid columns from scratch. Clearing first keeps repeated loading from
        /// adding duplicate columns.
        /// </summary>
        internal void DoFormLoading(object sender, EventArgs e)
        {
            base.Form.Grid.ConfigID = 0x4ab;
            base.Form.Grid.Columns.Clear();
            DataGridColumnCollection columns = base.Form.Grid.Columns;
            string otherFields = "收银员编号,收银员全名";
            columns.Add(CarpaClient.Common.HHColumn.EtypeColumn("eusercode,efullname", otherFields, "etypeid", true, true, "*@#$%8", false));
            base.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("销售日期", "saledate", true, true, HorizontalAlignment.Left, 0));
            base.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("缴款项目", "paytypename", true, true, HorizontalAlignment.Left, 0));
            base.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.TextColumn("支付方式", "afullname", true, true, HorizontalAlignment.Left, 0));
            // The three amount columns carry a Total summary, so the grid footer shows sums of
            // received, already paid and this-time amounts.
            XWNumberColumn item = (XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("实收金额", "realtotal", true, true);
            item.SummaryKind = ColumnSummaryKind.Total;
            base.Form.Grid.Columns.Add(item);
            XWNumberColumn column = (XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("已缴金额", "paidtotal", true, true);
            column.SummaryKind = ColumnSummaryKind.Total;
            base.Form.Grid.Columns.Add(column);
            XWNumberColumn column2 = (XWNumberColumn)CarpaClient.Common.HHColumn.TotalColumn("本次缴款", "thistotal", true, false);
            column2.SummaryKind = ColumnSummaryKind.Total;
            base.Form.Grid.Columns.Add(column2);
            base.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.MemoColumn("备注", "summary", true, false));
            // These two columns carry atypeid and paytype with each row. Grid_CellBeginEdit and
            // SaveBillDetail read them from the row data.
            base.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.FloatColumnVis("atypeid", false, true));
            base.Form.Grid.Columns.Add(CarpaClient.Common.HHColumn.FloatColumnVis("paytype", false, true));
            CarpaClient.Common.ReportCommon.BusinessColumn(new Galbenia.Windows.Controls.XWGrid[] { base.Form.Grid });
        }

        /// <summary>
        /// Fills the page for a new bill (vchcode 0) or an existing one. It then derives
        /// editability from BillState. The returned flag is never changed from false.
        /// </summary>
        private bool LoadBillData(int AVchType, int AVchCode)
        {
            bool flag = false;
            this.FVchcode = AVchCode;
            this.FVchtype = AVchType;
            bool readOnly;
            if (this.FVchcode == 0)
            {
                this.FInputID = UserInfo.UserID;
                // FInputID was just set to the user ID, so only the super-admin flag decides the
                // branch. A super admin starts with no employee, and everyone else gets themselves
                // plus their cached department.
                if ((this.FInputID == UserInfo.UserID) && UserInfo.IsSuperAdmin)
                {
                    base.Form.Etype.Value = null;
                }
                else
                {
                    string userID = UserInfo.UserID;
                    string text = string.IsNullOrEmpty(userID) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", userID, "efullname").ToString();
                    this.SetSelectorEdit(base.Form.Etype, userID, text);
                    string id = AppUtilsClient.GetBaseInfoCacheKeyValue("etype", userID, "department").ToString();
                    string str3 = string.IsNullOrEmpty(id) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", id, "dfullname").ToString();
                    this.SetSelectorEdit(base.Form.Dtype, id, str3);
                }
                base.Form.Summary.Text = "";
                base.Form.BillDate.Text = UserInfo.LoginDate;
                // The initial number comes from the server context entry "number", not from a
                // service call.
                base.Form.BillNumber.Text = base.ServerContext["number"].ToString();
                this.GetNewBillData();
            }
            else
            {
                // Both loads are asynchronous. The code after this branch runs before their
                // callbacks have filled the header and grid.
                this.LoadBillNdx(AVchType, AVchCode);
                this.LoadBillDetail(AVchType, AVchCode);
            }
            // Modify is editable like New but keeps CurrentState New, so closing still prompts
            // when rows exist. Any unlisted state opens read-only.
            switch (this.BillState)
            {
                case BillOpenState.New:
                    this.CurrentState = BillCurrentState.New;
                    readOnly = false;
                    break;

                case BillOpenState.Modify:
                    this.CurrentState = BillCurrentState.New;
                    readOnly = false;
                    break;

                case BillOpenState.Active:
                    this.CurrentState = BillCurrentState.Active;
                    readOnly = true;
                    break;

                default:
                    this.CurrentState = BillCurrentState.New;
                    readOnly = true;
                    break;
            }
            // Only a super admin may change the employee. This is applied after the fields are
            // loaded and after SetReadOnly runs.
            this.SetReadOnly(readOnly);
            if (!UserInfo.IsSuperAdmin)
            {
                base.Form.Etype.IsReadOnly = true;
            }
            base.Form.Title = base.Form.PageTitle.Text + string.Format("【制单人: {0} 】", AppUtilsClient.GetBaseInfoCacheKeyValue("ptype", this.FInputID, "pfullname"));
            return flag;
        }

        /// <summary>
        /// Fills the employee and department selectors from IDs. An empty ID gets empty display
        /// text without a cache lookup.
        /// </summary>
        private void SetSelecterValue(string etypeid, string dtypeid)
        {
            string text = string.IsNullOrEmpty(etypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();
            this.SetSelectorEdit(base.Form.Etype, etypeid, text);
            string str2 = string.IsNullOrEmpty(dtypeid) ? string.Empty : AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid, "dfullname").ToString();
            this.SetSelectorEdit(base.Form.Dtype, dtypeid, str2);
        }

        /// <summary>
        /// Only the New and Active states change field locks. Any other state only updates the
        /// refresh button.
        /// </summary>
        private void SetReadOnly(bool readOnly)
        {
            switch (this.BillState)
            {
                case BillOpenState.New:
                    // In the New case Mdtype gets the inverse flag, so with readOnly false it is
                    // locked while the other header fields stay editable.
                    base.Form.Mdtype.IsReadOnly = !readOnly;
                    base.Form.Etype.IsReadOnly = readOnly;
                    base.Form.Dtype.IsReadOnly = readOnly;
                    base.Form.Summary.IsReadOnly = readOnly;
                    base.Form.BillNumber.IsReadOnly = readOnly;
                    base.Form.BillDate.IsReadOnly = readOnly;
                    break;

                case BillOpenState.Active:
                    base.Form.Mdtype.IsReadOnly = readOnly;
                    base.Form.Etype.IsReadOnly = readOnly;
                    base.Form.Dtype.IsReadOnly = readOnly;
                    base.Form.Summary.IsReadOnly = readOnly;
                    base.Form.BillNumber.IsReadOnly = readOnly;
                    base.Form.BillDate.IsReadOnly = readOnly;
                    base.Form.Grid.IsReadOnly = readOnly;
                    base.Form.BtnSave.IsEnabled = !readOnly;
                    break;
            }
            // Refreshing the number is hidden only for an Active bill.
            base.Form.RefreshButton.IsVisible = this.BillState != BillOpenState.Active;
        }

        /// <summary>
        /// Seeds a new bill. It sets Mdtype from page parameters and asks the server for grid rows
        /// matching that id, employee, sale date and operator, then refreshes the grid with the
        /// result.
        /// </summary>
        private void GetNewBillData()
        {
            this.SetSelectorEdit(base.Form.Mdtype, this.MenId, base.PageParams.GetValue<string>("menname", string.Empty));
            IHashObject param = new HashObject();
            param["menid"] = this.MenId;
            param["setypeid"] = base.PageParams.GetValue<string>("etypeid", string.Empty);
            param["saledate"] = base.PageParams.GetValue<string>("saledate", string.Empty);
            param["operatorid"] = UserInfo.UserID;
            base.Service.GetNewBillData(param, data => base.Form.Grid.Refresh(data));
        }

        /// <summary>
        /// Requests the header record ("NDX") for the given key. OnBillNdxLoaded fills the form
        /// from it.
        /// </summary>
        private void LoadBillNdx(int vchtype, int vchcode)
        {
            IHashObject param = new HashObject();
            param["qtype"] = "NDX";
            param["vchcode"] = vchcode;
            base.Service.LoadBillNdx(param, new WebServiceSucceedEventHandler<IHashObject>(this.OnBillNdxLoaded));
        }

        /// <summary>
        /// Requests the detail rows ("DETAIL") for the given key. OnBillDetailLoaded pushes them
        /// into the grid.
        /// </summary>
        private void LoadBillDetail(int vchtype, int vchcode)
        {
            IHashObject param = new HashObject();
            param["qtype"] = "DETAIL";
            param["vchcode"] = vchcode;
            base.Service.LoadBillDetail(param, new WebServiceSucceedEventHandler<IList>(this.OnBillDetailLoaded));
        }

        /// <summary>
        /// A null header leaves the form untouched. Missing keys fall back to empty strings.
        /// </summary>
        private void OnBillNdxLoaded(IHashObject data)
        {
            if (data == null)
            {
                return;
            }
            this.FInputID = data.GetValue<string>("inputno", string.Empty);
            this.SetSelectorEdit(base.Form.Mdtype, data.GetValue<string>("menid", string.Empty), data.GetValue<string>("menname", string.Empty));
            base.Form.BillDate.Text = data.GetValue<string>("date", string.Empty);
            base.Form.BillNumber.Text = data.GetValue<string>("number", string.Empty);
            this.SetSelecterValue(data.GetValue<string>("etypeid", string.Empty), data.GetValue<string>("dtypeid", string.Empty));
            base.Form.Summary.Value = data.GetValue<string>("summary", string.Empty);
        }

        private void OnBillDetailLoaded(IList data)
        {
            base.Form.Grid.Refresh(data);
        }

        /// <summary>
        /// The close is always cancelled first, and the form then closes itself. It closes directly
        /// when the bill is Active or the grid has no data rows. Otherwise it asks whether to save
        /// or discard.
        /// </summary>
        internal void DoFormClosing(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            // Focusing the grid before SaveData moves focus out of any open cell editor before the
            // rows are counted.
            base.Form.Grid.Focus();
            if ((this.CurrentState == BillCurrentState.Active) || (base.Form.Grid.SaveData().Count == 0))
            {
                base.Form.Close(true);
            }
            else
            {
                string text = "请选择对本单据的处理，按《ESC》键放弃本次处理！";
                string[] buttons = new string[] { "保存单据(S)", "废弃退出(C)" };
                // Button 0 starts a full save, which closes through DoOk on success. Button 1
                // marks the page result as cancelled and closes. Any other result leaves the close
                // cancelled.
                GraspMessageBox.Ask(text, "单据提示", buttons, MsgBoxTypeEnum.Question, 0, true, delegate (int result) {
                    if (result == 0)
                    {
                        this.CheckAndSaveData();
                    }
                    else if (result == 1)
                    {
                        base.PageParams["ReturnOk"] = "rtCancel";
                        base.Form.Close();
                    }
                    else
                    {
                        base.Form.Close.Focus(true);
                    }
                });
            }
        }

        internal void DoKeyInsert(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Adds an operator field to the print master data. It creates the data object when the
        /// report supplied none, so the operator name is always present.
        /// </summary>
        internal void DoPrintReportGetMasterData(object sender, ReportGetMasterDataEventArgs e)
        {
            e.AddMasterField("操作员", "operatorname", true);
            IHashObject data = new HashObject();
            if (e.Data != null)
            {
                data = e.Data;
            }
            data["operatorname"] = CarpaClient.UserInfo.UserName;
            e.Data = data;
        }

        internal void DoKeyProdFB(object sender, EventArgs e)
        {
        }

        internal void DoKeyPrint(object sender, EventArgs e)
        {
            base.Form.Print.DoClick();
        }

        internal void DoSave(object sender, EventArgs e)
        {
            this.CheckAndSaveData();
        }

        /// <summary>
        /// Sends the header asynchronously. All later steps (detail rows, log, print, continue or
        /// close) run inside the server callback.
        /// </summary>
        private void SaveBillData()
        {
            this.isSaved = true;
            if ((this.FVchcode != 0) && SysCon.ModInputNo)
            {
                this.FInputID = UserInfo.UserID;
            }
            string text = base.Form.Summary.Text;
            // With an empty summary and SysCon.AutoSummary on, builds the text from the cached
            // name of the page-parameter employee and the page-parameter sale date, not from the
            // selectors on the form.
            if (string.IsNullOrEmpty(text) && SysCon.AutoSummary)
            {
                text = "【" + CarpaClient.AppUtilsClient.GetBaseInfoCacheKeyValue("etype", base.PageParams.GetValue<string>("etypeid"), "efullname") + "】缴【" + base.PageParams.GetValue<string>("saledate") + "】款";
            }
            IHashObject param = new HashObject();
            param["operid"] = UserInfo.UserID;
            param["inputnoid"] = this.FInputID;
            param["vchcode"] = this.FVchcode;
            param["menid"] = this.MenId;
            param["number"] = base.Form.BillNumber.Text;
            param["date"] = base.Form.BillDate.Text;
            param["etypeid"] = base.Form.Etype.Value;
            param["dtypeid"] = base.Form.Dtype.Value;
            param["summary"] = text;
            // result 0 means the header was stored. retvchcode then holds the bill key, which
            // replaces FVchcode so detail rows attach to it.
            base.Service.SaveMenPayNdx(param, delegate (IHashObject returnParam) {
                if (returnParam.GetValue<int>("result") != 0)
                {
                    this.isSaved = false;
                    UIUtils.CheckError(true, returnParam.GetValue<string>("retmsg"), new string[0]);
                }
                this.FVchcode = returnParam.GetValue<int>("retvchcode");
                // Only bills that started new advance the automatic number, so re-saving an
                // existing bill leaves the numbering alone.
                if (this.bNewBill && CarpaClient.SysCon.BillAutoNumber)
                {
                    base.Service.IncVchNumber(this.FVchtype, AppUtilsClient.MacAddress);
                }
                if (this.FVchcode != 0)
                {
                    this.SaveBillDetail();
                    this.isSaved = false;
                    CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "保存单据", "单据号：" + base.Form.BillNumber.Text.Trim(), this.FVchcode);
                    // Printing after saving needs IsPrintPost to be "1" and SysCon.PrintBeforeSave
                    // on. Setting it to 2 before clicking Print keeps a later save in the same
                    // page from printing again.
                    if ((Convert.ToString(base.Form.IsPrintPost.Value) == "1") && CarpaClient.SysCon.PrintBeforeSave)
                    {
                        base.Form.IsPrintPost.Value = 2;
                        base.Form.Print.DoClick();
                    }
                    // A new bill with SysCon.SameBillContinue on refreshes the form for the next
                    // entry and clears the department. Any other case marks the bill Active and
                    // closes with OK.
                    if ((this.BillState == BillOpenState.New) && CarpaClient.SysCon.SameBillContinue)
                    {
                        base.Form.Refresh();
                        base.Form.Dtype.Value = "";
                    }
                    else
                    {
                        this.CurrentState = BillCurrentState.Active;
                        base.Form.DoOk();
                    }
                }
                else
                {
                    this.isSaved = false;
                }
            });
        }

        /// <summary>
        /// Rewrites the detail for the current key. It first deletes every stored detail row, then
        /// inserts each grid row that has an employee and a nonzero amount this time. For example,
        /// rows with amounts 50, 0 and 30 produce two inserts, and re-saving never duplicates rows.
        /// </summary>
        private void SaveBillDetail()
        {
            if (this.FVchcode != 0)
            {
                base.Service.DelMenPayDetail(this.FVchcode);
                IList list = base.Form.Grid.SaveData();
                if (list != null)
                {
                    foreach (IHashObject obj2 in list)
                    {
                        string value = obj2.GetValue<string>("etypeid", string.Empty);
                        if (value != string.Empty)
                        {
                            decimal num = obj2.GetValue<decimal>("thistotal", 0M);
                            if (num != 0M)
                            {
                                IHashObject param = new HashObject();
                                param["vchcode"] = this.FVchcode;
                                param["date"] = base.Form.BillDate.Text;
                                param["etypeid"] = value;
                                param["saledate"] = obj2.GetValue<string>("saledate", string.Empty);
                                param["paytype"] = obj2.GetValue<string>("paytype", string.Empty);
                                param["atypeid"] = obj2.GetValue<string>("atypeid", string.Empty);
                                param["realtotal"] = obj2.GetValue<decimal>("realtotal", 0M);
                                param["paidtotal"] = obj2.GetValue<decimal>("paidtotal", 0M);
                                param["thistotal"] = obj2.GetValue<decimal>("thistotal", 0M);
                                param["summary"] = obj2.GetValue<string>("summary", string.Empty);
                                // Each detail insert is a blocking call. A nonzero result reports
                                // the returned message.
                                IHashObject obj3 = base.Service.SaveMenPayDetail(param);
                                UIUtils.CheckError(obj3.GetValue<int>("result", 0) != 0, obj3.GetValue<string>("retmsg", string.Empty), new string[0]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Entry point for every save request, from the save button and from the close prompt.
        /// Active bills are never saved.
        /// </summary>
        public void CheckAndSaveData()
        {
            if (this.BillState == BillOpenState.Active)
            {
                return;
            }
            // isSaved is set at the start of SaveBillData and cleared after the details are
            // written or when the header save fails. This stops a second save request, such as a
            // save from the close prompt, while the asynchronous header save is still running.
            if (this.isSaved)
            {
                return;
            }
            this.BaseBeforeCheck();
            string number = base.Form.BillNumber.Text;
            // The duplicate check excludes rows with the current key, so re-saving an existing
            // bill with its own number is not a conflict.
            if (!CustomString.Empty(number) && base.Service.IsRepeatRec("MEN_Pay_Ndx", "number", number, "c", "and vchcode <> " + this.FVchcode.ToString()))
            {
                GraspMessageBox.Ask("编号重复，是否重新产生新编号？", new string[] { "是(Y)", "否(N)", "取消(C)" }, true, delegate (int action) {
                    if (action == 0)
                    {
                        string firstNumber = string.Empty;
                        string newNumber = string.Empty;
                        int sameCount = 0;
                        bool found = false;
                        // Up to ten attempts to get an unused number. sameCount counts how often
                        // the first generated number comes back. From the sixth time on (sameCount
                        // 6 at i = 5), IncVchNumber is called on each pass to push the server
                        // counter forward.
                        for (int i = 0; i < 10; i++)
                        {
                            newNumber = base.Service.CreateNewBillNumber(this.FVchtype, number, AppUtilsClient.MacAddress);
                            if (string.IsNullOrEmpty(firstNumber))
                            {
                                firstNumber = newNumber;
                            }
                            if (!string.IsNullOrEmpty(newNumber) && (firstNumber == newNumber))
                            {
                                sameCount++;
                            }
                            if (sameCount > 5)
                            {
                                base.Service.IncVchNumber(this.FVchtype, AppUtilsClient.MacAddress);
                            }
                            // The first generated number that is not in use ends the loop and is
                            // written to the number field.
                            if (!base.Service.IsRepeatRec("MEN_Pay_Ndx", "number", newNumber, "c", "and vchcode <> " + this.FVchcode.ToString()))
                            {
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            base.Form.BillNumber.Text = newNumber;
                        }
                        else
                        {
                            base.Form.BillNumber.Focus(true);
                            UIUtils.CheckError(true, "编号重复！", new string[0]);
                        }
                        this.CheckGrid();
                        this.SaveBillData();
                    }
                    else if (action == 1)
                    {
                        this.CheckGrid();
                        this.SaveBillData();
                    }
                    else if ((action == 2) || (action == -1))
                    {
                        base.Form.BillNumber.Focus(true);
                    }
                });
                // The save continues only inside the prompt callback, so the synchronous path
                // stops here.
                return;
            }
            this.CheckGrid();
            this.SaveBillData();
        }

        /// <summary>
        /// Checks each row that has an employee. The cashier must not be deleted or classed, and
        /// "00000" skips the class check. It also adds up the amounts paid this time. Rows with a
        /// matching amount of 20 and -20 sum to 0 and are refused like an empty entry.
        /// </summary>
        private bool CheckGrid()
        {
            int num = 0;
            decimal num2 = 0M;
            foreach (IHashObject obj2 in base.Form.Grid.SaveData())
            {
                // Keeps the row index of the last row visited, so the empty-total error selects
                // that row.
                num = obj2.GetValue<int>("__rowIndex", 0);
                string pKey = obj2.GetValue<string>("etypeid");
                if (!string.IsNullOrEmpty(pKey))
                {
                    if (base.Service.Ischeckdel("E", pKey))
                    {
                        base.Form.Grid.Focus();
                        base.Form.Grid.SelectedRowIndex = num;
                        UIUtils.CheckError(true, "收银员【" + obj2.GetValue<string>("pfullname", string.Empty) + "】已经被删除,不能保存！", new string[0]);
                        return false;
                    }
                    if ((pKey != "00000") && base.Service.Ischeckclass("E", pKey))
                    {
                        base.Form.Grid.Focus();
                        base.Form.Grid.SelectedRowIndex = num;
                        UIUtils.CheckError(true, "收银员【" + obj2.GetValue<string>("pfullname", string.Empty) + "】已经被分类,不能保存！", new string[0]);
                        return false;
                    }
                    decimal num4 = CarpaClient.Vch.ClientBillUtils.GetValueForDecimal(obj2, "thistotal", new decimal(0));
                    num2 += num4;
                }
            }
            if (num2 == 0M)
            {
                base.Form.Grid.Focus();
                base.Form.Grid.SelectedRowIndex = num;
                UIUtils.CheckError(true, "请录入本次缴款！", new string[0]);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the header employee and department against deleted and classed records on the
        /// server. It then refuses a grid with no data rows.
        /// </summary>
        private void BaseBeforeCheck()
        {
            if (base.Service.Ischeckdel("E", Convert.ToString(base.Form.Etype.Value)))
            {
                base.Form.Etype.Focus(true);
                UIUtils.CheckError(true, "经手人【" + ((TextEditBase) base.Form.Etype).Text + "】已经被删除,不能保存！", new string[0]);
            }
            if (base.Service.Ischeckclass("E", Convert.ToString(base.Form.Etype.Value)))
            {
                base.Form.Etype.Focus(true);
                UIUtils.CheckError(true, "经手人【" + ((TextEditBase) base.Form.Etype).Text + "】已经被分类,不能保存！", new string[0]);
            }
            if (base.Service.Ischeckdel("D", base.Form.Dtype.Value.ToString()))
            {
                base.Form.Dtype.Focus(true);
                UIUtils.CheckError(true, "部门【" + ((TextEditBase) base.Form.Dtype).Text + "】已经被删除,不能保存！", new string[0]);
            }
            if (base.Service.Ischeckclass("D", base.Form.Dtype.Value.ToString()))
            {
                base.Form.Dtype.Focus(true);
                UIUtils.CheckError(true, "部门【" + ((TextEditBase) base.Form.Dtype).Text + "】已经被分类,不能保存！", new string[0]);
            }
            UIUtils.CheckError(base.Form.Grid.SaveData().Count == 0, "表格无有效数据,不能保存！", new string[0]);
        }

        /// <summary>
        /// Writes a value and its display text into a selector and into the form's data controller,
        /// so bound data matches what is shown. It returns false when there is no control or when
        /// the string forms of the old and new value match, so setting an unchanged value does
        /// nothing.
        /// </summary>
        public bool SetSelectorEdit(GraspXWSelectorEdit edit, object value, string text)
        {
            if (edit == null)
            {
                return false;
            }
            if (Convert.ToString(edit.Value) == Convert.ToString(value))
            {
                return false;
            }
            edit.Value = value;
            edit.Text = text;
            if (edit.DisplayField != null)
            {
                edit.Form.DataController.SetValue(edit.DisplayField, text);
            }
            if (edit.DataField != null)
            {
                edit.Form.DataController.SetValue(edit.DataField, value);
            }
            return true;
        }

        /// <summary>
        /// On close, clears the opener's filter parameter and reloads its grid's current page. The
        /// callback then selects the row index that was selected before.
        /// </summary>
        internal void DoFormClosed(object sender, EventArgs e)
        {
            if (this.ParentAction != null)
            {
                this.ParentAction.PageParams["filter"] = 0;
                int selectedRowIndex = this.ParentAction.Form.FindControl<XWGrid>("Grid").SelectedRowIndex;
                int pageIndex = this.ParentAction.Form.FindControl<XWGrid>("Grid").Pager.PageIndex;
                this.ParentAction.Form.FindControl<XWGrid>("Grid").Pager.RefreshPage(this.ParentAction.Form.FindControl<XWGrid>("Grid").Form.PageParams, pageIndex, delegate {
                    CarpaClient.Common.ReportCommon.SelectOldIndex(this.ParentAction.Form.FindControl<XWGrid>("Grid"), selectedRowIndex);
                });
            }
        }

        /// <summary>
        /// The page that opened this one. It is used only by DoFormClosed to refresh that page's
        /// grid.
        /// </summary>
        public Galbenia.Windows.Controls.PageAction ParentAction { get; set; }

        public BillMenPayAction(BillMenPayForm form) : base(form)
        {
        }

        public BillMenPayAction()
        {
        }

        /// <summary>
        /// Builds the form from its layout file when the page is created without a supplied form.
        /// </summary>
        protected override BillMenPayForm CreateForm()
        {
            return GamlReader.LoadForm<BillMenPayForm>("Bill/OtherBill/BillMenPay.gaml");
        }
    }
}
