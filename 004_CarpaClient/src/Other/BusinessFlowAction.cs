/*
 * Drives the page where a bill type's approval flow is set up: how many review levels it has (one
 * to five), the reviewers and conditions for levels two to five, and whether it uses normal or
 * advanced review. Initialize fills the bill-type list and loads the first type. LoadVchAudit then
 * pulls that type's settings from the service and fills the labels, checkboxes, per-level reviewer
 * lists and the five-row level grid. Edits set ChangeFlag. Switching type, searching or closing
 * asks whether to save, and SaveDate writes everything back through the service. Lowering the
 * level count or switching review mode is first checked with the server for bills still awaiting
 * review, and the old value is restored when such bills exist.
 */
using CarpaServer.BillCodeSet.Proxy;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.ComponentModel;
using Carpa;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows;
using Galbenia.Windows.Gaml;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaServer.Other.Proxy;
using CarpaClient;
using CarpaClient.Common;
using GraspControls;
namespace CarpaClient.Other
{
    public class BusinessFlowAction : PageAction<BusinessFlowForm, BusinessFlowServiceProxy>
    {
        #region 变量
        /// <summary>
        /// Reviewers chosen for level two, one entry per employee with "etypeid" and "efullname".
        /// It is filled by SetModeEmployee or the level-two picker and read by SaveDate. EModeFlow3
        /// to EModeFlow5 hold levels three to five in the same way.
        /// </summary>
        private HashObjectList EModeFlow2 = new HashObjectList();
        private HashObjectList EModeFlow3 = new HashObjectList();
        private HashObjectList EModeFlow4 = new HashObjectList();
        private HashObjectList EModeFlow5 = new HashObjectList();

        /// <summary>
        /// Row source for GridFlow. When rebuilt it holds five rows: a fixed level-one row, then
        /// one row for each of levels two to five.
        /// </summary>
        IList HightList = new List<IHashObject>(); //审核等级条件
        /// <summary>
        /// True while the page holds edits that have not been saved. It decides whether switching
        /// bill type, searching or closing shows the save prompt.
        /// </summary>
        bool ChangeFlag;
        /// <summary>
        /// Current number of review levels, 1 to 5, kept equal to Emodify.SelectedIndex + 1 (index
        /// 2 means three levels).
        /// </summary>
        private int AuditLevel;
        /// <summary>
        /// Level count as loaded from the server. CheckLevel compares AuditLevel with it to detect
        /// a reduction, and restores it when a reduction is refused.
        /// </summary>
        private int OldAuditLevel;
        /// <summary>
        /// Value of the selected bill-type item, kept as a string and parsed with Convert.ToInt32
        /// wherever the service needs a number.
        /// </summary>
        private string VchTypeRec = string.Empty;//选择的单据的vchtype
        /// <summary>
        /// Set only while DoBillTypeChange runs, so label changes caused by loading a new type do
        /// not mark the page as edited.
        /// </summary>
        bool InputChanged = false;
        /// <summary>
        /// Review-mode radio index as last loaded or accepted. DoRadType compares a new selection
        /// against it to decide which checks to run.
        /// </summary>
        int auditType = 0;
        #endregion
        #region 初始化
        public BusinessFlowAction(): base()
        {
        }

        /// <summary>
        /// 设置审核条件窗体传入参数初始化
        /// </summary>
        /// <param name="form"></param>
        public BusinessFlowAction(BusinessFlowForm form)
            : base(form)
        {
        }

        /// <summary>
        /// Builds the form from its layout resource.
        /// </summary>
        protected override BusinessFlowForm CreateForm()
        {
            return GamlReader.LoadForm<BusinessFlowForm>("Other/BusinessFlow.gaml");
        }

