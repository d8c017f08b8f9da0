/*
 * Handles the bill-center page's events. Initialize narrows the bill-type selector with an SQL
 * filter built from server context and the BillCenterType page parameter. The grid handlers check
 * the checked or current rows and then call the service proxy to delete, copy, convert, reverse,
 * or edit a comment or summary, refreshing the grid's pager when results come back. Batch posting
 * is a chain rather than a loop: BatchSettled resets the loopIndex field and the shared AppUtils
 * pass counters, OpenForm opens the posting form for one checked row, and each form's Closed event
 * calls AfterFormClose, which opens the next form or reports the totals. Most service calls return
 * through callbacks, so the follow-up work of each handler runs inside those delegates.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient.Selector;
using CarpaServer.BillCenter.Proxy;
namespace CarpaClient.BillCenter
{
    /// <summary>
    /// Form Action 类，程序中所有事件响应都应该在此类中定义
    /// </summary>
    public class BillCenterAction : PageAction<BillCenterForm, BillCenterServiceProxy>
    {
        /// <summary>
        /// 批量过账时用于控制循环次数
        /// </summary>
        private int loopIndex;

        /// <summary>
        /// 指定初始化时执行的工作或加载数据
        /// </summary>
        public override void Initialize()
        {
            // Base initialization runs before the selector changes below, which read Form controls
            // and ServerContext.
            base.Initialize();

            // Default exclusion list for the bill-type selector, held as an SQL WHERE fragment.
            // The trailing {0} is filled later by string.Format with either extra comma-led codes
            // or nothing, so the list stays well-formed in both cases. For example, "...228{0})"
            // formatted with ",224,232,230" gives "...228,224,232,230)".
            string billTypeFilter = "and vchtype NOT IN (7,8,211,221,223,70,210,130,131,101,13,200,201,213,250,228{0})";

            // When ServerContext's BranchIsEnabled flag is false, the wider list replaces the
            // default. It keeps the same {0} placeholder, so the formatting below works for either
            // list. The cast expects the key to hold a bool.
            if (!(bool)ServerContext["BranchIsEnabled"])//非连锁版中这些单据不做
            {
                billTypeFilter = "and vchtype NOT IN (150,7,8,211,221,222,223,230,70,210,130,131,101,13,200,201,228,6,7,34,170,212,213,214,215,218,250,100{0})";
            }

            //修改过滤搜索方式
            IList sBtypeChangeSet = new List<IHashObject>();
            // Each entry pairs a parent control id with a select type for the sBtype selector. One
            // entry targets the parent id "00004" and the other the "default" id. Both go to
            // SelectorUtils in a single change set.
            sBtypeChangeSet.Add(new HashObject(new String[] { "parentcontrolid", "selecttype" },
                new Object[] { "00004", "96" }));
            sBtypeChangeSet.Add(new HashObject(new String[] { "parentcontrolid", "selecttype" },
                new Object[] { "default", "15" }));
            SelectorUtils.ChangeSetByParentControlId(Form.sBtype, sBtypeChangeSet);//添加其他法人业务伙伴

            // BillCenterType 0 is the draft view, and it is also the fallback when the parameter
            // is absent. Operators for whom AppUtils.IsJmOperator is true get three more codes
            // appended in either view. In the draft view, the edtInputNo1 field is enabled only
            // with the YWCG_CKTRCG permission.
            if ((int)PageParams.GetValue<int>("BillCenterType", 0) == 0)
            {
                //只在业务草稿中显示调价单
                if (AppUtils.IsJmOperator)
                    billTypeFilter = string.Format(billTypeFilter, ",224,232,230,78,84,85");
                else
                    billTypeFilter = string.Format(billTypeFilter, ",224,232,230");


                //显示参考单据
                Form.edtInputNo1.IsEnabled = (bool)ServerContext["YWCG_CKTRCG"];

            }
            else
            {
                // Outside the draft view, operators who are not Jm operators get an empty string
                // for {0}, which leaves the base list unchanged.
                if (AppUtils.IsJmOperator)
                    billTypeFilter = string.Format(billTypeFilter, ",224,78,84,85");
                else
                    billTypeFilter = string.Format(billTypeFilter, "");
            }

            //改造进销存单据类型选择器中的数据源
            SelectorUtils.SetSelectorSqlForWhere(Form.sVtype, billTypeFilter);

        }

        #region 以下是系统自动绑定事件的处理代码

        /// <summary>
        /// 绑定的事件处理方法，对应的事件为"点击"，对应的控件为"btnSearch"，method=ShowData
        /// 方法的具体描述为：
        /// 
        /// </summary>
        internal void ShowData(object sender, System.EventArgs e)
        {
            // Both dates must be set and in order before a query is sent. Each failed check shows
            // its own message and returns without touching the grid.
            if (Form.startdate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置开始日期！");
                return;
            }
            if (Form.enddate.Value == null)
            {
                Galbenia.Windows.Common.MessageBox.Show("请正确设置结束日期！");
                return;
            }
            if (Convert.ToDateTime(Form.startdate.Value) > Convert.ToDateTime(Form.enddate.Value))
            {
                MessageBox.Show("开始日期不能大于结束日期！");
                return;
            }

            // The query parameters start from the form's saved control values. The page type, the
            // two dates as strings and the operator id are added on top.
            IHashObject changeInfo = Form.SaveData().Clone();
            changeInfo["BillCenterType"] = (int)PageParams["BillCenterType"];
            changeInfo["StartDate"] = Form.startdate.Value.ToString();
            changeInfo["Enddate"] = Form.enddate.Value.ToString();

            // Each view sets lcbBillState its own way: -1 for drafts (0), or the selected index of
            // Filter1 (view 1) or Filter2 (view 2). Views 0 and 1 also blank edtInputNo2 to
            // edtInputNo5, while view 2 keeps what the form saved. Any other view value leaves all
            // of these as SaveData produced them.
            switch (Convert.ToInt32(PageParams["BillCenterType"]))
            {
                case 0:
                    changeInfo["lcbBillState"] = -1;
                    changeInfo["edtInputNo2"] = "";
                    changeInfo["edtInputNo3"] = "";
                    changeInfo["edtInputNo4"] = "";
                    changeInfo["edtInputNo5"] = "";
                    break;
                case 1:
                    changeInfo["lcbBillState"] = Form.Filter1.SelectedIndex;
                    changeInfo["edtInputNo2"] = "";
                    changeInfo["edtInputNo3"] = "";
                    changeInfo["edtInputNo4"] = "";
                    changeInfo["edtInputNo5"] = "";
                    break;
                case 2:
                    changeInfo["lcbBillState"] = Form.Filter2.SelectedIndex;
                    break;
            }

            // An empty bill-type selection is sent as the number 0 instead of an empty string.
            if (changeInfo["vtypeid"].ToString() == "")
                changeInfo["vtypeid"] = 0;

            changeInfo["CurrOperatorID"] = AppUtils.UserID;
            // The full parameter set, including CurrOperatorID, goes to the grid pager in one
            // Refresh call.
            Form.GetControl<DataGrid>("grid").Pager.Refresh(changeInfo);
        }

        /// <summary>
        /// 删除
        /// </summary>
        internal void DeleteBill(object sender, System.EventArgs e)
        {
            // With no rows loaded nothing happens. With rows loaded but none checked, a prompt
            // asks for a selection.
            if (this.Form.grid.RecordCount < 1)
            {
                return;
            }
            IList SelectedItems = this.Form.grid.SelectedItems;
            if (SelectedItems.Count < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先勾选需要删除的单据！");
            }
            else
            {
                // The confirmation lists at most ten bills, one "name:number" line each. At the
                // eleventh bill a single ellipsis is appended and the loop stops, so 15 checked
                // bills show 10 lines plus the ellipsis.
                String confirMsg = "";
                int iCount = 0;
                foreach (IHashObject rowData in SelectedItems)
                {
                    if (iCount == 10)
                    {
                        confirMsg += "······";
                        break;
                    }
                    confirMsg += rowData.GetValue<String>("vchname") + ":" + rowData.GetValue<String>("number") + "\n";
                    iCount++;
                }


                Galbenia.Windows.Common.MessageBox.Confirm("您确定要删除以下草稿吗：\n" + confirMsg,
                    delegate(bool value)
                    {
                        if (value)
                        {
                            // The last checked row's vchcode decides when to report. Messages pile
                            // up in deleMsg during the loop, and they are shown, followed by a
                            // grid refresh, only when the row with that vchcode is reached.
                            int iLastVchcode = ((Carpa.Collections.IHashObject)(SelectedItems[SelectedItems.Count - 1])).GetValue<int>("vchcode");
                            String deleMsg = "";
                            foreach (Carpa.Collections.IHashObject rowData in SelectedItems)
                            {
                                // Each checked row is deleted by its own service call, which
                                // returns directly with the bill's type name, number and a result
                                // code.
                                var deleteInfo = this.Service.DeleteBill(rowData);

                                string vchName = deleteInfo["VchTypeName"].ToString();
                                string number = deleteInfo["BillNumber"].ToString();

                                // Result 0 adds nothing. Each known negative code adds a line with
                                // a reason for that bill, and any other code adds a generic retry
                                // line. When every delete succeeds, no message appears and the
                                // grid only refreshes.
                                switch ((int)deleteInfo["result"])
                                {

                                    case -100:
                                        deleMsg += "【" + vchName + "】:【" + number + "】是盘点生成的。不能在此处删除！\n";
                                        break;

                                    case -103:
                                        deleMsg += "【" + vchName + "】:【" + number + "】是他人做的草稿，您没有删除的权限！\n";
                                        break;
                                    case -104:
                                        deleMsg += "【" + vchName + "】:【" + number + "】是前台POS小票结存生成，不允许删除！\n";
                                        break;
                                    case -206:
                                        deleMsg += "【" + vchName + "】:【" + number + "】已经被删除,请刷新数据！\n";
                                        break;
                                    case -207:
                                        deleMsg += "【" + vchName + "】:【" + number + "】已经过账或已经被删除,请刷新数据！\n";
                                        break;
                                    case 0:
                                        break;
                                    default:
                                        deleMsg += "删除【" + vchName + "】:【" + number + "】时发生错误，请稍候再试！\n";
                                        break;
                                }
                                if (rowData.GetValue<int>("vchcode") == iLastVchcode)
                                {
                                    if (!String.IsNullOrEmpty(deleMsg))
                                        Galbenia.Windows.Common.MessageBox.Show(deleMsg);
                                    this.Form.grid.Pager.Refresh();
                                }

                            }
                        }
                    });
            }
        }

        /// <summary>
        /// 批量过账
        /// </summary>
        internal void BatchSettled(object sender, System.EventArgs e)
        {
            if (this.Form.grid.RecordCount < 1)
            {
                return;
            }
            if (this.Form.grid.SelectedItems.Count < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先勾选需要过账的单据！");
            }
            else
            {
                // Resets the chain position and the three shared AppUtils counters before the
                // first form opens. AfterFormClose later reads PassOkNum to build the summary.
                loopIndex = 0;
                AppUtils.PassAuditNum = 0;
                AppUtils.PassErrorNum = 0;
                AppUtils.PassOkNum = 0;

                // Starts the chain at position 0. Later positions are opened from AfterFormClose,
                // one posting form at a time.
                OpenForm(this.Form.grid.SelectedItems.Count, loopIndex, this.Form.grid.SelectedItems);
            }
        }

        /// <summary>
        /// Finds the checked row whose rank among the checked rows equals position, opens the
        /// posting form for it and advances loopIndex. The form's Closed handler then continues the
        /// chain. Example: rows A (checked), B (unchecked) and C (checked) with position 1: A
        /// raises index to 1, B is passed over, and C is chosen. If no checked row has that rank,
        /// dataRow stays an empty HashObject and the method returns without opening a form.
        /// </summary>
        private void OpenForm(int count, int position, IList data)
        {
            int index = 0;
            IHashObject dataRow = new HashObject();
            foreach (IHashObject tmp in data)
            {
                if (index == position && (bool)tmp["select"])
                {
                    dataRow = tmp;
                    break;
                }
                else
                {
                    if ((bool)tmp["select"])
                    {
                        index++;
                    }
                }
            }

            if (dataRow == null || dataRow.Count == 0)
            {
                return;
            }

            string vch = dataRow["vchtype"].ToString();
            int vchcode = (int)dataRow["vchcode"];

            // PassBill receives the bill type as an integer and the bill code. Closing the form it
            // returns triggers the next step.
            Galbenia.Windows.Controls.Form frm = CarpaClient.vch.VchUtils_OperateBill.PassBill(System.Convert.ToInt32(vch), vchcode, null);

            // loopIndex is advanced before the Closed handler can run, so AfterFormClose compares
            // the next position against count.
            loopIndex++;
            frm.Closed += delegate(object closedSender, EventArgs closedArgs)
            {
                AfterFormClose(count, data);
            };
        }

        /// <summary>
        /// 单据转换
        /// </summary>
        internal void BillConvert(object sender, System.EventArgs e)
        {
            if (this.Form.grid.RecordCount < 1)
            {
                return;
            }
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null) return;

            string sVchcodeList = "";
            // GetCostFlag is read up front. A value of 1 blocks conversion of type 24 further
            // down, and the message ties this to first-in first-out costing.
            int nGetCostFlag = System.Convert.ToInt32(ServerContext["GetCostFlag"]);
            int iVchcode = System.Convert.ToInt32(rowData["vchcode"]);
            int iVchtype = System.Convert.ToInt32(rowData["vchtype"]);
            string sVchName = rowData["vchname"].ToString();
            string sVchNumber = rowData["number"].ToString();

            // Rows with vchcode 0 are ignored without any message.
            if (iVchcode == 0)
                return;
            // The checks run in order, and the first match shows its message and stops: the
            // excluded list, then the convertible list (101 and 100 are allowed separately), then
            // the costing rule, then rows whose account is COMMONPOSLSJC in any letter case. Codes
            // are wrapped in commas before matching, so 1 cannot match inside 12 or 101. Codes 25,
            // 26, 27, 28, 30 and 31 appear in both lists, but the first check refuses them.
            if (",25,26,27,28,30,31,50,51,".Contains("," + iVchtype + ","))
            {
                MessageBox.Show("不能操作委托、受托业务单据，请删除此类单据！");
            }
            else if (!",34,11,6,45,21,14,9,170,14,140,141,17,12,25,13,26,27,28,30,31,24,226,212,215,227,222,224,218,234,251,252,".Contains("," + iVchtype + ",")
                && iVchtype != 101 && iVchtype != 100)
            {
                MessageBox.Show(sVchName + "【" + sVchNumber + "】不是可以转换的单据！");
            }
            else if (nGetCostFlag == 1 && iVchtype == 24)
            {
                MessageBox.Show("先进先出法下，" + sVchName + "【" + sVchNumber + "】不能进行转换！");
            }
            //小票结存验收报告单
            else if (((System.Collections.Generic.IDictionary<string, global::System.Object>)rowData)["account"].ToString().ToUpper() == "COMMONPOSLSJC")
            {
                MessageBox.Show(sVchName + "【" + sVchNumber + "】由前台POS小票结存生成，不能进行转换！");
            }
            else
            {
                // SearchDraft answers through a callback. A result of 1 blocks conversion only for
                // types 12, 100 and 226, and the message cites returned goods on the bill.
                // Otherwise the target-type picker opens with the source type's id and name.
                Service.SearchDraft(iVchcode.ToString(), new WebServiceSucceedEventHandler<int>(delegate(int result)
                {
                    if ((iVchtype == 12 || iVchtype == 100 || iVchtype == 226) && result == 1)
                    {
                        MessageBox.Show(sVchName + "【" + sVchNumber + "】上有退货商品，不能被转换！");
                    }
                    else
                    {
                        // Only one bill is converted, but it is passed as a comma-terminated list,
                        // so vchcode 57 becomes "57,".
                        sVchcodeList = iVchcode.ToString() + ",";
                        // 调用销售之间转换单页面
                        ChangeVchAction page = new ChangeVchAction();
                        ((IDictionary<string, object>)page.PageParams).Add("SourceVchTypeID", ((IDictionary<string, object>)rowData)["vchtype"].ToString());
                        ((IDictionary<string, object>)page.PageParams).Add("SourceVchType", ((IDictionary<string, object>)rowData)["vchname"].ToString());
                        // ConvertBill is called only from the picker form's Ok event. The target
                        // type is read from the picker's sVtype selector and converted to an
                        // integer.
                        page.ExecuteModal();
                        page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                        {
                            this.Service.ConvertBill(sVchcodeList, System.Convert.ToInt32(((EditControl)page.Form.GetControl<Galbenia.Windows.Controls.XWSelectorEdit>("sVtype")).Value),
                                new WebServiceSucceedEventHandler<int>(
                                delegate(int iReturn)
                                {

                                    // Code 0 reports success and refreshes the grid once the
                                    // message is closed. Each listed negative code shows its own
                                    // message, and any other code shows nothing.
                                    switch (iReturn)
                                    {
                                        case 0: MessageBox.Show("转换成功", delegate()
                                        {
                                            ((DataGrid)Form.grid).Pager.Refresh();
                                        }); break;
                                        case -306: MessageBox.Show("选择单据中有不同类型的单据，不能转换！"); break;
                                        case -206: MessageBox.Show("选择的单据已经被删除，不能转换！"); break;
                                        case -307: MessageBox.Show("选择的原始单据不完整，不能转换！"); break;
                                        case -308: MessageBox.Show("选择的原始单据明细上有负商品数量存在，不能转换！"); break;
                                        case -2: MessageBox.Show("试用版已到期，请换正版！"); break;
                                        case -3: MessageBox.Show("版本错误！"); break;
                                        case -601: MessageBox.Show("复制失败！\n" + "生成订单时，系统不允许可用库存为负！！"); break;
                                        case -602: MessageBox.Show("复制失败！\n" + "生成草稿时，系统不允许可用库存为负！！"); break;
                                        case -333:
                                            MessageBox.Show("单据类型【" + sVchName + "】不能转换成订单！");
                                            break;
                                    }


                                }));
                        };
                    }
                }));
            }
        }

        /// <summary>
        /// 复制
        /// </summary>
        internal void CopyBill(object sender, System.EventArgs e)
        {
            if (this.Form.grid.RecordCount < 1)
            {
                return;
            }
            IList SelectedItems = this.Form.grid.SelectedItems;
            if (SelectedItems.Count < 1)
            {
                Galbenia.Windows.Common.MessageBox.Show("请先勾选需要复制的单据！");
                return;
            }
            bool IsBatchCopy = false;

            // Selecting more than one row needs an extra confirmation. Declining cancels the whole
            // copy, and accepting switches the final message to a count summary.
            if (this.Form.grid.SelectedItems.Count > 1)
            {
                if (Galbenia.Windows.Common.UIUtils.Confirm("您选择了" + this.Form.grid.SelectedItems.Count.ToString() + "张单据，是否要进行批量复制？确定则继续，取消则退出。"))
                {
                    IsBatchCopy = true;
                }
                else
                {
                    return;
                }

            }

            int iVchcode;
            int iVchtype;
            string sVchName;
            string sVchNumber;
            IList SelectedItem = this.Form.grid.SelectedItems;
            IList tmpItems = new HashObjectList();

            // itoRow counts every checked row and iIgnoreCount counts those filtered out, so
            // itoRow minus iIgnoreCount is the number of rows sent to the service.
            int itoRow = 0;  //总共选择多少张单据， 是否是批量复制时使用
            int iIgnoreCount = 0;

            string returnmsg = "";
            // Each row goes through the exclusion checks in order, and the first match skips it.
            // Skipped rows add a reason to returnmsg, except rows with vchcode 0, which are
            // dropped without one. Rows that pass every check are collected in tmpItems and sent
            // in one service call.
            foreach (IHashObject rowData in SelectedItem)
            {
                itoRow++;
                iVchcode = System.Convert.ToInt32((rowData)["vchcode"]);
                iVchtype = System.Convert.ToInt32(((IDictionary<string, object>)rowData)["vchtype"]);
                sVchName = ((IDictionary<string, object>)rowData)["vchname"].ToString();
                sVchNumber = ((IDictionary<string, object>)rowData)["number"].ToString();
                bool blIsModifySalesman = false;//验收单转发运时 解决左右菜单显示业务员不一致问题

                // POS-generated bills are refused only when their type is 100 or 12, and the
                // account comparison ignores letter case.
                if ((((IDictionary<string, object>)rowData)["account"].ToString().ToUpper().Equals("COMMONPOSLSJC") && (rowData.GetValue<int>("vchtype", 0) == 100 || rowData.GetValue<int>("vchtype", 0) == 12))) //小票验收报告
                {
                    iIgnoreCount++;
                    returnmsg = returnmsg + "前台POS小票结存生成的单据：【" + sVchName + "】【" + sVchNumber + "】不允许被复制！\n";
                }
                else if (((IDictionary<string, object>)rowData)["vchtype"].ToString() == "125" && System.Convert.ToInt32(((IDictionary<string, object>)rowData)["vipcardid"]) != 0)//储值生成的凭证不让复制
                {
                    iIgnoreCount++;
                    returnmsg = returnmsg + "储值生成的凭证单据：【" + sVchName + "】【" + sVchNumber + "】不允许被复制！\n";
                }
                else if (",25,26,27,28,30,31,50,51,".Contains("," + iVchtype + ","))
                {
                    iIgnoreCount++;
                    returnmsg = returnmsg + "委托、受托业务单据：【" + sVchName + "】【" + sVchNumber + "】不允许被复制！\n";
                }
                else if (((IDictionary<string, object>)rowData)["redword"].ToString() == "T")
                {
                    iIgnoreCount++;
                    returnmsg = returnmsg + "红字反冲单据：【" + sVchName + "】【" + sVchNumber + "】不允许被复制！\n";
                }

                else if (",230,250,253,224,232,".Contains("," + iVchtype + ","))
                {
                    iIgnoreCount++;
                    returnmsg = returnmsg + "【" + sVchName + "】【" + sVchNumber + "】不允许被复制！\n";
                }
                else if (iVchtype == 222 && blIsModifySalesman)
                {
                    iIgnoreCount++;
                    returnmsg = returnmsg + "【" + sVchName + "】【" + sVchNumber + "】不允许被复制！\n";
                }
                else if (iVchcode == 0)
                {
                    iIgnoreCount++;
                }
                else tmpItems.Add(rowData);
            }

            // The callback reads one result code, bill name and number from returnInfo.
            if (tmpItems.Count > 0)
                Service.CopyBill(tmpItems, delegate(IHashObject returnInfo)
                {
                    string sCopyVchName;
                    string sNumber;
                    sCopyVchName = ((IDictionary<string, object>)returnInfo)["VchName"].ToString();
                    sNumber = ((IDictionary<string, object>)returnInfo)["Number"].ToString();

                    switch (System.Convert.ToInt32(((IDictionary<string, object>)returnInfo)["result"]))
                    {
                        // Each failure code shows only its own message. Any skip reasons gathered
                        // in returnmsg are not displayed, and the grid is not refreshed.
                        case -1:
                            Galbenia.Windows.Common.MessageBox.Show("将【" + sCopyVchName + "】【" + sNumber + "】复制为草稿时发生错误，复制操作失败，请稍候再试！");
                            break;
                        case -2:
                            Galbenia.Windows.Common.MessageBox.Show("将【" + sCopyVchName + "】【" + sNumber + "】复制为草稿时操作员不是制单人，不允许复制。复制操作失败！");
                            break;
                        // On success, the reasons gathered for skipped rows come first, followed
                        // by a count summary for a batch or the copied bill's name and number
                        // otherwise. Outside the draft view, the text also points the user to the
                        // drafts view. The grid refreshes after the message closes.
                        case 0:
                            if (IsBatchCopy)
                            {
                                returnmsg = returnmsg + "共选择了" + itoRow.ToString() + "张单据，";
                                // Example: itoRow 5 and iIgnoreCount 2 report five bills chosen
                                // and three copied as drafts.
                                returnmsg += (int)PageParams["BillCenterType"] == 0
                                    ? (itoRow - iIgnoreCount).ToString() + "张已被成功复制为草稿！\n"
                                    : (itoRow - iIgnoreCount).ToString() + "张已被成功复制为草稿，请到业务草稿中查询！\n";
                            }
                            else
                            {
                                returnmsg += (int)PageParams["BillCenterType"] != 0
                                    ? "【" + sCopyVchName + "】【" + sNumber + "】已被成功复制为草稿，请到业务草稿中查询！\n"
                                    : "【" + sCopyVchName + "】【" + sNumber + "】已被成功复制为草稿！\n";
                            }
                            Galbenia.Windows.Common.MessageBox.Show(returnmsg, delegate()
                            {
                                ((DataGrid)Form.grid).Pager.Refresh();
                            });
                            break;
                        case -206:
                            Galbenia.Windows.Common.MessageBox.Show("将【" + sCopyVchName + "】【" + sNumber + "】复制为草稿时原单已经被删除，不允许复制。复制操作失败！");
                            break;
                        case -22:
                            Galbenia.Windows.Common.MessageBox.Show("试用版已到期，请换正版！");
                            break;
                        case -33:
                            Galbenia.Windows.Common.MessageBox.Show("版本错误！");
                            break;
                        case -601:
                            Galbenia.Windows.Common.MessageBox.Show("复制失败！\n" + "生成订单时，系统不允许可用库存为负！");
                            break;
                        case -602:
                            Galbenia.Windows.Common.MessageBox.Show("复制失败！\n" + "生成草稿时，系统不允许可用库存为负！");
                            break;
                        default:
                            Galbenia.Windows.Common.MessageBox.Show("复制操作时，数据库发生错误，复制操作失败！");
                            break;

                    }
                });
            else
            {
                // When every row was skipped, no service call is made and the gathered reasons are
                // shown. A batch also adds a line saying none of the chosen bills became drafts.
                if (IsBatchCopy)
                {
                    returnmsg = returnmsg + "共选择了" + itoRow.ToString() + "张单据，但均未被复制为草稿！\n";
                }
                Galbenia.Windows.Common.MessageBox.Show(returnmsg);
            }

        }

        /// <summary>
        /// 修改或查看单据
        /// </summary>
        internal void EditOrShowBill(object sender, System.EventArgs e)
        {
            if (this.Form.grid.RecordCount < 1)
            {
                return;
            }
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null) return;

            string VchType = ((IDictionary<string, object>)rowData)["vchtype"].ToString();
            int VchCode = (int)((IDictionary<string, object>)rowData)["vchcode"];

            // In the draft view, another operator's draft needs YWCG_CKTRCG to be opened at all
            // and YWCG_XGTRCG to be edited. With only the first permission, the bill opens
            // read-only after the notice closes. Ownership is decided by comparing UserID with
            // inputno as strings.
            if ((int)PageParams["BillCenterType"] == 0)
            {
                if (AppUtils.UserID != ((IDictionary<string, object>)rowData)["inputno"].ToString() && !(bool)ServerContext["YWCG_CKTRCG"])
                {
                    Galbenia.Windows.Common.MessageBox.Show("您没有查看他人草稿的权限，不能查看或修改此单据！");
                    return;
                }

                if (AppUtils.UserID != ((IDictionary<string, object>)rowData)["inputno"].ToString() && !(bool)ServerContext["YWCG_XGTRCG"])
                {
                    Galbenia.Windows.Common.MessageBox.Show("您没有修改他人草稿的权限，不能修改只能查看！", delegate()
                    {
                        CarpaClient.vch.VchUtils_OperateBill.ShowBill(System.Convert.ToInt32(VchType), VchCode);

                    });
                    return;
                }

                // Editing passes a close handler that refreshes the grid, so saved changes show up
                // in the list.
                CarpaClient.vch.VchUtils_OperateBill.EditBill(System.Convert.ToInt32(VchType), VchCode,
                    new CarpaClient.vch.VchUtils_AfterVchCloseHandler(
                    delegate(IHashObject rdata)
                    {
                        ((DataGrid)Form.grid).Pager.Refresh();
                    }));
            }
            else
            {
                // Outside the draft view, bill types for which IsAcceptBill returns true open
                // through AcceptBill. All others open read-only with ShowBill, and the grid is not
                // refreshed.
                if (CarpaClient.vch.VchUtils_OperateBill.IsAcceptBill(System.Convert.ToInt32(VchType)))
                {
                    CarpaClient.vch.VchUtils_OperateBill.AcceptBill(System.Convert.ToInt32(VchType), VchCode);
                }
                else
                {
                    CarpaClient.vch.VchUtils_OperateBill.ShowBill(VchType, VchCode);
                }
            }
        }

        /// <summary>
        /// 红冲
        /// </summary>
        internal void SetRedWord(object sender, System.EventArgs e)
        {
            if (this.Form.grid.RecordCount < 1)
            {
                return;
            }
            IHashObject data = this.Form.grid.SelectedRowData;
            if (data == null) return;

            // Four conditions go through UIUtils.CheckError, each paired with its message:
            // stored-value vouchers (type 125 with a nonzero vipcardid), bills already reversed
            // (redold "T"), and types 230 and 57.
            UIUtils.CheckError(((data.GetValue<int>("vchtype") == 125) && (data.GetValue<int>("vipcardid", 0) != 0)), "储值生成的凭证单据不能红冲！");
            UIUtils.CheckError((data.GetValue<string>("redold") == "T"), "已红冲的单据不能再次被红冲！");
            UIUtils.CheckError(data.GetValue<int>("vchtype") == 230, "已经过账的差额调整单不能红冲！");
            UIUtils.CheckError((data.GetValue<int>("vchtype") == 57), "成本调整单不能红冲！");

            // Reversing a bill made by someone else needs the JYLC_HCTRDJ permission. The maker is
            // matched by comparing UserID with inputno.
            if (AppUtils.UserID != ((IDictionary<string, object>)data)["inputno"].ToString() && !(bool)ServerContext["JYLC_HCTRDJ"])
            {
                Galbenia.Windows.Common.MessageBox.Show("对不起！您没有权限红冲其它制单人的单据！");
                return;
            }


            int iVchtype = data.GetValue<int>("vchtype");
            int draft = data.GetValue<int>("draft");
            // The confirmation text gets a warning prefix in two cases: checkandaccept 1 on type
            // 222 or 234, or draft 2 on type 224 or 232. All other rows get the plain question.
            string msg = "您确定要对【" + data.GetValue<string>("vchname") + "】【" + data.GetValue<string>("number") + "】进行红冲操作吗？";
            int acceptOrCheck = data.GetValue<int>("checkandaccept", 0);
            if (acceptOrCheck == 1 && (iVchtype == 222 || iVchtype == 234))
                msg = "单据已验收，红冲可能会影响正常对账\n\n您确定要对【" + data.GetValue<string>("vchname") + "】【" + data.GetValue<string>("number") + "】进行红冲操作吗？";
            else if (draft == 2 && (iVchtype == 224 || iVchtype == 232))
                msg = "入库红冲可能会影响正常对账\n\n您确定要对【" + data.GetValue<string>("vchname") + "】【" + data.GetValue<string>("number") + "】进行红冲操作吗？";
            // The reversal is sent only after the user confirms. AutoDisableOwningForm is switched
            // on for the proxy right before the call.
            MessageBoxConfirm.ConfirmOk(msg, delegate()
            {
                ((Carpa.Net.WebServiceProxy)this.Service).AutoDisableOwningForm = true;
                this.Service.RedWord(data, new WebServiceSucceedEventHandler<IHashObject>(delegate(IHashObject returndata)
                {
                    // Only re 0 is handled. It shows the success text plus any message from the
                    // server, then reloads the current page with RefreshPage. Other values produce
                    // no message.
                    if (returndata.GetValue<int>("re") == 0)
                    {
                        string msgStr = "红字反冲成功！";
                        msgStr += ("\n" + returndata.GetValue<string>("message", ""));
                        MessageBox.Show(msgStr, delegate()
                        {
                            ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).Pager.RefreshPage();
                        });
                    }
                }));
            });



        }

        /// <summary>
        /// 修改附加说明
        /// </summary>
        internal void ModifyComment(object sender, System.EventArgs e)
        {
            // Both menu actions share ModifyInfo. The column name selects the row field, the
            // dialog title and every result message.
            ModifyInfo("comment");
        }

        /// <summary>
        /// 修改摘要
        /// </summary>
        internal void ModifySummary(object sender, System.EventArgs e)
        {
            ModifyInfo("summary");
        }

        /// <summary>
        /// 修改附加说明或者摘要信息
        /// </summary>
        /// <param name="columnName">列名，comment代表修改附加说明,summary代表修改摘要</param>
        private void ModifyInfo(string columnName)
        {
            if (this.Form.grid.RecordCount < 1)
            {
                return;
            }
            IHashObject rowData = this.Form.grid.SelectedRowData;
            if (rowData == null) return;
            // The text-input dialog receives a title, the bill number as context, and the column's
            // current value as its starting text.
            var page = new InputTextAction();
            ((IDictionary<string, object>)page.PageParams).Add("Title", (columnName == "comment" ? "修改附加说明" : "修改摘要"));
            ((IDictionary<string, object>)page.PageParams).Add("InputInfo", ((IDictionary<string, object>)rowData)["number"].ToString());
            ((IDictionary<string, object>)page.PageParams).Add("InputValue", ((IDictionary<string, object>)rowData)[columnName].ToString());
            page.ExecuteModal();
            // The update is sent only from the dialog's Ok event, with the edited text taken from
            // its InputValue control.
            page.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                this.Service.ModifyInfo(rowData, columnName, ((Galbenia.Windows.Controls.TextEdit)(page.Form.GetControl<Galbenia.Windows.Controls.TextEdit>("InputValue"))).Value.ToString(),
                    delegate(int result)
                    {
                        // -1 means the update failed and -2 means permission was refused, and both
                        // return before any refresh. Any other value counts as success, shows a
                        // confirmation and refreshes the grid.
                        if (result == -1)
                        {
                            Galbenia.Windows.Common.MessageBox.Show(columnName == "comment" ? "修改附加说明失败！" : "修改摘要失败！");
                            return;
                        }
                        if (result == -2)
                        {
                            Galbenia.Windows.Common.MessageBox.Show("您没有权限修改该单据的" + (columnName == "comment" ? "附加说明！" : "摘要！"));
                            return;
                        }
                        string resultMsg = "已成功修改单据的" + (columnName == "comment" ? "附加说明！" : "摘要！");
                        Galbenia.Windows.Common.MessageBox.Show(resultMsg);
                        ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).Pager.Refresh();
                    });
            };
        }
        /// <summary>
        /// 通过审核
        /// </summary>
        internal void AuditBill(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 反审核
        /// </summary>
        internal void UnAuditBill(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// 已选择
        /// </summary>
        internal void SelectedChange(object sender, System.EventArgs e)
        {
            ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectedRowSelected = !((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectedRowSelected;
        }

        /// <summary>
        /// 全选
        /// </summary>
        internal void SelectedAll(object sender, System.EventArgs e)
        {
            ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).SelectAll();
        }

        /// <summary>
        /// 全不选
        /// </summary>
        internal void DeSelectedAll(object sender, System.EventArgs e)
        {
            ((Galbenia.Windows.Controls.DataGrid)this.Form.grid).DeselectAll();
        }

        /// <summary>
        /// 绑定的事件处理方法，对应的事件为"正在显示"，对应的控件为"grid"，method=doRowRendering
        /// 方法的具体描述为：
        /// grid行渲染事件实现
        /// </summary>
        #region 行渲染
        internal void doRowRendering(object sender, Galbenia.Windows.Controls.DataGridRowRenderingEventArgs e)
        {
            // A new ShowRowRenderingTraveler handles the styling of each rendered row.
            new ShowRowRenderingTraveler().ShowRowRendering(sender, e);
        }

        /// <summary>
        /// 数据绑定前隐藏采购成本
        /// </summary>
        internal void OnBeforeDataBind(object sender, EventArgs e)
        {
            // Masks costs in the records before the grid binds them. A matching record has total
            // replaced by four asterisks, and the total column's footer gets the same text, so one
            // masked record masks the whole footer. A null data source ends the method early.
            IList records = ((DataGrid)Form.grid).DataSource;
            if (records == null)
                return;
            IHashObject vchCost = ((IDictionary<string, object>)ServerContext)["VchCostLimit"] as IHashObject;
            string vchtype = "";
            string starString = "****";
            foreach (IHashObject record in records)
            {
                vchtype = record["vchtype"].ToString();
                // VchCostLimit is keyed by bill-type codes as strings. A listed type is masked
                // unless it is 222 or 234; those two are masked only for Jm operators. For
                // example, a listed "222" shows its total to a regular operator but is masked for
                // a Jm operator.
                if (vchCost.ContainsKey(vchtype)&&(vchtype!="222" && vchtype != "234" || AppUtils.IsJmOperator ))//采购、调价无该权限
                {
                    record["total"] = starString;
                    ((DataGrid)Form.grid).Columns["total"].FooterReplaceText = starString;
                }

                // Types 230 and 232 are masked under their own ServerContext permissions, whether
                // or not they appear in VchCostLimit.
                if (vchtype == "230" && !(bool)ServerContext["PHYS_CETZDCBCK"])//差额调整单和进价调整单
                {
                    record["total"] = starString;
                    ((DataGrid)Form.grid).Columns["total"].FooterReplaceText = starString;
                }

                if (vchtype == "232" && !(bool)ServerContext["PHYS_JMPHNSDCBCK"])
                {
                    record["total"] = starString;
                    ((DataGrid)Form.grid).Columns["total"].FooterReplaceText = starString;
                }

            }
        }

        /// <summary>
        /// Continues the batch-posting chain each time a posting form closes. While loopIndex is
        /// below count, it opens the next checked row; after the last form it reactivates this page
        /// and shows a summary. Example: count 5 with PassOkNum 3 reports 3 posted and 2 not
        /// posted, and when all 5 succeed the second line is left out.
        /// </summary>
        private void AfterFormClose(int count, IList data)
        {
            if (loopIndex < count)
            {
                OpenForm(count, loopIndex, data);
            }
            else
            {
                // Errors from reactivating the page are swallowed, so the summary still appears.
                try
                {
                    this.Form.IsActive = true;
                }
                catch
                {
                }

                string strMessage = "批量过账处理完毕！\n\n" +
                                    AppUtils.PassOkNum.ToString() + "张单据过账成功！\n\n" +
                                    (count - AppUtils.PassOkNum == 0 ? "" : (count - AppUtils.PassOkNum).ToString() + "张单据没有过账！");
                MessageBox.Show(strMessage, delegate()
                               {
                                   ((DataGrid)Form.grid).Pager.Refresh();
                               });
            }
        }
        #endregion

        /// <summary>
        /// 批量制单
        /// </summary>
        internal void BatchCreatBills(object sender, EventArgs e)
        {
            // Opens the batch bill-creation page modally. Nothing here refreshes the grid
            // afterwards.
            new BatchCreatBillsAction().ExecuteModal();
        }

        /// <summary>
        /// 窗体加载时
        /// </summary>
        internal void OnFormLoaded(object sender, System.EventArgs e)
        {
            ((DataGrid)(Form.grid)).Columns["PrintNum"].DesignVisible = (bool)ServerContext["CourseIsVisible"];
        }

        public BillCenterAction(BillCenterForm form) : base(form) { }
        public BillCenterAction() { }
        /// <summary>
        /// Loads the page layout from the BillCenter/BillCenter.gaml resource through GamlReader.
        /// </summary>
        protected override BillCenterForm CreateForm()
        {
            return Galbenia.Windows.Gaml.GamlReader.LoadForm<BillCenterForm>("BillCenter/BillCenter.gaml");
        }

        #endregion
    }
}
