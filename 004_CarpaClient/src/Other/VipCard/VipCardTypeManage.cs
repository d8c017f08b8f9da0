/*
 * Shows VIP card types in a report grid and lets the user add, modify and delete them from three
 * buttons on the form's bottom-left strip. InitPage sets up the grid, hides the tree view, hooks a
 * display-text handler and wires the buttons, plus row double-click, to the handlers. Each handler
 * re-checks server activation and the operator permission first. It then opens a modal input
 * action, keyed by a control mode and a card type id, or calls the service to delete. Afterwards
 * it refreshes the grid page, reselects the row index captured beforehand and writes a log entry.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Carpa.Net;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Common;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Other.Proxy;
using GraspControls;
using CarpaClient;
using Button = Galbenia.Windows.Controls.Button;

namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// The page's Service property, typed by the proxy parameter, makes the existence check, card
    /// check and delete calls used by the handlers below.
    /// </summary>
    public class VipCardTypeManage : ReportPage<VipCardTypeManageServiceProxy>
    {
        /// <summary>
        /// Both keys name entries in the PageParams object handed to VipCardTypeManageInputAction:
        /// mode 0 with id 0 for a new type, mode 1 with the selected id for an edit.
        /// </summary>
        private const string STR_ControlMode = "ControlMode";
        private const string STR_CardTypeId = "CardTypeId";

        /// <summary>
        /// Passed as the first argument to LimitUtils.Limit in each button handler, so every
        /// operation is checked against this one permission number.
        /// </summary>
        public override int Limit()
        {
            return 378;
        }

        public override CarpaServer.Common.Proxy.OperatorLimit LimitType()
        {
            return CarpaServer.Common.Proxy.OperatorLimit.状态选项管理;
        }

        /// <summary>
        /// The second argument of each column is the row-data field name; "cardtypeid" is read back
        /// by the modify and delete handlers, and DoGetDisplayText switches on these names.
        /// </summary>
        protected override IList<Column> AppendGridColumns()
        {
            return new List<Column>()
            { 
                HHColumn.TextColumn("会员卡类型全名", "cardtypename", true, true),
                HHColumn.IntColumn("CardTypeID", "cardtypeid", false, true),
                HHColumn.CenDiscountColumn("固定折扣", "discount", false, true),
                HHColumn.TextColumn("升级卡类型", "updatecardtypename"),
                HHColumn.BoolColumn("折扣卡", "discountcard"),
                HHColumn.BoolColumn("消费限制卡", "extend"),
                HHColumn.BoolColumn("积分卡", "integral"),
                HHColumn.BoolColumn("储值卡", "lssave"),
                HHColumn.BoolColumn("会员价卡", "vipprice"),
                HHColumn.TotalColumn("最高消费额", "limittotal"),
                HHColumn.QtyColumn("最高消费次数", "limitcount"),
                HHColumn.MemoColumn("时段", "limitperiodtime"),
                HHColumn.DateColumn("自定义时段起", "limituserbegin"),
                HHColumn.DateColumn("自定义时段止", "limituserend"),
                HHColumn.TextColumn("备注", "comment")
            };
        }

        protected override void InitPage()
        {
            this.MainForm.Grid.ConfigID = 470;
            this.MainForm.Grid.ShowFooter = false;
            this.MainForm.Title = "会员卡类型管理";
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;

            // Only "limitperiodtime" is hooked here; the as-cast gives null for a column that is
            // not a TextColumn, so every name in this array must resolve to one or the += throws.
            var strarr = new string[] { "limitperiodtime" };
            foreach (string str in strarr)
            {
                (this.MainForm.Grid.FindColumn(str) as TextColumn).GetDisplayText += DoGetDisplayText;
            }

            // Each button is added both to the form's Controls and to the BottomLeft item list,
            // which places it in the bottom-left strip.
            Button btnAddButton = new Button();
            btnAddButton.Text = "新增";
            btnAddButton.Click += DoAddClick;
            this.MainForm.Controls.Add(btnAddButton);
            this.MainForm.BottomLeft.Items.Add(btnAddButton);

            Button btnModifyButton = new Button();
            btnModifyButton.Text = "修改";
            btnModifyButton.Click += DoModifyClick;
            this.MainForm.Controls.Add(btnModifyButton);
            this.MainForm.BottomLeft.Items.Add(btnModifyButton);

            Button btnDelButton = new Button();
            btnDelButton.Text = "删除";
            btnDelButton.Click += DoDelClick;
            this.MainForm.Controls.Add(btnDelButton);
            this.MainForm.BottomLeft.Items.Add(btnDelButton);

            // Double-clicking a row runs the same path as the modify button, including its
            // permission and existence checks.
            this.MainForm.Grid.RowDoubleClick += DoModifyClick;
            this.MainForm.BaseInfoTreeView.IsVisible = false;
            this.MainForm.BaseInfoTreeSpacer.IsVisible = false;
        }

        internal void DoAddClick(object sender, EventArgs e)
        {
            //新增前再次检查服务器时间，必须在操作时判断时间
            AppUtilsClient.CheckActiveThrowMessage();
            //判断新增权限
            LimitUtils.Limit(this.Limit(),(CarpaServer.Common.Proxy.OperatorLimit)2,1);

            // The index is captured before the dialog opens so the refresh afterwards can put the
            // selection back on the same row position.
            int index = this.MainForm.Grid.SelectedRowIndex;

            VipCardTypeManageInputAction oVipCardTypeManageInputAction = new VipCardTypeManageInputAction();
            IHashObject oHashObject = new HashObject();
            oHashObject[STR_ControlMode] = 0;
            oHashObject[STR_CardTypeId] = 0;

            oVipCardTypeManageInputAction.PageParams = oHashObject;
            oVipCardTypeManageInputAction.ExecuteModal();
            // The refresh and log are tied to the input form's Close button rather than an Ok
            // event.
            oVipCardTypeManageInputAction.Form.Close.Click += (sender1, e1) =>
            {
                this.MainForm.Grid.Pager.RefreshPage(() =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                });
                BusinessComm.WriteLog(MainForm.Title, "新增","",0);
            };
        }

        internal void DoModifyClick(object sender, EventArgs e)
        {
            IHashObject rowdata = this.MainForm.Grid.SelectedRowData;
            // With no selected row the handler returns silently, before the activation and
            // permission checks run.
            if (rowdata == null) return;

            //修改前再次检查服务器时间、必须在操作时判断时间
            AppUtilsClient.CheckActiveThrowMessage();
            //判断修改权限
            LimitUtils.Limit(this.Limit(), (CarpaServer.Common.Proxy.OperatorLimit)3, 1);

            // The selection is read again after the checks, and the index comes from the same
            // moment.
            rowdata=this.MainForm.Grid.SelectedRowData;
            int index = this.MainForm.Grid.SelectedRowIndex;

            int nCardID = 0;
            nCardID = rowdata.GetValue<int>("cardtypeid");
            // A synchronous server check. If the card type no longer exists, the user is told and
            // the grid is refreshed so the stale row disappears.
            if (!this.Service.isExistCardType(nCardID))
            {
                GraspMessageBox.Show("该卡类型可能已经被删除！");
                this.MainForm.Grid.Pager.RefreshPage(() =>
                {
                    ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                });
                return;
            }

            // The second check is asynchronous; any non-empty list from CheckCard gets the same
            // message and refresh and stops the edit, so the input form opens only inside this
            // callback.
            this.Service.CheckCard(nCardID, delegate(IList lList)
            {
                if (lList.Count != 0)
                {
                    GraspMessageBox.Show("该卡类型可能已经被删除！");
                    this.MainForm.Grid.Pager.RefreshPage(() =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                    });
                    return;
                }
                VipCardTypeManageInputAction oVipCardTypeManageInputAction = new VipCardTypeManageInputAction();
                IHashObject oHashObject = new HashObject();
                oHashObject[STR_ControlMode] = 1;
                oHashObject[STR_CardTypeId] = nCardID;

                oVipCardTypeManageInputAction.PageParams = oHashObject;
                oVipCardTypeManageInputAction.ExecuteModal();
                // Unlike the add path, the grid refresh and log happen only when the input form
                // raises Ok.
                oVipCardTypeManageInputAction.Form.Ok += (sender1, e1) =>
                {
                    this.MainForm.Grid.Pager.RefreshPage(() =>
                    {
                        ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                    });
                    BusinessComm.WriteLog(MainForm.Title, "修改", "", 0);
                };
            });
        }

        internal void DoDelClick(object sender, EventArgs e)
        {
            // Returns without prompting when no row is selected.
            if (this.MainForm.Grid.SelectedRowData == null) return;
            //删除前再次检查服务器时间、必须在操作时判断时间
            AppUtilsClient.CheckActiveThrowMessage();
            IHashObject rowdata = this.MainForm.Grid.SelectedRowData;
            int index = this.MainForm.Grid.SelectedRowIndex;

            //判断删除权限
            LimitUtils.Limit(this.Limit(), (CarpaServer.Common.Proxy.OperatorLimit)3, 1);

            // Nothing is sent to the server unless the user confirms; a cancelled prompt leaves
            // the grid untouched.
            GraspMessageBox.Confirm("数据删除后不能恢复，确认删除吗？", delegate(bool onOK)
            {
                if (onOK)
                {
                    IHashObject oHashObject = new HashObject();
                    // The delete request carries the mode flag "T", the selected row's card type
                    // id and the current user id.
                    oHashObject["mode"] = "T";
                    oHashObject["cardtypeid"] = rowdata.GetValue<int>("cardtypeid");
                    oHashObject["userid"] = UserInfo.UserID;
                    this.Service.DeleteCardType(oHashObject, delegate(int result)
                    {
                        // Each check pairs a server result code with its message: type already in
                        // use, bound to a WeChat member card, the WeChat default new-member type,
                        // or a database failure. Any other result goes on to refresh and log.
                        UIUtils.CheckError(result == -1477, "该会员卡类型已有使用，不能删除！");
                        UIUtils.CheckError(result == -1478, "该类型的卡与微信会员卡绑定，不能删除！");
                        UIUtils.CheckError(result == -1479, "该类型的卡为微信默认新增会员类型，不能删除！");

                        UIUtils.CheckError(result == -1087, "数据库操作失败，请与开发商联系！");

                        this.MainForm.Grid.Pager.RefreshPage(() =>
                        {
                            ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                        });

                        BusinessComm.WriteLog(MainForm.Title, "删除", "", 0);
                    });
                }
            });
        }

        /// <summary>
        /// Rewrites the grid cell text by column name; columns not listed keep their text
        /// unchanged.
        /// </summary>
        public void DoGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            string strColumnName = e.Column.ColumnName;
            string strText = e.Text;
            switch (strColumnName)
            {
                // Flag columns show a check mark when the stored text is "1", except "extend",
                // which uses "T".
                case "discountcard":
                case "integral":
                case "lssave":
                case "vipprice":
                    strText = GetReplaceText(strText, "1");
                    break;
                case "extend":
                    strText = GetReplaceText(strText, "T");
                    break;
                case "limitperiodtime":
                    // Maps the period code to a label, for example "2" becomes the per-quarter
                    // label and "4" the custom-period label.
                    switch (strText)
                    {
                        case "0":
                            strText = "不受限制";
                            break;
                        case "1":
                            strText = "每月";
                            break;
                        case "2":
                            strText = "每季";
                            break;
                        case "3":
                            strText = "每年";
                            break;
                        case "4":
                            strText = "自定义";
                            break;
                        // Any other code, including an empty cell, displays as blank.
                        default:
                            strText = "";
                            break;
                    }
                    break;
            }

            e.Text = strText;
        }

        /// <summary>
        /// Exact string equality: text "1" with format "1" returns "√", while "0", "T" or null
        /// return an empty string.
        /// </summary>
        private string GetReplaceText(string text, string format)
        {
            if (text == format)
            {
                return "√";
            }
            else
            {
                return "";
            }
        }
    }
}