        public override void Initialize()
        {
            // The base initialisation runs first, then the type list is filled, and only then is
            // the page loaded. InitPage selects index 0, so it needs the items to exist already.
            base.Initialize();
            IntitBillType();
            InitPage();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        private void IntitBillType()
        {
            // Each item's Text is the name shown to the user and its Value is the bill-type code
            // that GetVchType returns and the service receives. Item order matters: InitPage opens
            // on the first item, and DoFindClick searches in list order.
            base.Form.BillType.Items.Add(new ListItem { Text = "进货订单", Value = "7" });
            base.Form.BillType.Items.Add(new ListItem { Text = "进货单", Value = "34" });
            base.Form.BillType.Items.Add(new ListItem { Text = "进货退货单", Value = "6" });
            base.Form.BillType.Items.Add(new ListItem { Text = "进货换货单", Value = "143" });
            base.Form.BillType.Items.Add(new ListItem { Text = "付款单", Value = "66" });
            base.Form.BillType.Items.Add(new ListItem { Text = "销售订单", Value = "8" });
            base.Form.BillType.Items.Add(new ListItem { Text = "销售单", Value = "11" });
            base.Form.BillType.Items.Add(new ListItem { Text = "销售退货单", Value = "45" });
            base.Form.BillType.Items.Add(new ListItem { Text = "销售换货单", Value = "142" });
            base.Form.BillType.Items.Add(new ListItem { Text = "收款单", Value = "4" });
            base.Form.BillType.Items.Add(new ListItem { Text = "其它入库单", Value = "126" });
            base.Form.BillType.Items.Add(new ListItem { Text = "其它出库单", Value = "139" });
            base.Form.BillType.Items.Add(new ListItem { Text = "报损单", Value = "9" });
            base.Form.BillType.Items.Add(new ListItem { Text = "报溢单", Value = "14" });
            base.Form.BillType.Items.Add(new ListItem { Text = "同价调拨单", Value = "17" });
            base.Form.BillType.Items.Add(new ListItem { Text = "变价调拨单", Value = "21" });
            base.Form.BillType.Items.Add(new ListItem { Text = "成本调价单", Value = "57" });
            base.Form.BillType.Items.Add(new ListItem { Text = "商品拆装单", Value = "16" });
            base.Form.BillType.Items.Add(new ListItem { Text = "一般费用单", Value = "36" });
            base.Form.BillType.Items.Add(new ListItem { Text = "现金费用单", Value = "35" });

            // Same code either way; only the display text differs when SysData.FINANCE is set.
            base.Form.BillType.Items.Add(new ListItem { Text = SysData.FINANCE ? "会计凭证(业务)" : "会计凭证", Value = "125" });
            base.Form.BillType.Items.Add(new ListItem { Text = "提现存现转款单", Value = "77" });
            base.Form.BillType.Items.Add(new ListItem { Text = "其它收入单", Value = "93" });
            base.Form.BillType.Items.Add(new ListItem { Text = "委托发货单", Value = "25" });
            base.Form.BillType.Items.Add(new ListItem { Text = "委托退货单", Value = "30" });
            base.Form.BillType.Items.Add(new ListItem { Text = "委托结算单", Value = "26" });
            base.Form.BillType.Items.Add(new ListItem { Text = "委托调价单", Value = "50" });
            base.Form.BillType.Items.Add(new ListItem { Text = "受托收货单", Value = "27" });
            base.Form.BillType.Items.Add(new ListItem { Text = "受托退货单", Value = "31" });
            base.Form.BillType.Items.Add(new ListItem { Text = "受托结算单", Value = "28" });
            base.Form.BillType.Items.Add(new ListItem { Text = "受托调价单", Value = "51" });
            if (!SysData.FINANCE)//费控企业账本没有借进借出单
            {
                base.Form.BillType.Items.Add(new ListItem { Text = "借进单", Value = "71" });
                base.Form.BillType.Items.Add(new ListItem { Text = "借进还出单", Value = "72" });
                base.Form.BillType.Items.Add(new ListItem { Text = "借转进货单", Value = "73" });
                base.Form.BillType.Items.Add(new ListItem { Text = "借出单", Value = "87" });
                base.Form.BillType.Items.Add(new ListItem { Text = "借出还回单", Value = "88" });
                base.Form.BillType.Items.Add(new ListItem { Text = "借转销售单", Value = "89" });
            }

            // The fixed-asset bill types are listed only when SysData.FixedMode is 0.
            if (SysData.FixedMode == 0)//费控企业账本，国资企业账本类型，不具有固定资产单据
            {
                base.Form.BillType.Items.Add(new ListItem { Text = "固定资产购置单", Value = "84" });
                base.Form.BillType.Items.Add(new ListItem { Text = "固定资产折旧单", Value = "78" });
                base.Form.BillType.Items.Add(new ListItem { Text = "固定资产变卖单", Value = "85" });
            }

            base.Form.BillType.Items.Add(new ListItem { Text = "待摊费用发生单", Value = "5" });
            base.Form.BillType.Items.Add(new ListItem { Text = "待摊费用摊销单", Value = "10" });
            base.Form.BillType.Items.Add(new ListItem { Text = "应收增加调账单", Value = "116" });
            base.Form.BillType.Items.Add(new ListItem { Text = "应收减少调账单", Value = "115" });
            base.Form.BillType.Items.Add(new ListItem { Text = "应付增加调账单", Value = "128" });
            base.Form.BillType.Items.Add(new ListItem { Text = "应付减少调账单", Value = "129" });
            base.Form.BillType.Items.Add(new ListItem { Text = "资金增加调账单", Value = "131" });
            base.Form.BillType.Items.Add(new ListItem { Text = "资金减少调账单", Value = "130" });

            base.Form.BillType.Items.Add(new ListItem { Text = "委外加工领料单", Value = "144" });
            base.Form.BillType.Items.Add(new ListItem { Text = "委外加工退料单", Value = "145" });
            base.Form.BillType.Items.Add(new ListItem { Text = "委外加工完工单", Value = "146" });

            base.Form.BillType.Items.Add(new ListItem { Text = "要货申请单", Value = "147" });
            base.Form.BillType.Items.Add(new ListItem { Text = "配送单", Value = "149" });
            base.Form.BillType.Items.Add(new ListItem { Text = "配送退货单", Value = "151" });
            // The franchise request bill (184) is added in both MenType branches. MenType 2 adds
            // the franchise delivery bill (185), MenType 1 adds the franchise delivery return bill
            // (186), and any other MenType adds neither.
            if (SysData.MenType == 2)  // 总部
            {
                base.Form.BillType.Items.Add(new ListItem { Text = "加盟店要货申请单", Value = "184" });
                base.Form.BillType.Items.Add(new ListItem { Text = "加盟店配送单", Value = "185" });
            }
            if (SysData.MenType == 1) // 加盟店
            {
                base.Form.BillType.Items.Add(new ListItem { Text = "加盟店要货申请单", Value = "184" });
                base.Form.BillType.Items.Add(new ListItem { Text = "加盟店配送退货单", Value = "186" });
            }

            // The production bills are left out for the Service and BakStore editions.
            if (SysData.TraDevVersion != (int)TraDeptVersion.Service && SysData.TraDevVersion != (int)TraDeptVersion.BakStore)
            {
                base.Form.BillType.Items.Add(new ListItem { Text = "领料单", Value = "152" });
                base.Form.BillType.Items.Add(new ListItem { Text = "退料单", Value = "153" });
                base.Form.BillType.Items.Add(new ListItem { Text = "完工入库单", Value = "154" });
                base.Form.BillType.Items.Add(new ListItem { Text = "生产费用分配单", Value = "182" });
            }
            if (SysData.TraDevVersion == (int)TraDeptVersion.Normal || SysData.TraDevVersion == (int)TraDeptVersion.WSM)
            {
                base.Form.BillType.Items.Add(new ListItem { Text = "组合套件销售订单", Value = "160" });
                base.Form.BillType.Items.Add(new ListItem { Text = "组合套件销售单", Value = "161" });
            }
            // The warehouse bills (163 to 166) need physical stock enabled and a non-BakStore
            // edition. These codes are the ones CheckLevel and GetAuditTable map to "StockDlyndx".
            if (SysCon.SysPhysicalStocks && SysData.TraDevVersion != (int)TraDeptVersion.BakStore)
            {
                base.Form.BillType.Items.Add(new ListItem { Text = "仓库入库单", Value = "163" });
                base.Form.BillType.Items.Add(new ListItem { Text = "仓库出库单", Value = "164" });
                base.Form.BillType.Items.Add(new ListItem { Text = "仓库调拨单", Value = "165" });
                base.Form.BillType.Items.Add(new ListItem { Text = "期初调整单", Value = "166" });
            }
            base.Form.BillType.Items.Add(new ListItem { Text = "获利执行单", Value = "180" });
            base.Form.BillType.Items.Add(new ListItem { Text = "返利执行单", Value = "181" });
        }

        /// <summary>
        /// 初始化页面
        /// </summary>
        private void InitPage()
        {
            // Opens on the first bill type. The caption, VchTypeRec and the loaded settings are
            // all taken from index 0 so that they match the selection.
            base.Form.BillType.SelectedIndex = 0;
            base.Form.EmodifyVpanel.Caption = "【" + GetVchName(0) + "】审核流程控制";
            VchTypeRec = GetVchType(0);
            LoadVchAudit(VchTypeRec);
            // The row-colour handler is attached here, once, after the first load has been
            // started.
            base.Form.GridFlow.RowRendering += new EventHandler<DataGridRowRenderingEventArgs>(GridRowRendering);
        }
        #endregion
        /// <summary>
        /// Paints a grid row with the colours SetGridFlowSataus stored in it. Rows without a
        /// "textcolor" value keep the grid's default look.
        /// </summary>
        internal void GridRowRendering(object sender, DataGridRowRenderingEventArgs e)
        {
            IHashObject rowData = e.RowData as IHashObject;
            if (null == rowData)
            {
                return;
            }

            if (!Galbenia.Windows.Common.CustomString.Empty(rowData.GetValue<string>("textcolor")))
            {
                // Both colours are applied together; a row that has a text colour but no back
                // colour gets an empty back colour.
                e.BackColor = rowData.GetValue<string>("backcolor", string.Empty);
                string backcolor = rowData.GetValue<string>("textcolor", string.Empty);
                e.TextColor = backcolor;

            }

        }
        /// <summary>
        /// Returns the code of the item at the given index as a string, for example "34" for the
        /// item at index 1. The index must be inside the item list.
        /// </summary>
        private string GetVchType(int rowIndex)
        {
            return base.Form.BillType.Items[rowIndex].Value.ToString();
        }
        /// <summary>
        /// Returns the display name of the item at the given index. DoFindClick matches the search
        /// text against this and the panel caption shows it.
        /// </summary>
        private string GetVchName(int rowIndex)
        {
            return base.Form.BillType.Items[rowIndex].Text;
        }

        #region 按钮事件

        /// <summary>
        /// 帮助点击
        /// </summary>
        internal void DoHelpClick(object sender, EventArgs e)
        {
            // Opens help keyed by the form's title text.
            HelpOcx ocx = new CarpaClient.HelpOcx();
            ocx.UseHelpChm(base.Form.Title.ToString());
        }

        /// <summary>
        /// 确定按钮 点击
        /// </summary>
        internal void DoOkClick(object sender, System.EventArgs e)
        {
            // Saves first, then writes the operation log, then closes the form. DoFormClosing sees
            // ChangeFlag, so closing here can still lead to the save prompt.
            SaveDate();
            CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "设置", "", LogDefault.OpraLog);
            base.Form.Close();
        }
        /// <summary>
        /// Runs the checks and then writes the current bill type's whole setup. It ends with
        /// DeleteHightData, passing the current level count.
        /// </summary>
        public void SaveDate()
        {
            // Checks come first: CheckHighLevel tests drafts against advanced review, and
            // CheckLevel tests a lowered level count. CheckLevel can put Emodify back to
            // OldAuditLevel, which changes the level count used by the writes below.
            CheckHighLevel();
            CheckLevel();
            // Three header writes: "VU" stores the label names with the level count, "OP" stores
            // the level count with blank names, and "ID" stores inputn 0.
            SaveBusinessFlow(0, "E", "VU");
            SaveBusinessFlow(0, "", "OP");
            SaveBusinessFlow(0, "", "ID");
            // Reviewer rows are written only for levels that are in use. With Emodify index 2
            // (three levels), EModeFlow2 and EModeFlow3 are written and levels four and five are
            // skipped. Each employee gets one "II" call with its own etypeid.
            if (base.Form.Emodify.SelectedIndex >= 1)
            {
                foreach (HashObject data in EModeFlow2)
                {
                    //数据保存
                    SaveBusinessFlow(2, data.GetValue<string>("etypeid"), "II");
                }
                // A level's condition is saved only when its button carries one. The Tag is set by
                // UpdateFlowHight or DoConditionDoubleClick, and SetModeEmployee clears it on
                // every load.
                if (base.Form.EModeBtn2.Tag != null)
                {
                    base.Service.SaveConditon(base.Form.EModeBtn2.Tag as HashObject, () => { });
                }
            }
            if (base.Form.Emodify.SelectedIndex >= 2)
            {
                foreach (HashObject data in EModeFlow3)
                {
                    //数据保存
                    SaveBusinessFlow(3, data.GetValue<string>("etypeid"), "II");
                }
                if (base.Form.EModeBtn3.Tag != null)
                {
                    base.Service.SaveConditon(base.Form.EModeBtn3.Tag as HashObject, () => { });
                }
            }
            if (base.Form.Emodify.SelectedIndex >= 3)
            {
                foreach (HashObject data in EModeFlow4)
                {
                    //数据保存
                    SaveBusinessFlow(4, data.GetValue<string>("etypeid"), "II");
                }
                if (base.Form.EModeBtn4.Tag != null)
                {
                    base.Service.SaveConditon(base.Form.EModeBtn4.Tag as HashObject, () => { });

                }
            }
            if (base.Form.Emodify.SelectedIndex >= 4)
            {
                foreach (HashObject data in EModeFlow5)
                {
                    //数据保存
                    SaveBusinessFlow(5, data.GetValue<string>("etypeid"), "II");
                }
                if (base.Form.EModeBtn5.Tag != null)
                {
                    base.Service.SaveConditon(base.Form.EModeBtn5.Tag as HashObject, () => { });
                }
            }
            // The first argument is the level count: Emodify index 2 passes 3, together with the
            // numeric bill-type code.
            base.Service.DeleteHightData(base.Form.Emodify.SelectedIndex + 1, Convert.ToInt32(VchTypeRec), i => { });
        }
        /// <summary>
        /// Builds one flow record for the current bill type and sends it with SetBusinessFlow. The
        /// inputn value depends on the mode: "II" uses inputn as given, "ID" uses 0, and any other
        /// mode uses the selected level count.
        /// </summary>
        public void SaveBusinessFlow(int inputn, string Etypeid, string mode)
        {
            IHashObject data = new HashObject();
            data["vchrec"] = VchTypeRec;
            //如果是为了保存缺省审核级数，则inputn设为0
            if (mode == "II")
            {
                data["inputn"] = inputn;
            }
            else if (mode == "ID")
            {
                data["inputn"] = 0;
            }
            else
            {
                data["inputn"] = base.Form.Emodify.SelectedIndex + 1;
            }
            if (mode == "VU")
            {
                // Only "VU" records carry the five level label names. Every other mode sends them
                // blank.
                data["inputname1"] = base.Form.EModeLabel1.Text;
                data["inputname2"] = base.Form.EModeLabel2.Text;
                data["inputname3"] = base.Form.EModeLabel3.Text;
                data["inputname4"] = base.Form.EModeLabel4.Text;
                data["inputname5"] = base.Form.EModeLabel5.Text;
            }
            else
            {
                data["inputname1"] = "";
                data["inputname2"] = "";
                data["inputname3"] = "";
                data["inputname4"] = "";
                data["inputname5"] = "";
            }
            // Every record carries the advanced-review checkbox as 1/0 and the review-mode radio
            // index as a string, so each record reflects the state of the form at save time.
            data["hightaudit"] = base.Form.ckHightAudit.IsChecked ? 1 : 0;
            data["audittype"] = base.Form.RadAuditType.SelectedIndex.ToString();
            data["etypeid"] = Etypeid;
            data["smode"] = mode;
            base.Service.SetBusinessFlow(data);
        }
        #endregion

