/*
 * Batch issue dialog for cash vouchers: the operator picks a voucher type, a starting number and a
 * count, and the end number is derived from those. When the chosen type is bound to members, the
 * grid collects one member card per voucher. Initialize wires the control events, then the type
 * selector, then the grid columns. Confirm validates the fields and sends the header and grid rows
 * to the service. On success it can refresh the grid of an optional target form before closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using CarpaClient.Other;
using CarpaClient.Other.VipCard;
using CarpaClient.Tc;
using CarpaServer.Common.Proxy;
using GraspControls.Tc;
using CarpaClient.Report;

namespace CarpaClient.XJJ
{
    //批量发卡
    public class XJJInputMoreAction : PageAction<XJJInputMoreForm, XJJInputServiceProxy>
    {
        /// <summary>
        /// Optional form whose grid is refreshed after a successful save; when it is null, no
        /// refresh is done.
        /// </summary>
        public Form TargetForm
        {
            get;
            set;
        }

        public XJJInputMoreAction(XJJInputMoreForm form)
            : base(form)
        {
        }

        public XJJInputMoreAction()
        {
        }

        protected override XJJInputMoreForm CreateForm()
        {
            return GamlReader.LoadForm<XJJInputMoreForm>("XJJ/XJJInputMore.gaml");
        }

        /// <summary>
        /// Event handlers are attached before the selector and columns are set up, and the grid
        /// starts disabled until a member-bound voucher type is chosen.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            InitForm();
            IniTC();
            InitGridColumns();
        }

        private void InitForm()
        {
            // The dates and total are read-only because they are filled from the selected voucher
            // type in TcSelectorSelected.
            Form.Grid.IsEnabled = false;
            Form.DateBegin.IsReadOnly = true;
            Form.DateEnd.IsReadOnly = true;
            Form.XJTotal.IsReadOnly = true;
            Form.XJTotal.DecimalScale = DitDefInfo.DitTotal;
            Form.XJJCount.LostFocus += new System.EventHandler(OnXJJCountLostFocus);
            Form.NumberBegin.LostFocus += new EventHandler(OnNumberBeginLostFocus);
            Form.Confirm.Click += new EventHandler(DoConfirmClick);
            Form.Delete.Click += new EventHandler(DoDelete);
            // Enter or double-click on a row opens the member card query to fill that row.
            Form.Grid.RowEnterPress += DoButtonClickCardno;
            Form.Grid.RowDoubleClick += DoButtonClickCardno;
            Form.Grid.SelectedRowDeleting += new EventHandler<CancelEventArgs>(DoSelectedRowDeleting);
        }

        internal void DoDelete(object sender, EventArgs e)
        {
            if (Form.Grid.SelectedRowData == null || Form.Grid.SelectedRowData.Count == 0)
            {
                return;
            }

            Form.Grid.DeleteSelectedRow();
        }
        /// <summary>
        /// The grid's own deletion is cancelled and the selected row is removed here instead; like
        /// the Delete button, it does nothing when no row is selected.
        /// </summary>
        private void DoSelectedRowDeleting(object sender, CancelEventArgs e)
        {
            e.Cancel = true;
            if (Form.Grid.SelectedRowData == null || Form.Grid.SelectedRowData.Count == 0)
            {
                return;
            }

            Form.Grid.DeleteSelectedRow();
        }

        /// <summary>
        /// 起始卡号的失去焦点事件
        /// </summary>
        internal void OnNumberBeginLostFocus(object sender, EventArgs e)
        {
            // The start number is trimmed before the end number is recomputed from it.
            Form.NumberBegin.Text = Form.NumberBegin.Text.Trim();
            XJJcount();
        }

        /// <summary>
        /// 发放张数的失去焦点事件
        /// </summary>
        internal void OnXJJCountLostFocus(object sender, EventArgs e)
        {
            XJJcount();
        }

        /// <summary>
        /// 初始化表格
        /// </summary>
        public void InitGridColumns()
        {
            Form.Grid.AllowAddColumn = true;
            Form.Grid.AllowExpression = false;

            // Columns are cleared first, so calling this again rebuilds them rather than
            // duplicating them.
            Form.Grid.Columns.Clear();
            Form.Grid.Columns.Add(HHColumn.TextColumn("会员卡号ID", "cardid", false, true, HorizontalAlignment.Left, 0));
            Column columncardno = HHColumn.TextColumn("会员卡号", "cardno", true, true, HorizontalAlignment.Left, 0);
            Form.Grid.Columns.Add(columncardno);
            Column columnholdername = HHColumn.TextColumn("持卡人", "holdername", true, true, HorizontalAlignment.Left, 0);
            Form.Grid.Columns.Add(columnholdername);
            Form.Grid.Columns.Add(HHColumn.TextColumn("卡类型", "cardtypename", true, true, HorizontalAlignment.Left, 0));
            Form.Grid.Columns.Add(HHColumn.TextColumn("联系人电话", "holdertel", true, true, HorizontalAlignment.Left, 0));

        }

        /// <summary>
        /// 计算卡号
        /// </summary>
        internal void XJJcount()
        {
            // An empty or unparsable count becomes 0, and a count of 0 or 1 leaves the end number
            // equal to the start number.
            int xjjcount = FormatData.StringToInt32(Form.XJJCount.Text, 0);
            string numberEnd = Form.NumberBegin.Text;
            if (xjjcount > 1)
            {
                // The start code is incremented count minus one times; for example, count 3 runs
                // the loop for i = 2 and 3, so two increments give the third number.
                for (int i = 2; i < xjjcount + 1; i++)
                {
                    numberEnd = FunAppc.IncUserCode(numberEnd); //编码增1
                }
            }

            // The end number may be at most 18 characters; a longer result resets the start number
            // to "1", moves focus there and reports the error.
            if (numberEnd.Length <= 18) //设置18位判断
            {
                Form.NumberEnd.Text = numberEnd;
            }
            else //超过18位
            {
                Form.NumberBegin.Text = "1";
                Form.NumberBegin.Focus();
                Galbenia.Windows.Common.UIUtils.CheckError(true, "终止号超长，请调整起始号或发放张数!");
            }
        }

        #region 现金卷类型查询弹出框
        /// <summary>
        /// 初始化TC
        /// </summary>
        internal void IniTC()
        {
            // The mode is cloned before the only-enabled unit is added, so the unit goes onto a
            // copy rather than onto the mode returned by FindSelector.
            SelectorMode typemode = GraspSelectorManager.FindSelector(Form.XJtype.TypeName, Form.XJtype.ModeName).Clone();
            typemode.Units.Add(SelectorUnit.OnlyEnabled);
            Form.XJtype.Mode = typemode;
            Form.XJtype.SelectorSelected += TcSelectorSelected;
        }

        /// <summary>
        /// TC选择器回填
        /// </summary>
        public void TcSelectorSelected(object sender, SelectorSelectedEventArgs e)
        {
            // Only the first returned row is used; its total and dates fill the read-only fields.
            IHashObject returnData = ((TcBasePageAction)e.Form.Action).ReturnRowDataList[0];
            if (returnData != null)
            {
                Form.XJTotal.Text = returnData.GetValue("total", "");
                Form.DateBegin.Text = returnData.GetValue("startdata", "");
                Form.DateEnd.Text = returnData.GetValue("enddata", "");

                // IsPDCY is true unless bingingvip is 1, so the grid is enabled only for
                // member-bound voucher types.
                bool IsPDCY = returnData.GetValue("bingingvip", 0) == 1 ? false : true;
                Form.Grid.IsEnabled = !IsPDCY;
                ReportCommon.SetSelectorEditName(Form.XJtype, returnData.GetValue("xjtypeid", ""), "xj");

                //会员卡，打开会员卡查询
                if (returnData.GetValue("bingingvip", 0) == 1)
                {
                    // For a member-bound type, the first row is selected and grid focus is queued
                    // on the dispatcher rather than set immediately.
                    Form.Grid.SelectedRowIndex = 0;
                    Form.Dispatcher.BeginInvoke(() =>
                                                    {
                                                        Form.Grid.Focus();
                                                    });

                }
                else
                {
                    // Otherwise, grid rows left from an earlier type are cleared and focus goes to
                    // Confirm.
                    Form.Grid.Clear();
                    Form.Confirm.Focus(true);
                }

            }
        }
        #endregion

        /// <summary>
        /// 设置当表格获取焦点时打开卡号查找界面
        /// </summary>
        private void SetCardNoStatus(bool isReadOnly)
        {
            // Acts only when the read-only state changes, so the row handlers are subscribed or
            // unsubscribed once per change rather than stacking.
            if (Form.Grid.IsReadOnly != isReadOnly)
            {
                Form.Grid.IsReadOnly = isReadOnly;
                if (isReadOnly)
                {
                    Form.Grid.RowEnterPress -= this.DoButtonClickCardno;
                    Form.Grid.RowDoubleClick -= this.DoButtonClickCardno;
                }
                else
                {
                    Form.Grid.RowEnterPress += this.DoButtonClickCardno;
                    Form.Grid.RowDoubleClick += this.DoButtonClickCardno;
                }

            }
        }

        internal void DoConfirmClick(object sender, EventArgs e)
        {
            //起始号
            AppUtilsClient.CheckMessageAndForcus(Form.NumberBegin.Text.Trim() == "", Form.NumberBegin.Label + "不能为空！", Form.NumberBegin);

            //终止号
            AppUtilsClient.CheckMessageAndForcus(Form.NumberEnd.Text.Trim() == "", Form.NumberEnd.Label + "不能为空！", Form.NumberEnd);

            //现金卷类型
            AppUtilsClient.CheckMessageAndForcus(Form.XJtype.Text.Trim() == "", Form.XJtype.Label + "不能为空！", Form.XJtype);

            //发放个数
            AppUtilsClient.CheckMessageAndForcus(Form.XJJCount.Text.Trim() == "", Form.XJJCount.Label + "不能为空！", Form.XJJCount);

            // Grid rows are collected even when the grid is disabled and are passed to the service
            // either way.
            IList gridData = Form.Grid.SaveData();
            if (Form.Grid.IsEnabled)
            {
                // The check compares text, so the row count must match the count field exactly as
                // typed; for example, 5 rows against "05" still fails.
                if (gridData.Count.ToString() != Form.XJJCount.Text.Trim())
                {
                    Galbenia.Windows.Common.UIUtils.CheckError(true, "绑定的会员卡数与发放张数不一致！");
                }
            }

            IHashObject sadata = Form.SaveData();
            // The header gets the current user id and the two date texts, which the type selector
            // filled in.
            sadata["operatorid"] = UserInfo.UserID;

            sadata["startdata"] = Form.DateBegin.Text;
            sadata["enddata"] = Form.DateEnd.Text;
            Service.SaveXJJList(sadata, gridData, delegate(IHashObject returnObj)
            {
                // A non-zero result shows the server's @errstr message and then raises the
                // termination error once the message box callback runs.
                if (returnObj.GetValue("result", 0) != 0)
                {
                    string message = returnObj.GetValue("@errstr", "");
                    Galbenia.Windows.Common.MessageBox.Show(message + "操作失败！", delegate()
                    {
                        Galbenia.Windows.Common.UIUtils.CheckError(true, "批量发卡已终止。");
                    });
                }
                else
                {
                    Galbenia.Windows.Common.MessageBox.Show("全部发卡成功！");
                    if (TargetForm != null)
                    {
                        // PageParams is replaced by whatever RefreshGrid returns for the target
                        // form.
                        PageParams = GetBasicInformation.RefreshGrid(TargetForm, BaseTypePageStatus.None, PageParams);
                    }
                }
                // A result of -4 returns before DoOk and leaves the dialog open; every other
                // result, including other failures, reaches DoOk.
                if (returnObj.GetValue("result", 0) == -4)
                {
                    return;
                }
                Form.DoOk();
            });



        }

        internal void DoButtonClickCardno(object sender, EventArgs e)
        {
            // Opens the multi-select member card query modally, and its Ok handler is attached
            // after ExecuteModal returns.
            VipQueryMultAction action = new VipQueryMultAction();
            action.ExecuteModal();


            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {

                if (action.resultObj != null && action.resultObj.Count > 0)
                {
                    // A single returned card overwrites the selected row, while several cards are
                    // each appended as new rows.
                    if (action.resultObj.Count == 1)
                    {
                        Form.Grid.ModifySelectedRowData(action.resultObj[0]);
                    }
                    else
                    {
                        foreach (IHashObject item in action.resultObj)
                        {
                            Form.Grid.AppendRowData(item);
                        }

                    }
                }
            };
        }
    }
}
