/*
 * Drives the editing and saving side of the voucher form. It switches header fields, grid rows and
 * toolbar buttons between editable and locked according to the open state, posting flag, red-word
 * flag and operator permissions, and it wires up key, click and print handlers once the form has
 * loaded. Opening sub-ledger data goes through OpenAssist, which fetches the selected row's
 * subject and checks its flags with IsAssist or IsAssistSpec; SelectAssist then opens a modal
 * window whose Ok handler writes the chosen values back into the row and its labels. Saving runs
 * from doSave, which sets saveMenu, to SaveBillData, which settles billSaveState, validates and
 * stores the draft, and then to AfterSave, which reads saveMenu to decide whether to close,
 * reinitialize or move to another voucher. Most methods share selectindex (a one-based row
 * number), rowEditList (one editable flag per grid row), billOpenState and FSaveButton.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaClient.Report.finance;
using CarpaClient.Utils;
using CarpaClient;
using CarpaClient.Common;
using CarpaServer.AC.Proxy;
using CarpaServer.Common.Proxy;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using System.Windows.Media;
using System.Collections.Generic;

namespace CarpaClient.AC
{
    public partial class HHVoucher : Form                                                                       
    {
        /// <summary>
        /// 设置单据为只读状态或者不为只读状态
        /// </summary>
        /// <param name="areadonly"></param>
        public void SetReadOnly(bool areadonly)
        {
            // Header controls follow the flag directly, and grid rows are handled next through
            // rowEditList. SetReadOnly(false) therefore first unlocks every row, and the block
            // below may then relock some of them.
            cbxVoucherChr.IsEnabled = !areadonly;
            FlowNo.IsReadOnly = areadonly;
            BillDate.IsEnabled = !areadonly;
            FComment.IsReadOnly = areadonly;
            AttachfileCount.IsReadOnly = areadonly;

            MainGridSetReadOnly(areadonly);

            //进行误差调整行的处理
            if (!gridisreadonly && SysCon.GetSysCon(72) && ndxRec.fromVchcode != 0)
            {
                // This loop only changes anything when unlocking: after SetReadOnly(true) every
                // rowEditList entry is already false, so the rowEditList[i] == true test fails for
                // all rows. It reads rowEditList[i] for each GridDataList index, so rowEditList
                // must hold at least as many entries as the grid data. FindSelectorContrl uses
                // one-based rows, hence i + 1.
                for (int i = 0; i < GridDataList.Count; i++)
                {
                    IHashObject rowdata = (IHashObject)GridDataList[i];
                    // A row is locked when it has a subject, is still editable, and the cached
                    // ftype record for that subject has isstock equal to "1". For example, row 0
                    // with such a subject ends with rowEditList[0] false and the comment and
                    // usercode selectors of row 1 read-only.
                    if (((rowdata.GetValue<string>("ftypeid", "")) != "") && rowEditList[i] == true && AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", rowdata["ftypeid"].ToString(), "isstock").ToString() == "1")
                    {
                        rowEditList[i] = false;
                        FindSelectorContrl("comment", i + 1).IsReadOnly = true;
                        FindSelectorContrl("usercode", i + 1).IsReadOnly = true;
                    }
                }
            }
        }
        /// <summary>
        /// 设置grid为只读状态或者不为只读状态
        /// </summary>
        /// <param name="areadonly"></param>
        public void MainGridSetReadOnly(bool areadonly)
        {
            // Sets every row's editable flag to the inverse of the argument; the loop count comes
            // from rowEditList itself, not from GridDataList.
            for (int i = 0; i < rowEditList.Count; i++)
            {
                rowEditList[i] = !areadonly;
            }
        }

        /// <summary>
        /// 设置按钮为只读或者不为只读状态
        /// </summary>
        /// <param name="areadonly"></param>
        public void ButtonReadOnly(bool areadonly)
        {
            // Every button starts enabled and each later rule can only disable it, except the
            // FSaveButton check at the end, which re-enables save regardless of everything before
            // it. Reordering these blocks changes the outcome.
            btnMarkError.IsEnabled = true;
            CashMoney.IsEnabled = true;
            VaildataSave.IsEnabled = true;
            btnAudited.IsEnabled = true;
            btnSignature.IsEnabled = true;
            btnPostAccount.IsEnabled = true;
            // A voucher opened for reading, or one already posted (isCharged 1), loses mark-error,
            // save, audit, signature and post. The cash balance button stays enabled in both
            // cases.
            if (billOpenState == BillOpenState.Read)
            {
                btnMarkError.IsEnabled = false;
                VaildataSave.IsEnabled = false;
                btnAudited.IsEnabled = false;
                btnSignature.IsEnabled = false;
                btnPostAccount.IsEnabled = false;
            }
            if (ndxRec.isCharged == 1)
            {
                btnMarkError.IsEnabled = false;
                VaildataSave.IsEnabled = false;
                btnAudited.IsEnabled = false;
                btnSignature.IsEnabled = false;
                btnPostAccount.IsEnabled = false;
            }
            if (areadonly && VaildataSave.IsEnabled)
            {
                VaildataSave.IsEnabled = false;
            }

            //1. 在【出纳平衡】管理窗口,点行操作的平衡, 可以打开凭证进行 修改操作;
            //ERP中有开关参数控制：当通过现金平衡按钮进来时，不显示现金平衡按钮。
            if (CashMoney.IsEnabled && !string.IsNullOrEmpty(this.PageParams.GetValue<string>("NoCashPrepare")) && this.PageParams.GetValue<int>("NoCashPrepare", 0) == 1)
            { CashMoney.IsEnabled = false; }

            // Operator permissions: without the audited-level right on voucher operation, save is
            // disabled; without it on mark-error, the mark-error button is disabled.
            if (!LimitUtils.Limit((int)OperatorItem.OP_AC_VCH_OPERATOR, OperatorLimit.Audited))
            {
                VaildataSave.IsEnabled = false;
            }
            if (!LimitUtils.Limit((int)OperatorItem.OP_AC_VCH_ERROR, OperatorLimit.Audited))
            {
                btnMarkError.IsEnabled = false;
            }

            // A red-word voucher (redWord "T") can never be marked as an error from this form.
            if (ndxRec.redWord == "T")
            {
                btnMarkError.IsEnabled = false;
            }

            // The right needed for the post button depends on the current state: a posted voucher
            // needs the undo-posting right, and an unposted one needs the posting right.
            if (ndxRec.isCharged == 1)
            {
                if (!LimitUtils.Limit((int)OperatorItem.OP_AC_BILL_POST_UNDO, OperatorLimit.Audited))
                {
                    btnPostAccount.IsEnabled = false;
                }
            }
            else
            {
                if (!LimitUtils.Limit((int)OperatorItem.OP_AC_BILL_POST, OperatorLimit.Audited))
                {
                    btnPostAccount.IsEnabled = false;
                }
            }
            
            // The source button needs both a source voucher code and the page parameter
            // NoSourceBill equal to exactly "0"; a missing parameter defaults to "" and keeps the
            // button disabled. Source vouchers of type 167 to 171 never enable it.
            Source.IsEnabled = (ndxRec.fromVchcode != 0 && this.PageParams.GetValue<string>("NoSourceBill", "") == "0");
            if (Source.IsEnabled)
            {
                if (ndxRec.fromVchtype == 167 || ndxRec.fromVchtype == 168 || ndxRec.fromVchtype == 169 ||
                ndxRec.fromVchtype == 170 || ndxRec.fromVchtype == 171)
                {
                    Source.IsEnabled = false;
                }
            }
            // Applied last so that FSaveButton overrides every earlier rule: with billOpenState
            // Read and FSaveButton true, save ends enabled.
            if (FSaveButton)
            {
                VaildataSave.IsEnabled = true;
            }
        }

        #region 设置页面常用函数

        public override void Initialize()
        {
            // Base initialization and the width setup run before styling. Event handlers are
            // attached only in the Loaded callback, so none of them fire during initialization.
            base.Initialize();
            UIOperator();

            this.lbFlagName.FontFamily = new FontFamily("@宋体");
            this.lbFlagName.TextColor = "Red";
            this.thTitle.FontFamily = new FontFamily("@宋体");
            this.thTitle.FontSize = 20;
            this.thTitle.HorizontalAlignment = HorizontalAlignment.Center;
            this.Loaded += (sender, e) =>
            {
                this.Closing += HHVoucher_Closing;
                this.cbxVoucherChr.Change += cbxVoucherChrChange;
                this.BillDate.Change += BillDate_Change;
                this.ticketdate.Click += ticketdate_Click;
                this.btype.Click += btype_Click;
                this.dtype.Click += dtype_Click;
                this.etype.Click += etype_Click;
                this.ticket.Click += ticket_Click;
                this.KeyF1.Execute += DoKeyF1; 
                this.KeyF8.Execute += DoKeyF8;
                this.KeyF9.Execute += DoKeyF9;
                this.KeyF11.Execute += DoKeyF11;
                this.KeyCtrlShiftN.Execute += DoCtrlShiftN;
                this.KeyCtrlShiftL.Execute += DoCtrlShiftL;
                this.KeyIns.Execute += DoKeyIns;
                this.KeyCtrlDel.Execute += DoKeyCtrlDel;
            };
            // The print action is cast to ReportAction, which obtains the master data and the
            // detail list through these two handlers. Access is then limited to browse level on
            // voucher operation.
            ReportAction printAction = (this.Print.Action as ReportAction);
            printAction.GetMasterData += DoPrintReportGetMasterData;
            printAction.InitDetailList += doInitDetailList;
            limit.Value = (int)OperatorItem.OP_AC_VCH_OPERATOR;
            limittype.Value = OperatorLimit.Browse;
        }

        /// <summary>
        /// 界面UI操作
        /// </summary>
        private void UIOperator()
        {
            //数据加载框架宽度和整个UI框架界面宽度是相同的
            this.SpecialtyUIStack.Width = this.StackPanelWidth = (double)WebClientCommon.Utils.HTMLHelper.RunScript("screen.width") - 50;
            // Both containers are sized to the browser's screen width minus 50, read by running a
            // script in the host page; a 1920-pixel screen gives 1870.
            this.SpecialtyUIBorder.Width = this.StackPanelWidth = (double)WebClientCommon.Utils.HTMLHelper.RunScript("screen.width") - 50;

            // A capital voucher overrides that with a fixed width of 970 for the stack and the
            // form and hides the Left and Right panels; the border keeps the screen-based width.
            if (this.PageParams.ContainsKey("vouchertype") && this.PageParams.GetValue<string>("vouchertype", "").Equals("capital"))
            {
                this.isCapitalVoucher = true;

                this.SpecialtyUIStack.Width = this.StackPanelWidth = 970;
                this.Width = 970;
                this.Left.IsVisible = false;
                this.Right.IsVisible = false;
            }
        }
        #endregion

        public void doAccount(object sender, EventArgs e)
        {
            // An empty specObj means any sub-ledger flag on the subject is enough to open the
            // window.
            this.OpenAssist("");
        }
        /// <summary>
        /// 打开辅助项窗口
        /// </summary>
        public void OpenAssist(string specObj)
        {
            IHashObject data = new HashObject();
            // selectindex is one-based, so 0 (no row selected) gives -1 and nothing happens.
            int rowIndex = selectindex - 1;
            if (rowIndex < 0)
            {
                return;
            }
            data = this.GridDataList[rowIndex] as IHashObject;
            // ContainsValue returns true for a missing row or for a row without an ftypeid key, so
            // such rows are skipped.
            if (this.ContainsValue(data))
            {
                return;
            }

            // The subject's sub-ledger flags are fetched from the server for this one ftypeid; an
            // unknown subject returns an empty list and stops here.
            string ftypeid = data.GetValue<string>("ftypeid", "");
            //获取数据
            IList typeData = Service.GetVoucherTypeData("FTYPE_INFO_ONE", ftypeid, "", "");
            if (typeData.Count == 0)
            {
                return;
            }

            //验证当前科目是否显示指定
            if (specObj != "")
            {
                // typeData[0] is there, as an empty result returned above. With a specObj given,
                // the window opens only if the subject carries that specific sub-ledger.
                if (!IsAssistSpec(ftypeid, specObj, (IHashObject)typeData[0]))
                {
                    return;
                }
            }

            // The row's own ftypeid is passed as oldFtypeid, so SelectAssist takes the branch that
            // carries the row's existing sub-ledger values into the window.
            if (this.IsAssist(ftypeid, (IHashObject)typeData[0]))
            {
                this.SelectAssist(data, ftypeid, specObj);
            }
        }
        /// <summary>
        /// 判断记录是否为空
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        private bool ContainsValue(IHashObject data)
        {
            // Returns true when data is null or lacks the ftypeid key, and false otherwise. It
            // tests only whether the key is present, so a row whose ftypeid is "" still returns
            // false.
            return data == null ? true : !data.ContainsKey("ftypeid") ? true : false;
        }

        /// <summary>
        /// 判断是否符合指定条件
        /// </summary>
        /// <param name="ftypeid"></param>
        /// <param name="specObj"></param>
        /// <returns></returns>
        public bool IsAssistSpec(string ftypeid, string specObj, IHashObject data)
        {
            // Matches specObj against four names without regard to case, each tied to one flag in
            // the subject record: Btype to isbtype, Dtype to isdtype, Etype to isetype, and both
            // Ticket and TicketDate to isbank. For example, specObj "ticketdate" with isbank 1
            // returns true. An empty ftypeid, any other name, or a flag not equal to 1 returns
            // false.
            bool flag = false;
            if (ftypeid == "")
            {
                return flag;
            }
            if (specObj.ToUpper() == "Btype".ToUpper())
            {
                if (data.GetValue<int>("isbtype", 0) == 1)
                {
                    return true;
                }
            }

            if (specObj.ToUpper() == "Dtype".ToUpper())
            {
                if (data.GetValue<int>("isdtype", 0) == 1)
                {
                    return true;
                }
            }

            if (specObj.ToUpper() == "Etype".ToUpper())
            {
                if (data.GetValue<int>("isetype", 0) == 1)
                {
                    return true;
                }
            }

            if (specObj.ToUpper() == "Ticket".ToUpper() || specObj.ToUpper() == "TicketDate".ToUpper())
            {
                if (data.GetValue<int>("isbank", 0) == 1)
                {
                    return true;
                }
            }
            return flag;
        }

        /// <summary>
        /// 判断科目是否有辅助项
        /// </summary>
        /// <param name="ftypeid"></param>
        /// <returns></returns>
        public bool IsAssist(string ftypeid, IHashObject data)
        {
            // True when any of isbtype, isdtype, isetype or isbank is 1. False for an empty
            // ftypeid or when none of the flags is set; missing flags default to 0.
            bool flag = false;
            if (ftypeid == "")
            {
                return flag;
            }

            if (data.GetValue<int>("isbtype", 0) == 1 || data.GetValue<int>("isdtype", 0) == 1 || data.GetValue<int>("isetype", 0) == 1 || data.GetValue<int>("isbank", 0) == 1)
            {
                return true;
            }

            return flag;
        }

        /// <summary>
        /// 调用辅助项窗口
        /// </summary>
        /// <param name="data"></param>
        /// <param name="oldFtypeid"></param>
        /// <param name="specObj"></param>
        public void SelectAssist(IHashObject data, string oldFtypeid, string specObj)
        {
            string ftypeid = data.GetValue<string>("ftypeid", "");
            IHashObject param = new HashObject();
            param["specobj"] = specObj;
            // rowedit tells the window whether values may be changed. It is 1 when the selected
            // row is editable, or when FSaveButton is set even though the row is locked, and 0
            // otherwise. The lookup assumes selectindex is at least 1, which OpenAssist checks
            // first.
            param["rowedit"] = 0;
            if (rowEditList[this.selectindex - 1])
            {
                param["rowedit"] = 1;
            }
            if (param.GetValue<int>("rowedit", 0) == 0 && this.FSaveButton)
            {
                param["rowedit"] = 1;
            }
            param["ftypeid"] = ftypeid;
            //科目不同,清除辅助核算数据
            if (ftypeid == oldFtypeid)
            {
                // When the subject is unchanged, the row's current six values are passed in so the
                // window opens pre-filled.
                param["btypeid"] = data.GetValue<string>("btypeid", "");
                param["dtypeid"] = data.GetValue<string>("dtypeid", "");
                param["etypeid"] = data.GetValue<string>("etypeid", "");
                param["stypeid"] = data.GetValue<string>("stypeid", "");
                param["ticket"] = data.GetValue<string>("ticket", "");
                param["ticketdate"] = data.GetValue<string>("ticketdate", "");
            }
            else
            {
                param["btypeid"] = "";
                param["dtypeid"] = "";
                param["etypeid"] = "";
                param["stypeid"] = "";
                param["ticket"] = "";
                param["ticketdate"] = "";
            }

            VoucherAssistAction action = new VoucherAssistAction();
            action.PageParams = param;
            action.ExecuteModal();

            action.Form.Ok += (csender, ce) =>
            {
                // The target row is looked up again from selectindex when Ok fires. The values
                // therefore go to whichever row is selected at that moment, and nothing is written
                // if no row is selected.
                int rowIndex = selectindex - 1;

                if (rowIndex < 0)
                {
                    return;
                }

                IHashObject targetdata = this.GridDataList[rowIndex] as IHashObject;

                // The window returns its choices in the same PageParams object. Each id is stored
                // in the row and, when it is not empty, its full name is read from the base-info
                // cache for the matching label.
                param = action.PageParams;

                string btypeid = param.GetValue<string>("btypeid", "");               //单位

                targetdata["btypeid"] = btypeid;
                this.btype.Text = string.IsNullOrEmpty(btypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("btype", btypeid, "bfullname").ToString();

                string etypeid = param.GetValue<string>("etypeid", "");                  //职员
                targetdata["etypeid"] = etypeid;
                this.etype.Text = string.IsNullOrEmpty(etypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("etype", etypeid, "efullname").ToString();

                string dtypeid = param.GetValue<string>("dtypeid", "");                   //部门
                targetdata["dtypeid"] = dtypeid;
                this.dtype.Text = string.IsNullOrEmpty(dtypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("dtype", dtypeid, "dfullname").ToString();

                string stypeid = param.GetValue<string>("stypeid", "");             //项目
                targetdata["stypeid"] = stypeid;
                // The project name has no label of its own; it is used below as a prefix on the
                // ticket label.
                string stype = string.IsNullOrEmpty(stypeid) ? "" : AppUtilsClient.GetBaseInfoCacheKeyValue("stype", stypeid, "sfullname").ToString();

                string Ticket = param.GetValue<string>("ticket", "");               //票据
                targetdata["ticket"] = Ticket;
                // Tickets longer than 15 characters are cut, so a 20-character ticket shows its
                // first 15 characters plus "...". With a project name P, the label reads "P:"
                // followed by that text.
                string Ticket1 = Ticket.Length > 15 ? Ticket.Substring(0, 15) + "..." : Ticket;
                this.ticket.Text = stype == "" ? Ticket1 : stype + ":" + Ticket1;
                this.ticket.TextColor = "blue";

                string ticketdate = param.GetValue<string>("ticketdate", "");           //票据日期
                targetdata["ticketdate"] = ticketdate;
                // A non-empty ticket date is parsed with DateTime.Parse and shown as yyyy-MM-dd,
                // so a stored value with a time of day shows only the date part.
                this.ticketdate.Text = ticketdate == "" ? "" : DateTime.Parse(ticketdate).ToString("yyyy-MM-dd");
            };
        }

        /// <summary>
        /// 标错
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doMarkError(object sender, EventArgs e)
        {
            int result = 0;
            string message = "";
            #region 判断操作员的标错权限
            // E marks the voucher as an error. When it is already marked (isError 1), the
            // operation becomes NE, which removes the mark. The permission check runs before
            // either.
            string sOperateType = "E";
            LimitUtils.Limit((int)OperatorItem.OP_AC_VCH_ERROR, OperatorLimit.Audited, 1);
            if (ndxRec.isError == 1)
            {
                sOperateType = "NE";
            }
            #endregion
            //更新数据
            UIUtils.CheckError(vchcode == 0, "数据还没保存！");

            //出纳平衡开关 
            //alt+e 标错判断： 如果是 标错操作，并且出纳平衡开关为开，
            //1、如果当前流水记录被平衡，则弹出提示：“标错将删除凭证流量分配数据，是否继续？”
            //选择“是”，继续按原流程标错处理，同时把冲销凭证清空处理，其影响【出纳平衡】，【现金流量明细表】，
            //选择“否”，取消标错

            if (sOperateType == "E")
            {
                // Only marking, not unmarking, a voucher that has cash-flow allocation data asks
                // for confirmation. The method returns at once, and the marking, reload and log
                // happen inside the callback only if the user agrees.
                if (Service.IsExistCashrunFNdx(vchcode))
                {
                    string sMsg = "标错将删除凭证流量分配数据，是否继续？";
                    CarpaClient.GraspMessageBox.Confirm(sMsg, ok =>
                    {
                        if (!ok)
                            return;
                        //标错
                        result = DealData(sOperateType, vchcode, ref message);
                        // A negative result with a message reports that message. The bill is then
                        // reloaded and the action logged; inside this branch the log label is
                        // always the marking one.
                        UIUtils.CheckError(result < 0 && message != ""
                            , message);
                        LoadBillData();
                        BusinessComm.WriteLog(this.Title
                                    , sOperateType == "E" ? "标错:" : "取消标错:"
                                    , GetLogComment(), vchcode);
                    });

                    return;
                }
                else
                {
                    //标错
                    result = DealData(sOperateType, vchcode, ref message);
                    UIUtils.CheckError(result < 0 && message != ""
                      , message);
                    LoadBillData();
                    BusinessComm.WriteLog(this.Title
                              , sOperateType == "E" ? "标错:" : "取消标错:"
                              , GetLogComment(), vchcode);
                    return;
                }
            }


            // Reached only for NE, since both E paths return above, so removing a mark needs no
            // confirmation.
            result = DealData(sOperateType, vchcode, ref message);
            UIUtils.CheckError(result < 0 && message != ""
              , message);
            LoadBillData();
            BusinessComm.WriteLog(this.Title
                      , sOperateType == "E" ? "标错:" : "取消标错:"
                      , GetLogComment(), vchcode);
        }

        /// <summary>
        /// 现金平衡
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doCashMoney(object sender, EventArgs e)
        {
            // The cash balancing right at new/modify level, a saved voucher (non-zero vchcode) and
            // the server's confirmation that the bill still exists are all checked before the
            // window opens.
            LimitUtils.Limit((int)OperatorItem.OP_AC_CASH_PREPARE, OperatorLimit.NewModify, 1);
            //更新数据
            UIUtils.CheckError(vchcode == 0, "数据还没保存！");


            //更新数据
            UIUtils.CheckError(!Service.IsHasBill(vchcode), "该凭证不存在或已被删除！");


            //是否有现金流量科目
            bool isHasCashStream = false;
            string tmpFtypeid;

            // Scans the grid rows for the first subject whose cached iscashflow value is "1" and
            // stops there; rows without a subject are skipped. If none is found, the check below
            // reports that there is no cash-flow subject.
            foreach (IHashObject item in GridDataList)
            {
                tmpFtypeid = item.GetValue<string>("ftypeid", "");
                if (!string.IsNullOrEmpty(tmpFtypeid))
                    if (AppUtilsClient.GetBaseInfoCacheKeyValue("ftype", tmpFtypeid, "iscashflow").ToString() == "1")
                    {
                        isHasCashStream = true;
                        break;
                    }
            }

            UIUtils.CheckError(!isHasCashStream, "没有现金流量科目！");

            // The cash balancing window opens in single-voucher mode for this vchcode, with the
            // current user as operator, empty start and end dates, and chk set to 1.
            uCashPrepareAction options = new uCashPrepareAction();
            //拼接参数
            options.PageParams["SingeCashPrePare"] = 1; //单个出纳平衡
            //传入登录操作员
            options.PageParams["operator"] = UserInfo.UserID;//
            options.PageParams["datestart"] = string.Empty;
            options.PageParams["dateend"] = string.Empty;
            //传入是否按审核筛选
            options.PageParams["chk"] = 1;//


            //传入凭证号
            options.PageParams["vchcode"] = vchcode;
            options.ExecuteMDI();
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void doSave(object sender, EventArgs e)
        {
            // saveMenu = button makes AfterSave later choose between starting a new voucher and
            // closing. A voucher opened for reading returns before any save.
            saveMenu = SaveEnmu.button;
            LimitUtils.Limit((int)OperatorItem.OP_AC_VCH_OPERATOR, OperatorLimit.Audited, 1);
            if (this.billOpenState == BillOpenState.Read)
                return;

            if (this.VaildataSave.CanFocus == true)
            {
                this.VaildataSave.Focus();
            }
            // isPrint true is passed on to CheckData through SaveBillData.
            this.SaveBillData(BillSaveState.Save, true);//保存操作
        }

        /// <summary>
        /// 判断保存后执行动作
        /// </summary>
        /// <param name="temp"></param>
        /// <param name="e"></param>
        public void AfterSave(int temp = 0, BusinessReportInterceptorCheckReportEventArgs e = null)
        {

            // Each saveMenu value decides what follows a save. Save-and-exit closes. The button
            // path starts a fresh voucher when system setting 21 is on and the voucher was being
            // added; otherwise it lowers the window count and closes.
            if (saveMenu == SaveEnmu.saveAndExit)
            {
                base.Close(true);
            }
            else if (saveMenu == SaveEnmu.button)
            {
                //判断保存后执行动作
                if (SysCon.GetSysCon(21) && billOpenState == BillOpenState.Add)
                {
                    InitForm(false);
                }
                else
                {
                    //替换新建、修改
                    SystemDefine.WinMaxCount--;
                    //保存成功关闭页面
                    base.Close(true);
                }
            }
            else if (saveMenu == SaveEnmu.leftOrRight)
            {
                //如果是新增凭证 保存成功之后左右的时候需要晋升为修改状态
                if (billOpenState != BillOpenState.Read)
                {
                    // Moving left or right: a voucher not opened for reading gets bosstate Read,
                    // temp becomes the vchcode to load, and InitForm(false) loads it. For example,
                    // saving and then moving to voucher 1205 passes temp 1205.
                    this.PageParams["bosstate"] = BillOpenState.Read;
                }
                this.PageParams["vchcode"] = temp;
                //如果上下切换，保存之后直接执行切换的操作
                this.InitForm(false);

            }
            else
            {
                // Any other saveMenu value first runs the pending report when e is given. It then
                // starts a new voucher if setting 21 is on and the voucher was not opened for
                // modifying; otherwise it closes. This branch tests Modify, while the button
                // branch tests Add.
                if (e != null)
                {
                    e.DoReport();
                }
                //保存后执行动作设置打印以后  不再弹事后再录  修改再录两个界面  只保留打印界面
                //事后再录
                if (SysCon.GetSysCon(21) && billOpenState != BillOpenState.Modify)
                {
                    InitForm(false);
                }
                else
                {
                    base.Close(true);
                }
            }
        }

        #region 保存方法；传入参数决定保存步骤（保存，保存退出，保存打印...）
        /// <summary>
        /// 保存方法；传入参数决定保存步骤（保存，保存退出，保存打印...）
        /// </summary>
        /// <param name="state"></param>
        public bool SaveBillData(BillSaveState state, bool isPrint = false, int temp = 0, BusinessReportInterceptorCheckReportEventArgs e = null)
        {
            // Three early exits treat the voucher as unmodified and go straight to AfterSave,
            // returning true: opened for reading, save button disabled, or an Add voucher whose
            // current state is Red.
            bool isSuccess = false;
            if (this.billOpenState == BillOpenState.Read)//若是不能修改状态
            {
                this.billSaveState = BillSaveState.NotModify;
                this.AfterSave(temp, e);
                return true;
            }


            if (!VaildataSave.IsEnabled) //若是保存按钮不能操作
            {
                this.billSaveState = BillSaveState.NotModify;
                this.AfterSave(temp, e);
                return true;
            }

            //判断标错状态和凭证打开状态，若是标错操作并且凭证打开状态为新增状态则不用保存退出
            if(billOpenState == BillOpenState.Add &&  billCurrState == BillCurrentState.Red)
            {
                this.billSaveState = BillSaveState.NotModify;
                this.AfterSave(temp, e);
                return true;
            }

            //根据传入的参数判断保存步骤
            if (this.billOpenState == BillOpenState.Edit && this.billSaveState == BillSaveState.None)
            {
                // An Edit voucher whose billSaveState is still None is switched to Modify whatever
                // state was requested. It therefore reaches AfterSave below without CheckData or
                // SaveToDraft.
                this.billSaveState = BillSaveState.Modify;
            }
            else if (state == BillSaveState.CheckModify)    //执行上/下张凭证提醒
            {
                // The prompt is asynchronous: this call returns false at once, and the answer
                // re-enters SaveBillData with Save or NotModify. FExecPreNext 1 offers yes/no
                // wording; otherwise the choice is save or discard. Any other result does nothing.
                // The re-entered call is not given e, so it receives null.
                if (this.FExecPreNext == 1)
                {
                    GraspMessageBox.Ask("当前凭证已修改，是否保存？", "提示", new string[] { "是(Y)", "否(N)" }, CarpaClient.MsgBoxTypeEnum.MbQustion, 0, true, results =>
                    {
                        if (results == 0)
                        {
                            this.billSaveState = BillSaveState.Save;
                            this.SaveBillData(this.billSaveState, isPrint, temp);
                        }
                        else if (results == 1)
                        {
                            this.billSaveState = BillSaveState.NotModify;
                            this.SaveBillData(this.billSaveState, isPrint, temp);
                        }
                    });
                    return false;
                }
                else
                {
                    GraspMessageBox.Ask("请选择对本凭证的处理，按《ESC》键放弃本次处理！", "提示", new string[] { "保存单据(S)", "废弃退出(C)" }, CarpaClient.MsgBoxTypeEnum.MbQustion, 0, true, resul =>
                    {
                        if (resul == 0)
                        {
                            this.billSaveState = BillSaveState.Save;
                            this.SaveBillData(this.billSaveState, isPrint, temp);
                        }
                        else if (resul == 1)
                        {
                            this.billSaveState = BillSaveState.NotModify;
                            this.SaveBillData(this.billSaveState, isPrint, temp);
                        }
                    });
                    return false;
                }
            }
            else if (state == BillSaveState.Modify)
            {
                this.billSaveState = BillSaveState.Modify;
            }
            else if (state == BillSaveState.Save)
            {
                this.billSaveState = BillSaveState.Save;
            }
            else
            {
                // Any other requested state lands here, including NotModify from the prompts
                // above: AfterSave runs and false is returned. For example, answering No runs
                // SaveBillData(NotModify), which calls AfterSave and returns false.
                this.AfterSave(temp, e);
                return isSuccess;
            }

            if (this.billSaveState == BillSaveState.Modify)    //若是修改资料后不保存直接退出
            {
                this.AfterSave(temp, e);
                return true;
            }
            else if (this.billSaveState == BillSaveState.Save)
            {
                //检查数据
                if (!CheckData(isPrint, temp))
                {
                    return false;
                }

                //保存单据
                if (!SaveToDraft())
                {
                    return false;
                }
                BusinessComm.WriteLog(this.Title, "保存", GetLogComment(), vchcode);

                //判断保存后执行动作
                this.AfterSave(temp, e);
                return true;
            }
            else if (this.billSaveState == BillSaveState.NotModify)
            {
                //判断保存后执行动作
                this.AfterSave(temp, e);
                return true;
            }

            return isSuccess;
        }
        #endregion
    }
}