        #region 单据远程搜索方法
        /// <summary>
        /// 搜索
        /// </summary>
        internal void DoFindClick(object sender, System.EventArgs e)
        {
            // Stays 0 unless a match is found, and the "not found" test at the end of each miss
            // relies on that.
            int RetrunIndex = 0;
            string keystr = base.Form.BtnLocated.Text;
            // An empty search box does nothing.
            if (keystr == "")
            {
                return;
            }
            int j = 0;
            // Searches forward from the item after the current one and wraps round. When i reaches
            // ItemCount it is set to -1, so the loop increment resumes at 0, and j restarts. Trace
            // with 3 items and index 0 selected: i=1, 2 are misses, i=3 wraps, then i=0, 1, 2 are
            // checked; at i=2 j reaches 3 and "not found" is shown.
            for (int i = base.Form.BillType.SelectedIndex + 1; i <= base.Form.BillType.ItemCount; i++)
            {
                j += 1;
                if (i == base.Form.BillType.ItemCount)
                {
                    i = -1;
                    j = 0;
                }
                else
                {
                    if (GetVchName(i).Contains(keystr))
                    {
                        // With unsaved edits, the jump waits for the user's answer to the save
                        // prompt. The rest runs in the handler, and the loop breaks straight away.
                        if (ChangeFlag)
                        {
                            string msgStr = "是否保存当前修改？";
                            Galbenia.Windows.Common.MessageBoxConfirmClosedHandler closeHandler = (result) =>
                                {
                                    if (result)
                                    {
                                        SaveDate();
                                    }
                                    else
                                    {
                                        // Declining the save throws away the condition objects
                                        // held on the buttons of the levels in use, so they are
                                        // not carried over to the next bill type.
                                        if (base.Form.Emodify.SelectedIndex >= 1)
                                        {
                                            base.Form.EModeBtn2.Tag = null;
                                        }
                                        if (base.Form.Emodify.SelectedIndex >= 2)
                                        {
                                            base.Form.EModeBtn3.Tag = null;
                                        }
                                        if (base.Form.Emodify.SelectedIndex >= 3)
                                        {
                                            base.Form.EModeBtn4.Tag = null;
                                        }
                                        if (base.Form.Emodify.SelectedIndex >= 4)
                                        {
                                            base.Form.EModeBtn5.Tag = null;
                                        }
                                    }
                                    // VchTypeRec moves to the match only after the save above, so
                                    // that save targets the type that was being edited.
                                    VchTypeRec = GetVchType(i);
                                    RetrunIndex = i;
                                    base.Form.BillType.SelectedIndex = RetrunIndex;
                                    string VchRec = GetVchType(base.Form.BillType.SelectedIndex);
                                    LoadVchAudit(VchRec);
                                };
                            Galbenia.Windows.Common.MessageBox.Confirm(msgStr, closeHandler);
                            break;
                        }
                        else
                        {
                            // With no pending edits it jumps at once: it selects the match and
                            // loads its settings.
                            VchTypeRec = GetVchType(i);
                            RetrunIndex = i;
                            base.Form.BillType.SelectedIndex = RetrunIndex;
                            string VchRec = GetVchType(base.Form.BillType.SelectedIndex);
                            LoadVchAudit(VchRec);
                            break;
                        }

                    }
                    // A miss at index 0 can't be told apart from a match there through
                    // RetrunIndex, but a match always breaks out of the loop before this test
                    // runs.
                    if (j == base.Form.BillType.ItemCount && RetrunIndex == 0)
                    {
                        GraspMessageBox.Show("没有找到满足条件的记录！");
                        return;
                    }
                }
            }
            ChangeFlag = false;
        }
        #endregion
        #region 单据种类

        /// <summary>
        /// 单据类型改变
        /// </summary>
        internal void DoBillTypeChange(object sender, System.EventArgs e)
        {
            // Set so that label text rewritten by the load below does not set ChangeFlag through
            // DoEModeLabelChange.
            InputChanged = true;
            if (ChangeFlag)
            {
                string msgStr = "是否保存当前修改？";
                // Runs after the user answers. A save here is made while VchTypeRec still holds
                // the previous type, because VchTypeRec is only reassigned further down in this
                // handler.
                Galbenia.Windows.Common.MessageBoxConfirmClosedHandler closeHandler = (result) =>
                {
                    ChangeFlag = false;
                    if (result)
                    {
                        SaveDate();
                    }
                    else
                    {
                        if (base.Form.Emodify.SelectedIndex >= 1)
                        {
                            base.Form.EModeBtn2.Tag = null;
                        }
                        if (base.Form.Emodify.SelectedIndex >= 2)
                        {
                            base.Form.EModeBtn3.Tag = null;
                        }
                        if (base.Form.Emodify.SelectedIndex >= 3)
                        {
                            base.Form.EModeBtn4.Tag = null;
                        }
                        if (base.Form.Emodify.SelectedIndex >= 4)
                        {
                            base.Form.EModeBtn5.Tag = null;
                        }
                    }
                    // The list already shows the new selection. These steps bring the stored type,
                    // the panel caption and the loaded settings in line with it.
                    VchTypeRec = GetVchType(base.Form.BillType.SelectedIndex);
                    base.Form.EmodifyVpanel.Caption = "【" + GetVchName(base.Form.BillType.SelectedIndex) + "】审核流程控制";
                    base.Form.EmodifyVpanel.Render();
                    string VchRec = GetVchType(base.Form.BillType.SelectedIndex);
                    LoadVchAudit(VchRec);
                };
                Galbenia.Windows.Common.MessageBox.Confirm(msgStr, closeHandler);
            }
            else
            {
                VchTypeRec = GetVchType(base.Form.BillType.SelectedIndex);
                base.Form.EmodifyVpanel.Caption = "【" + GetVchName(base.Form.BillType.SelectedIndex) + "】审核流程控制";
                base.Form.EmodifyVpanel.Render();
                string VchRec = GetVchType(base.Form.BillType.SelectedIndex);
                LoadVchAudit(VchRec);
                ChangeFlag = false;
            }
            // Reset as soon as the method returns, which may be before the user has answered the
            // prompt.
            InputChanged = false;
        }
        /// <summary>
        /// 加载审核单据级数
        /// </summary>
        /// <param name="VchRec">单据类型</param>
        public void LoadVchAudit(string VchRec)
        {
            // Fetches the stored settings for one bill type and fills the page from the first
            // record returned. A code of 0 or less, or an empty result, leaves the page as it is.
            base.Form.Emodify.IsEnabled = true;
            if (Convert.ToInt32(VchRec) <= 0)
            {
                return;
            }
            base.Service.GetBusinessFlow(VchRec, "VS", (list) =>
                {
                    base.Form.Emodify.IsEnabled = true;
                    if (null == list || list.Count == 0)
                    {
                        return;
                    }
                    // Only the first record is used. A record that is not a HashObject is replaced
                    // with an empty one, so every value below falls back to its default.
                    HashObject listData = list[0] as HashObject ?? new HashObject();
                    #region 普通审核，高级审核
                    base.Form.RadAuditType.SelectedIndex = listData.GetValue<int>("audittype", 0);
                    this.auditType = listData.GetValue<int>("audittype", 0);
                    if (listData.GetValue<int>("hightaudit", 0) == 1)
                    {
                        // The clicked checkbox gets Tag 1 before its handler is called directly,
                        // so the handler takes the loaded state without marking the page as
                        // edited.
                        base.Form.ckHightAudit.IsChecked = true;
                        base.Form.ckAudit.IsChecked = false;
                        base.Form.ckHightAudit.Tag = 1;
                        DoCkHightAudit(base.Form.ckHightAudit, new System.EventArgs());
                    }
                    else
                    {
                        base.Form.ckHightAudit.IsChecked = false;
                        base.Form.ckAudit.IsChecked = true;
                        base.Form.ckAudit.Tag = 1;
                        // DoCkAudit's first argument is the BillType control. The handler checks
                        // its sender against ListBox when deciding whether to refuse the switch.
                        DoCkAudit(base.Form.BillType, new System.EventArgs());
                    }
                    #endregion
                    // A stored inputn of 0 is read as one level. Any positive value is used as it
                    // is, so only a negative value reaches the else branch.
                    AuditLevel = (int)listData.GetValue<int>("inputn") == 0 ? 1 : listData.GetValue<int>("inputn");
                    if (AuditLevel > 0)
                    {
                        base.Form.Emodify.SelectedIndex = AuditLevel - 1;
                        // Empty stored names are replaced with the default reviewer captions.
                        base.Form.EModeLabel1.Text = String.IsNullOrEmpty(listData.GetValue<string>("inputname1")) ? "审查人一" : listData.GetValue<string>("inputname1");
                        base.Form.EModeLabel2.Text = String.IsNullOrEmpty(listData.GetValue<string>("inputname2")) ? "审查人二" : listData.GetValue<string>("inputname2");
                        base.Form.EModeLabel3.Text = String.IsNullOrEmpty(listData.GetValue<string>("inputname3")) ? "审查人三" : listData.GetValue<string>("inputname3");
                        base.Form.EModeLabel4.Text = String.IsNullOrEmpty(listData.GetValue<string>("inputname4")) ? "审查人四" : listData.GetValue<string>("inputname4");
                        base.Form.EModeLabel5.Text = String.IsNullOrEmpty(listData.GetValue<string>("inputname5")) ? "审查人五" : listData.GetValue<string>("inputname5");
                        // Records the loaded level count as the baseline that CheckLevel uses to
                        // detect a reduction.
                        OldAuditLevel = AuditLevel;
                    }
                    else
                    {
                        base.Form.EModeLabel1.Text = "审查人一";
                        base.Form.EModeLabel2.Text = "审查人二";
                        base.Form.EModeLabel3.Text = "审查人三";
                        base.Form.EModeLabel4.Text = "审查人四";
                        base.Form.EModeLabel5.Text = "审查人五";
                    }
                    // Order matters: SetEModefy enables controls for AuditLevel, SetModeEmployee
                    // rebuilds the grid rows, and SetGridFlowSataus then greys the rows above the
                    // level count, which needs those rows to exist.
                    SetEModefy();
                    //获取审核人员
                    SetModeEmployee(VchRec);
                    SetGridFlowSataus();//高级审核是设置
                });
        }
        /// <summary>
        /// 预设高级审核票据类型的的的团队审核
        /// </summary>
        /// <param name="vchType"></param>
        private void ClearFlowHightList(int vchType)
        {
            // Rebuilds the five grid rows without reviewers: a fixed level-one row, then levels 2
            // to 5, each with its condition text fetched from the service.
            HightList.Clear();
            HightList.Add(new HashObject { { "level", 1 }, { "efullname", "一级审核默认为当前制单人" }, { "condition", "全部审核；" } });
            for (int i = 2; i <= 5; i++)
            {
                HightList.Add(new HashObject { { "level", i }, { "efullname", "" }, { "condition", base.Service.GetHightAudion(vchType, i).GetValue<string>("conditiontext") } });
            }
            base.Form.GridFlow.Refresh(HightList);
        }
        /// <summary>
        /// 得到单据审核模式
        /// </summary>
        /// <param name="VchRec"></param>
        public void SetModeEmployee(string VchRec)
        {
            // Loads the reviewers of each level for the bill type and rebuilds the grid rows. Text
            // boxes, the EModeFlow lists and the button condition Tags are cleared first, so
            // nothing from the previous type is left behind.
            IList list = base.Service.GetBusinessFlow(VchRec, "IS");
            string Etypeid2 = string.Empty;
            string Etypeid3 = string.Empty;
            string Etypeid4 = string.Empty;
            string Etypeid5 = string.Empty;
            IHashObject data = new HashObject();
            IHashObject data3 = new HashObject();
            IHashObject data4 = new HashObject();
            IHashObject data5 = new HashObject();
            base.Form.EModeEmployee2.Text = "";
            base.Form.EModeEmployee3.Text = "";
            base.Form.EModeEmployee4.Text = "";
            base.Form.EModeEmployee5.Text = "";
            EModeFlow2.Clear();
            EModeFlow3.Clear();
            EModeFlow4.Clear();
            EModeFlow5.Clear();
            base.Form.EModeBtn2.Tag = null;
            base.Form.EModeBtn3.Tag = null;
            base.Form.EModeBtn4.Tag = null;
            base.Form.EModeBtn5.Tag = null;
            //没有获取到  默认为空
            if (null == list || list.Count == 0)
            {
                ClearFlowHightList(Convert.ToInt32(VchRec));
                return;
            }

            //由于需要追加的情况，会出现以下情况：
            //2001,3002,2003
            //20022003 
            HashObject hashExit = new HashObject() { { "2", false }, { "3", false }, { "4", false }, { "5", false } };

            //省略非空判断
            for (int i = 0; i < list.Count; i++)
            {
                HashObject tempData = list[i] as HashObject;
                // Each record is sorted by its "inputlevel". Names and ids are appended with a
                // trailing comma, so two level-two records "A" and "B" give the text "A,B," and
                // ids "id1,id2,". Records with any other level are ignored.
                switch (tempData.GetValue<int>("inputlevel"))
                {
                    case 2:
                        base.Form.EModeEmployee2.Text = base.Form.EModeEmployee2.Text + tempData.GetValue<string>("efullname") + ",";
                        Etypeid2 = Etypeid2 + tempData.GetValue<string>("etypeid") + ",";
                        data["level"] = tempData.GetValue<int>("inputlevel");
                        data["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), tempData.GetValue<int>("inputlevel")).GetValue<string>("conditiontext");
                        EModeFlow2.Add(tempData);
                        hashExit["2"] = true;
                        break;
                    case 3:
                        base.Form.EModeEmployee3.Text = base.Form.EModeEmployee3.Text + tempData.GetValue<string>("efullname") + ",";
                        Etypeid3 = Etypeid3 + tempData.GetValue<string>("etypeid") + ",";
                        data3["level"] = tempData.GetValue<int>("inputlevel");
                        data3["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), tempData.GetValue<int>("inputlevel")).GetValue<string>("conditiontext");
                        EModeFlow3.Add(tempData);
                        hashExit["3"] = true;
                        break;
                    case 4:
                        base.Form.EModeEmployee4.Text = base.Form.EModeEmployee4.Text + tempData.GetValue<string>("efullname") + ",";
                        Etypeid4 = Etypeid4 + tempData.GetValue<string>("etypeid") + ",";
                        data4["level"] = tempData.GetValue<int>("inputlevel");
                        data4["efullname"] = base.Form.EModeEmployee4.Text;
                        data4["etypeid"] = Etypeid4;
                        data4["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), tempData.GetValue<int>("inputlevel")).GetValue<string>("conditiontext");
                        // This level-four row is added to HightList here, but HightList is cleared
                        // and rebuilt after the loop.
                        HightList.Add(data4);
                        EModeFlow4.Add(tempData);
                        hashExit["4"] = true;
                        break;
                    case 5:
                        base.Form.EModeEmployee5.Text = base.Form.EModeEmployee5.Text + tempData.GetValue<string>("efullname") + ",";
                        Etypeid5 = Etypeid5 + tempData.GetValue<string>("etypeid") + ",";
                        data5["level"] = tempData.GetValue<int>("inputlevel");
                        data5["efullname"] = base.Form.EModeEmployee5.Text;
                        data5["etypeid"] = Etypeid5;
                        data5["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), tempData.GetValue<int>("inputlevel")).GetValue<string>("conditiontext");
                        EModeFlow5.Add(tempData);
                        hashExit["5"] = true;
                        break;
                    default:
                        break;
                }
            }

            //去掉逗号
            if (hashExit.GetValue<bool>("2") && base.Form.EModeEmployee2.Text != "")
            {
                base.Form.EModeEmployee2.Text = base.Form.EModeEmployee2.Text.Substring(0, base.Form.EModeEmployee2.Text.Length - 1);
            }
            if (hashExit.GetValue<bool>("3") && base.Form.EModeEmployee3.Text != "")
            {
                base.Form.EModeEmployee3.Text = base.Form.EModeEmployee3.Text.Substring(0, base.Form.EModeEmployee3.Text.Length - 1);
            }
            if (hashExit.GetValue<bool>("4") && base.Form.EModeEmployee4.Text != "")
            {
                base.Form.EModeEmployee4.Text = base.Form.EModeEmployee4.Text.Substring(0, base.Form.EModeEmployee4.Text.Length - 1);
            }
            if (hashExit.GetValue<bool>("5") && base.Form.EModeEmployee5.Text != "")
            {
                base.Form.EModeEmployee5.Text = base.Form.EModeEmployee5.Text.Substring(0, base.Form.EModeEmployee5.Text.Length - 1);
            }

            // The grid gets five rows in level order, so row index = level - 1, which
            // UpdateFlowHight relies on.
            HightList.Clear();
            HightList.Add(new HashObject { { "level", 1 }, { "efullname", "一级审核默认为当前制单人" }, { "condition", "全部审核；" } });
            data["efullname"] = base.Form.EModeEmployee2.Text;
            data["etypeid"] = Etypeid2;
            // A level with no reviewers still gets its level number and server condition, because
            // those are only set inside the loop when a record for that level exists.
            if (Galbenia.Windows.Common.CustomString.Empty(base.Form.EModeEmployee2.Text))
            {
                data["level"] = 2;
                data["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), 2).GetValue<string>("conditiontext");
            }
            HightList.Add(data);
            data3["efullname"] = base.Form.EModeEmployee3.Text;
            data3["etypeid"] = Etypeid3;
            if (Galbenia.Windows.Common.CustomString.Empty(base.Form.EModeEmployee3.Text))
            {
                data3["level"] = 3;
                data3["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), 3).GetValue<string>("conditiontext");
            }
            HightList.Add(data3);
            data4["efullname"] = base.Form.EModeEmployee4.Text;
            data4["etypeid"] = Etypeid4;
            if (Galbenia.Windows.Common.CustomString.Empty(base.Form.EModeEmployee4.Text))
            {
                data4["level"] = 4;
                data4["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), 4).GetValue<string>("conditiontext");
            }
            HightList.Add(data4);
            data5["efullname"] = base.Form.EModeEmployee5.Text;
            data5["etypeid"] = Etypeid5;
            if (Galbenia.Windows.Common.CustomString.Empty(base.Form.EModeEmployee5.Text))
            {
                data5["level"] = 5;
                data5["condition"] = base.Service.GetHightAudion(Convert.ToInt32(VchRec), 5).GetValue<string>("conditiontext");
            }
            HightList.Add(data5);

            base.Form.GridFlow.Refresh(HightList);
        }
        /// <summary>
        /// 设置单据的分级审核级数
        /// </summary>
        public void SetEModefy()
        {
            // Enables the label, reviewer box and button of each level up to AuditLevel and
            // disables the rest. With AuditLevel 3, levels four and five are disabled. Nothing
            // changes when the type code is 0 or less.
            if (Convert.ToInt32(VchTypeRec) <= 0)
            {
                return;
            }
            base.Form.EModeLabel1.IsEnabled = AuditLevel >= 1;
            base.Form.EModeLabel2.IsEnabled = AuditLevel >= 2;
            base.Form.EModeEmployee2.IsEnabled = AuditLevel >= 2;
            base.Form.EModeBtn2.IsEnabled = AuditLevel >= 2;
            base.Form.EModeEmployee2.TextColor = "Black";
            base.Form.EModeLabel3.IsEnabled = AuditLevel >= 3;
            base.Form.EModeEmployee3.IsEnabled = AuditLevel >= 3;
            base.Form.EModeBtn3.IsEnabled = AuditLevel >= 3;
            base.Form.EModeEmployee3.TextColor = "Black";
            base.Form.EModeLabel4.IsEnabled = AuditLevel >= 4;
            base.Form.EModeEmployee4.IsEnabled = AuditLevel >= 4;
            base.Form.EModeBtn4.IsEnabled = AuditLevel >= 4;
            base.Form.EModeEmployee4.TextColor = "Black";
            base.Form.EModeLabel5.IsEnabled = AuditLevel >= 5;
            base.Form.EModeEmployee5.IsEnabled = AuditLevel >= 5;
            base.Form.EModeBtn5.IsEnabled = AuditLevel >= 5;
            base.Form.EModeEmployee5.TextColor = "Black";
        }

        /// <summary>
        /// 分级审核级数改变 都会来到该事件
        /// </summary>
        internal void DoEmodifyChange(object sender, System.EventArgs e)
        {
            // Runs on every change of the level-count selector. A change that only echoes the
            // stored level, such as LoadVchAudit or CheckLevel setting the index, returns here
            // without marking the page as edited.
            if (AuditLevel == base.Form.Emodify.SelectedIndex + 1)
            {
                return;
            }
            ChangeFlag = true;
            AuditLevel = base.Form.Emodify.SelectedIndex + 1;
            // CheckLevel may reject a reduction and reset the selector. The grid is restyled
            // afterwards, so its greyed rows follow the final count.
            CheckLevel();
            SetGridFlowSataus();
        }

        /// <summary>
        /// 对分级审核级数进行检查
        /// </summary>
        internal void CheckHighLevel()
        {
            // Checks, before saving, whether the level count or advanced review can be applied
            // while bills of this type are still under review. It looks up the draft status and
            // the count of bills awaiting advanced review.
            string vchtypeName = FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", VchTypeRec, "vfullname"));
            int vchRec = Convert.ToInt32(VchTypeRec);
            string szmode = GetAuditTable(vchRec);

            IHashObject data = new HashObject();
            data["szmode"] = szmode;
            data["vchtype"] = vchRec;
            // Both look-ups use the service; GetHightCount is called with no callback here, and
            // its result is used directly.
            bool auditdraft = base.Service.HasAuditDraft(data);//是否存在未审核完的草稿
            int count = base.Service.GetHightCount(vchRec);//是否存在设置高级审核未审核的单据
            // Raising the level count is refused when bills are still pending advanced review and
            // unfinished drafts exist.
            if (count > 0 && AuditLevel > OldAuditLevel)
            {
                if (auditdraft)
                {
                    UIUtils.CheckError(true, "还存在未审核完成的" + vchtypeName + "，不能修改审核级数。");
                    return;
                }
            }

            // With no pending advanced-review bills, turning on advanced review with two or more
            // levels is refused only for the "DlyNdx" table. The other tables return without a
            // message.
            if (count <= 0)
            {
                if (auditdraft && AuditLevel >= 2 && base.Form.ckHightAudit.IsChecked)
                {
                    if (szmode != "DlyNdx")
                    {//应为草稿中还存在未审核完成的销售订单 进货订单，所以不能设置成高级审核
                        return;
                    }
                    else
                    {
                        UIUtils.CheckError(true, "业务草稿中存在" + vchtypeName + "，不能使用高级审核,只能使用普通审核。");
                    }
                }
            }
        }
        /// <summary>
        /// 单据级数调整    如果不符合条件则还是原来的级数
        /// </summary>
        /// <param name="checkFinish">是否只做检查</param>
        private bool CheckLevel(bool checkFinish = false)
        {
            // Checks a change of level count against the server and restores OldAuditLevel when
            // bills still depend on it. When checkFinish is true, the check always runs and the
            // result is returned. Otherwise the result is always false and the outcome is passed
            // to UIUtils.CheckError.
            int tempLevel = AuditLevel;
            if (checkFinish == false)
            {
                // An unchanged or higher level count, or 5, needs no server check; only a
                // reduction is checked. For example, going from OldAuditLevel 3 to 4 returns here,
                // and going from 3 to 2 continues.
                if (AuditLevel >= OldAuditLevel || AuditLevel == 5)
                {
                    SetEModefy();
                    base.Form.Emodify.Focus();
                    return false;
                }
            }
            // The two goods-request types (147 and 184) use a separate service check that takes no
            // level argument.
            if (VchTypeRec == (147).ToString() || VchTypeRec == (184).ToString())
            {
                bool IsExit = base.Service.CheckLevelApplyGoods();
                if (IsExit)
                {
                    // Reverting also happens in check mode (checkFinish), so DoCkAudit's call can
                    // move the selector back to the stored level count.
                    ChangeFlag = false;
                    base.Form.Emodify.SelectedIndex = OldAuditLevel - 1;
                    AuditLevel = base.Form.Emodify.SelectedIndex + 1;
                    SetEModefy();
                    base.Form.Emodify.Focus();
                }
                if (checkFinish)
                {
                    return IsExit;
                }
                if (VchTypeRec == (147).ToString())
                {
                    UIUtils.CheckError(IsExit, "还存在未配送完成的分级审核要货申请单，不能修改审核级数。");

                }
                else
                {
                    UIUtils.CheckError(IsExit, "还存在未配送完成的分级审核加盟店要货申请单，不能修改审核级数。");
                }
            }
            else
            {
                #region 判断审核级数是否修改
                string szmode = string.Empty;
                // Picks the table name for the service check in the same way as GetAuditTable, for
                // the types other than 147 and 184.
                if (VchTypeRec == (160).ToString()) { szmode = "IsOrderNdx"; } else if (VchTypeRec == (7).ToString() || VchTypeRec == (8).ToString()) { szmode = "DlyNdxOrder"; }
                else if (VchTypeRec == (163).ToString() || VchTypeRec == (164).ToString() || VchTypeRec == (165).ToString() || VchTypeRec == (166).ToString()) { szmode = "StockDlyndx"; } else { szmode = "DlyNdx"; }

                bool Hasbillnum = false;//有单据
                if (checkFinish)
                {
                    // Check mode passes -1 in place of a level count; a normal reduction passes
                    // the new AuditLevel.
                    Hasbillnum = base.Service.CheckLevel(-1, szmode, VchTypeRec);
                }
                else
                {
                    Hasbillnum = base.Service.CheckLevel(AuditLevel, szmode, VchTypeRec);
                }
                if (Hasbillnum == true)
                {
                    ChangeFlag = false;
                    base.Form.Emodify.SelectedIndex = OldAuditLevel - 1;
                    AuditLevel = base.Form.Emodify.SelectedIndex + 1;
                    SetEModefy();
                    base.Form.Emodify.Focus();
                }
                if (szmode == "StockDlyndx")
                {
                    string vchtypeName = FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", VchTypeRec, "vfullname"));
                    if (checkFinish)
                    {
                        return Hasbillnum;
                    }
                    UIUtils.CheckError(Hasbillnum, "还存在未审核完成的" + vchtypeName + "，不能修改审核级数。");
                }
                else
                {
                    if (checkFinish)
                    {
                        return Hasbillnum;
                    }
                    SetGridFlowSataus();
                    // tempLevel is the level the user picked before any revert, so the message
                    // names the rejected value.
                    UIUtils.CheckError(Hasbillnum, szmode.Equals("DlyNdx") ? ("草稿中存在比" + tempLevel + "级大的审核记录，不能修改审核级数。\n请先处理草稿审核情况！")
                        : ("未完成的订单中存在比" + tempLevel + "级大的审核记录，不能修改审核级数。\n请先处理订单审核情况！"));
                }
                #endregion
            }
            SetEModefy();
            return false;
        }
        /// <summary>
        /// 设置表格审核级数的样式
        /// 当调整的审核级数后 如果级数比较低了则自动灰色级数
        /// 如果调整的审核级数比原来的高了 重新调整样式
        /// 从缓存获取数据 调整级数 又更新了数据源
        /// </summary>
        public void SetGridFlowSataus()
        {
            // Greys every grid row whose index is above the selected level count and resets the
            // others to black on white. With Emodify index 2, rows 0 to 2 become normal and rows 3
            // and 4 turn grey. GridRowRendering paints these colours.
            IList data = base.Form.GridFlow.SaveData();//获取表格数据
            int count = data.Count;
            for (int i = count - 1; i >= 0; i--)
            {
                IHashObject rowdata = data[i] as IHashObject;
                int checkIndex = base.Form.Emodify.SelectedIndex;
                //需要改变颜色的  不论条件  文字颜色和背景颜色同步改变
                if (i > checkIndex)
                {
                    rowdata["textcolor"] = "#CDC9C9";
                    rowdata["backcolor"] = "#FAFAFA";
                    base.Form.GridFlow.ModifyRowData(i, rowdata, true);

                }
                else
                {
                    rowdata["textcolor"] = "black";
                    rowdata["backcolor"] = "white";
                    base.Form.GridFlow.ModifyRowData(i, rowdata, true);
                }
            }
        }
        /// <summary>
        /// 更新表格中的信息
        /// 其表格级数一开始为空
        /// 从缓存中加载表格数据
        /// 从审核人员选择界面 选择条件完成后  来到了该方法  重新提交数据 使得表格中显示数据
        /// </summary>
        /// <param name="level">级数</param>
        /// <param name="etypeid">人员ID</param>
        /// <param name="efullname">人员名称</param>
        private void UpdateFlowHight(int level, string etypeid, string efullname)
        {
            // Writes a level's chosen reviewers and its condition into grid row level - 1, and
            // stores the merged row on that level's button Tag. SaveDate and
            // DoConditionDoubleClick later read that Tag.
            IHashObject rowData = base.Form.GridFlow.GetRowData(level - 1) ?? new HashObject();
            IHashObject tempData = rowData;
            tempData["level"] = level;
            tempData["etypeid"] = etypeid;
            tempData["efullname"] = efullname;
            // A row with no condition yet shows the all-review text and gets "ckall" set.
            if (Galbenia.Windows.Common.CustomString.Empty(tempData.GetValue<string>("condition")))
            {
                tempData["condition"] = "全部审核；";
                tempData["ckall"] = true;
            }
            tempData["vchtype"] = VchTypeRec;
            IHashObject conditionData = new HashObject();
            #region  获取条件数据
            // Starts from the condition the user has already edited on the level's button. Levels
            // outside 2 to 5 keep an empty object.
            switch (level)
            {
                case 2:
                    conditionData = base.Form.EModeBtn2.Tag as IHashObject ?? new HashObject();
                    break;
                case 3:
                    conditionData = base.Form.EModeBtn3.Tag as IHashObject ?? new HashObject();
                    break;
                case 4:
                    conditionData = base.Form.EModeBtn4.Tag as IHashObject ?? new HashObject();
                    break;
                case 5:
                    conditionData = base.Form.EModeBtn5.Tag as IHashObject ?? new HashObject();
                    break;
                default:
                    break;
            }
            #endregion
            //如果条件是空则默认为全部审核
            if (conditionData.Count == 0)
            {
                // With no edited condition, the level's stored condition is fetched from the
                // server through a fresh proxy.
                conditionData = new BusinessFlowServiceProxy().GetHightAudion(Convert.ToInt32(VchTypeRec), level);
            }
            // The row is cloned before the condition values are copied onto it, so the clone
            // carries both. The displayed "condition" then comes from "conditiontext", or from the
            // all-review text when that is empty.
            IHashObject TD = tempData.Clone();
            //重新加载数据
            conditionData.CopyTo(TD);
            if (Galbenia.Windows.Common.CustomString.Empty(TD.GetValue<string>("conditiontext", string.Empty)))
            {
                TD["condition"] = "全部审核；";
            }
            else
            {
                TD["condition"] = TD.GetValue<string>("conditiontext", string.Empty);
            }
            //对应按钮存储条件对象
            base.Form.FindControl<GraspButton>("EModeBtn" + level).Tag = TD;
            base.Form.GridFlow.ModifyRowData(level - 1, TD, true);
        }
        /// <summary>
        /// Maps a bill-type code to the table name the service checks for unfinished bills. For
        /// example, 7 gives "DlyNdxOrder", 164 gives "StockDlyndx", and any code not listed gives
        /// "DlyNdx".
        /// </summary>
        private string GetAuditTable(int iVchtype)
        {
            string szmode = string.Empty;
            if (iVchtype == 7 || iVchtype == 8)
            {
                szmode = "DlyNdxOrder";
            }
            else if (iVchtype == 160)
            {
                szmode = "IsOrderNdx";
            }
            else if (iVchtype == 147 || iVchtype == 184)
            {
                szmode = "ApplyGoodsNdx";
            }
            else if (iVchtype == 163 || iVchtype == 164 || iVchtype == 165 || iVchtype == 166)
            {
                szmode = "StockDlyndx";
            }
            else
            {
                szmode = "DlyNdx";
            }
            return szmode;
        }
        #region 双击级数中的表情件
        /// <summary>
        /// 双击人员一
        /// </summary>
        internal void DoEModeBtn2Click(object sender, System.EventArgs e)
        {
            // Opens the reviewer picker for level two, seeded with the current level-two list
            // through PageParams.
            BusinessFlowSelectEAction action = new BusinessFlowSelectEAction();
            action.PageParams["EModeFlow"] = EModeFlow2;//要导入的数据源通过页面共享类后传回
            action.ExecuteModal();

            #region 匿名方法保存人员选择界面  选择的人员到当前界面上
            // On OK, the picker's list replaces the level's reviewers and the page is marked as
            // edited. Picking "A" and "B" gives the text "A,B" and ids "id1,id2,". An empty pick
            // clears the text. The grid row and the button Tag are then updated through
            // UpdateFlowHight.
            action.Form.Ok += (sender1, e1) =>
                {
                    ChangeFlag = true;
                    EModeFlow2.Clear();
                    Galbenia.Windows.Controls.ListItemCollection items = action.Form.EmployeeFlow.Items;
                    string TestUnit = string.Empty;
                    string Etypeid2 = string.Empty;
                    foreach (ListItem item in items)
                    {
                        HashObject data = new HashObject();
                        data["etypeid"] = item.Value;
                        data["efullname"] = item.Text;
                        TestUnit = TestUnit + data.GetValue<string>("efullname") + ",";
                        Etypeid2 = Etypeid2 + item.Value + ",";
                        EModeFlow2.Add(data);
                    }

                    base.Form.EModeEmployee2.Text = !string.IsNullOrEmpty(TestUnit) ? TestUnit.Substring(0, TestUnit.Length - 1) : string.Empty;
                    UpdateFlowHight(2, Etypeid2, base.Form.EModeEmployee2.Text);
                };
            #endregion
        }

        /// <summary>
        /// 双击三型人员选择界面
        /// </summary>
        internal void DoEModeBtn3Click(object sender, System.EventArgs e)
        {
            // Same as DoEModeBtn2Click, but for level three: it uses EModeFlow3 and its own text
            // box.
            BusinessFlowSelectEAction action = new BusinessFlowSelectEAction();
            action.PageParams["EModeFlow"] = EModeFlow3;
            action.ExecuteModal();

            #region 匿名方法保存人员选择界面  选择的人员到当前界面上
            action.Form.Ok += (sender1, e1) =>
                {
                    ChangeFlag = true;
                    EModeFlow3.Clear();
                    Galbenia.Windows.Controls.ListItemCollection items = action.Form.EmployeeFlow.Items;
                    string TestUnit = string.Empty;
                    string Etypeid3 = string.Empty;
                    foreach (ListItem item in items)
                    {
                        HashObject data = new HashObject();
                        data["etypeid"] = item.Value;
                        data["efullname"] = item.Text;
                        TestUnit = TestUnit + data.GetValue<string>("efullname") + ",";
                        Etypeid3 = Etypeid3 + item.Value + ",";
                        EModeFlow3.Add(data);
                    }
                    base.Form.EModeEmployee3.Text = !string.IsNullOrEmpty(TestUnit) ? TestUnit.Substring(0, TestUnit.Length - 1) : string.Empty;
                    UpdateFlowHight(3, Etypeid3, base.Form.EModeEmployee3.Text);
                };
            #endregion
        }
        /// <summary>
        /// 双击四级人员选择
        /// </summary>
        internal void DoEModeBtn4Click(object sender, System.EventArgs e)
        {
            // Same as DoEModeBtn2Click, but for level four: it uses EModeFlow4 and its own text
            // box.
            BusinessFlowSelectEAction action = new BusinessFlowSelectEAction();
            action.PageParams["EModeFlow"] = EModeFlow4;
            action.ExecuteModal();

            #region 匿名方法保存人员选择界面  选择的人员到当前界面上
            action.Form.Ok += (sender1, e1) =>
                {
                    ChangeFlag = true;
                    EModeFlow4.Clear();
                    Galbenia.Windows.Controls.ListItemCollection items = action.Form.EmployeeFlow.Items;
                    string TestUnit = string.Empty;
                    string Etypeid4 = string.Empty;
                    foreach (ListItem item in items)
                    {
                        HashObject data = new HashObject();
                        data["etypeid"] = item.Value;
                        Etypeid4 = Etypeid4 + item.Value + ",";
                        data["efullname"] = item.Text;
                        TestUnit = TestUnit + data.GetValue<string>("efullname") + ",";

                        EModeFlow4.Add(data);
                    }
                    base.Form.EModeEmployee4.Text = !string.IsNullOrEmpty(TestUnit) ? TestUnit.Substring(0, TestUnit.Length - 1) : string.Empty;
                    UpdateFlowHight(4, Etypeid4, base.Form.EModeEmployee4.Text);
                };
            #endregion
        }
        /// <summary>
        /// 双击五级人员
        /// </summary>
        internal void DoEModeBtn5Click(object sender, System.EventArgs e)
        {
            // Same as DoEModeBtn2Click, but for level five: it uses EModeFlow5 and its own text
            // box.
            BusinessFlowSelectEAction action = new BusinessFlowSelectEAction();
            action.PageParams["EModeFlow"] = EModeFlow5;
            action.ExecuteModal();

            #region 保存选择人员信息
            action.Form.Ok += (sender1, e1) =>
                {
                    ChangeFlag = true;
                    EModeFlow5.Clear();
                    string Etypeid5 = string.Empty;
                    Galbenia.Windows.Controls.ListItemCollection items = action.Form.EmployeeFlow.Items;
                    string TestUnit = string.Empty;
                    foreach (ListItem item in items)
                    {
                        HashObject data = new HashObject();
                        data["etypeid"] = item.Value;
                        Etypeid5 = Etypeid5 + item.Value + ",";
                        data["efullname"] = item.Text;
                        TestUnit = TestUnit + data.GetValue<string>("efullname") + ",";
                        EModeFlow5.Add(data);
                    }
                    base.Form.EModeEmployee5.Text = !string.IsNullOrEmpty(TestUnit) ? TestUnit.Substring(0, TestUnit.Length - 1) : string.Empty;
                    UpdateFlowHight(5, Etypeid5, base.Form.EModeEmployee5.Text);
                };
            #endregion
        }
        #endregion
        /// <summary>
        /// 级别Label改变事件
        /// </summary>
        internal void DoEModeLabelChange(object sender, System.EventArgs e)
        {
            // Label edits mark the page as edited unless they come from DoBillTypeChange loading a
            // new type.
            if (!InputChanged)
            {
                ChangeFlag = true;
            }
        }
        #endregion

        #region 单据种类改变
        /// <summary>
        /// 关闭
        /// </summary>
        internal void DoFormClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The close is always cancelled here. The form is closed later by calling Form.Close,
            // either at once or from the prompt's handler.
            e.Cancel = true;
            if (ChangeFlag)
            {
                string msgStr = "是否保存当前修改？";
                string[] buttonCaption = new string[] { "是(Y) ", "否(N)", "取消(C)" };
                bool highLight = true;
                Galbenia.Windows.Common.MessageBoxAskClosedHandler closeHandler = (result) =>
                {
                    // Result 0 saves and then closes, 1 closes without saving, and -1 or 2 leave
                    // the form open.
                    if (result == -1 || result == 2) return;
                    if (result == 0)
                    {
                        SaveDate();
                    }
                    base.Form.Close();
                };
                CarpaClient.GraspMessageBox.Ask(msgStr, buttonCaption, highLight, closeHandler);
            }
            else
            {
                base.Form.Close();
            }
        }
        #endregion
        #region 单据高级审核操作
        /// <summary>
        /// 普通审核
        /// </summary>
        internal void DoCkAudit(object sender, System.EventArgs e)
        {
            // Check mode (checkFinish = true) asks whether bills of this type still block a
            // change. That call can also put the level selector back to OldAuditLevel.
            bool isChange = this.CheckLevel(true);
            string vchtypeName = FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", VchTypeRec, "vfullname"));
            base.Service.GetHightCount(Convert.ToInt32(VchTypeRec), (count) =>
                {
                    // The switch to normal review is refused and the box unticked only when bills
                    // await advanced review, the level check found blocking bills, and the sender
                    // is not a ListBox.
                    if (count > 0 && isChange && !(sender is ListBox))
                    {
                        GraspMessageBox.Show("还存在未审核的" + vchtypeName + ",不能再切换成普通审核！");
                        base.Form.ckAudit.IsChecked = false;
                        return;
                    }
                    #region 界面显示状态
                    // Tag 1 means LoadVchAudit set the box, so the page is not marked as edited
                    // and the other box's Tag is cleared.
                    if (Convert.ToString(base.Form.ckAudit.Tag) != "1")
                    {
                        ChangeFlag = true;
                    }
                    else
                    {
                        base.Form.ckHightAudit.Tag = null;
                    }
                    // Shows the normal-review panel and swaps which checkbox is visible, so only
                    // the option for the other mode is offered.
                    if (base.Form.ckAudit.IsChecked)
                    {
                        base.Form.FlowType1.IsVisible = true;
                        base.Form.FlowType2.IsVisible = false;
                        base.Form.ckHightAudit.IsVisible = true;
                        base.Form.ckAudit.IsVisible = false;
                        base.Form.ckHightAudit.IsChecked = false;
                        base.Form.ckAudit.IsChecked = true;
                    }
                    #endregion
                });
        }
        /// <summary>
        /// 高级审核
        /// </summary>
        internal void DoCkHightAudit(object sender, System.EventArgs e)
        {
            //表示是双击审核票据类型修改过来的  所以不用修改changeFlag
            if (Convert.ToString(base.Form.ckHightAudit.Tag) != "1")
            {
                ChangeFlag = true;
            }
            else
            {
                base.Form.ckAudit.Tag = null;
            }
            // Shows the advanced-review panel and swaps which checkbox is visible, the mirror of
            // DoCkAudit. This handler makes no server check.
            if (base.Form.ckHightAudit.IsChecked)
            {
                base.Form.FlowType1.IsVisible = false;
                base.Form.FlowType2.IsVisible = true;
                base.Form.ckHightAudit.IsVisible = false;
                base.Form.ckAudit.IsVisible = true;
                base.Form.ckHightAudit.IsChecked = true;
                base.Form.ckAudit.IsChecked = false;
            }
        }
        #endregion

        #region 条件级数双击
        /// <summary>
        /// 双击审核人员
        /// </summary>
        internal void DoPersonDoubleClick(object sender, System.EventArgs e)
        {
            // Double-clicking the reviewer cell of a row opens that level's picker. Level one is
            // fixed. Levels above the selected count are ignored: with three levels, only rows 2
            // and 3 respond.
            IHashObject data = base.Form.GridFlow.SelectedRowData ?? new HashObject();
            int level = data.GetValue<int>("level", 0);
            if (level == 1)
            {
                return;
            }
            if (level > base.Form.Emodify.SelectedIndex + 1)//选择比分级审核级数大的时候不能操作
            {
                return;
            }
            switch (level)
            {
                case 2:
                    DoEModeBtn2Click(base.Form.EModeBtn2, new EventArgs());
                    break;
                case 3:
                    DoEModeBtn3Click(base.Form.EModeBtn3, new EventArgs());
                    break;
                case 4:
                    DoEModeBtn4Click(base.Form.EModeBtn4, new EventArgs());
                    break;
                case 5:
                    DoEModeBtn5Click(base.Form.EModeBtn5, new EventArgs());
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 双击审核条件
        /// </summary>
        internal void DoConditionDoubleClick(object sender, System.EventArgs e)
        {
            // Opens the condition editor for the double-clicked row's level, passing the bill
            // type, the level and the condition object on that level's button. Level one and
            // levels above the current count are ignored.
            IHashObject data = base.Form.GridFlow.SelectedRowData ?? new HashObject();
            string oldCondition = data.GetValue<string>("condition");
            int level = data.GetValue<int>("level", 0);
            if (level == 1)
            {
                return;
            }
            if (level > base.Form.Emodify.SelectedIndex + 1)//选择比分级审核级数大的时候不能操作
            {
                return;
            }

            AuditConditionAction action = new AuditConditionAction();
            action.PageParams["vchtype"] = VchTypeRec;
            action.PageParams["level"] = level;
            //通过Tag传递审核条件级数数据

            switch (level)
            {
                case 2:
                    action.PageParams["dataobj"] = base.Form.EModeBtn2.Tag;
                    break;
                case 3:
                    action.PageParams["dataobj"] = base.Form.EModeBtn3.Tag;
                    break;
                case 4:
                    action.PageParams["dataobj"] = base.Form.EModeBtn4.Tag;
                    break;
                case 5:
                    action.PageParams["dataobj"] = base.Form.EModeBtn5.Tag;
                    break;
                default:
                    break;
            }
            action.ExecuteModal();
            #region 保存返回数据，修改界面数据
            // On OK, the returned condition goes onto the level's button and the row's text is
            // updated.
            action.Form.Ok += (sender1, e1) =>
                {
                    ChangeFlag = true;
                    switch (level)
                    {
                        case 2:
                            base.Form.EModeBtn2.Tag = action.data ?? new HashObject();
                            break;
                        case 3:
                            base.Form.EModeBtn3.Tag = action.data ?? new HashObject();
                            break;
                        case 4:
                            base.Form.EModeBtn4.Tag = action.data ?? new HashObject();
                            break;
                        case 5:
                            base.Form.EModeBtn5.Tag = action.data ?? new HashObject();
                            break;
                        default:
                            break;
                    }
                    data["condition"] = action.conText;
                    #region 判断审核条件有无修改
                    // When the condition text has changed while drafts and bills pending advanced
                    // review both exist, the button gets action.formData in place of action.data,
                    // and the outcome is passed to UIUtils.CheckError.
                    if (oldCondition != action.conText)
                    {
                        int vchRec = Convert.ToInt32(VchTypeRec);
                        string szmode = GetAuditTable(vchRec);

                        IHashObject checkData = new HashObject();
                        checkData["szmode"] = szmode;
                        checkData["vchtype"] = vchRec;
                        bool auditdraft = base.Service.HasAuditDraft(checkData);//是否存在未审核完的草稿
                        int count = base.Service.GetHightCount(vchRec);//是否存在设置高级审核未审核的单据

                        string vchtypeName = FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", VchTypeRec, "vfullname"));

                        if (auditdraft && count > 0)
                        {
                            switch (level)
                            {
                                case 2:
                                    base.Form.EModeBtn2.Tag = action.formData ?? new HashObject();
                                    break;
                                case 3:
                                    base.Form.EModeBtn3.Tag = action.formData ?? new HashObject();
                                    break;
                                case 4:
                                    base.Form.EModeBtn4.Tag = action.formData ?? new HashObject();
                                    break;
                                case 5:
                                    base.Form.EModeBtn5.Tag = action.formData ?? new HashObject();
                                    break;
                                default:
                                    break;
                            }
                            if (szmode != "DlyNdx")
                            {
                                UIUtils.CheckError(true, "还存在未审核完成的" + vchtypeName + "，不能修改审核条件。");
                            }
                            else
                            {
                                UIUtils.CheckError(true, "业务草稿中还存在" + vchtypeName + "，不能修改审核条件。");
                            }
                        }
                    }
                    #endregion
                    // Writes the edited row back. The row shows action.conText whatever the
                    // outcome of the check above.
                    base.Form.GridFlow.ModifySelectedRowData(data);
                };
            #endregion
        }

        /// <summary>
        /// 普通和高级审核
        /// </summary>
        internal void DoRadType(object sender, System.EventArgs e)
        {
            // Handles a change of review mode. Going from mode 1 back to 0 is accepted at once.
            // Other changes are first checked with the server for unfinished bills.
            int newAuidType = base.Form.RadAuditType.SelectedIndex;
            if (auditType == 1 && newAuidType == 0)
            {
                auditType = 0;
                ChangeFlag = true;
                return;
            }
            #region 提示信息
            if (VchTypeRec == (147).ToString() || VchTypeRec == (184).ToString())
            {
                bool isExit = base.Service.CheckLevelApplyGoods();
                // For the goods-request types, a change to mode 0 is reported through
                // UIUtils.CheckError when undelivered requests exist.
                UIUtils.CheckError(isExit && newAuidType == 0, VchTypeRec == (147).ToString() ? "还存在未配送完成的分级审核要货申请单，不能修改审核方式。" : "还存在未配送完成的分级审核加盟店要货申请单，不能修改审核方式。");
            }
            else
            {
                string szmode = string.Empty;
                if (VchTypeRec == (160).ToString()) { szmode = "IsOrderNdx"; } else if (VchTypeRec == (7).ToString() || VchTypeRec == (8).ToString()) { szmode = "DlyNdxOrder"; }
                else if (VchTypeRec == (163).ToString() || VchTypeRec == (164).ToString() || VchTypeRec == (165).ToString() || VchTypeRec == (166).ToString()) { szmode = "StockDlyndx"; } else { szmode = "DlyNdx"; }
                // Uses the same table mapping as CheckLevel and passes the current AuditLevel.
                bool isUpdate = base.Service.CheckLevel(AuditLevel, szmode, VchTypeRec);
                if (isUpdate == true)
                {
                    string vchtypeName = FormatData.ObjToString(AppUtilsClient.GetBaseInfoCacheKeyValue("vtype", VchTypeRec, "vfullname"));
                    ChangeFlag = false;
                    // Switching from mode 0 to 1 while bills are unfinished shows a message and
                    // puts the radio back to 0 once the message closes. The page is not marked as
                    // edited in that case.
                    if (isUpdate && auditType == 0 && newAuidType == 1)
                    {
                        string msgStr = "还存在未审核完成的" + vchtypeName + "，不能修改审核方式！";
                        Galbenia.Windows.Common.MessageBoxShowClosedHandler closeHandler = () =>
                            {
                                auditType = 0;
                                base.Form.RadAuditType.SelectedIndex = 0;
                            };
                        CarpaClient.GraspMessageBox.Show(msgStr, closeHandler);
                        return;
                    }
                }
            }
            #endregion

            // Every other path that reaches here is an accepted mode change and marks the page as
            // edited.
            ChangeFlag = true;
        }
        #endregion
    }
}
