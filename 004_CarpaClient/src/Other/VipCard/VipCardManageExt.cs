/*
 * Runs the membership-card management report page: it defines the grid columns, puts filter labels
 * in the header and a row of action buttons in the footer, and wires grid events that keep the
 * start/stop and WeChat-unbind buttons in step with the selected row. Most button handlers read
 * the selected grid row, call AppUtilsClient.CheckActiveThrowMessage, check an operator right
 * through LimitUtils, then open a modal action or call the Service proxy. Edits usually end by
 * reloading the current pager page and reselecting the previous row index. PageParams holds the
 * shared query state: the condition dialog copies its result into it, the header labels show it,
 * and refreshes pass it to the pager. SetCardState is the common path for use, stop, lost and
 * clear requests.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClientScheme.Report;
using GraspControls;
using CarpaClient.Common;
using CarpaClient;
using CarpaClient.Common;
using Galbenia.Windows.Common;
using Carpa.Net;
using CarpaClientScheme.Input;

namespace CarpaClient.Other.VipCard
{
    /// <summary>
    /// 会员卡管理
    /// </summary>
    public class VipCardManageExt : ReportPage<VipCardManageExtServiceProxy>
    {

        //页面状态
        private const string STR_ControlMode = "cMode";
        //页面权限
        public override int Limit()
        {
            // The handlers below pass the same literal 377 to LimitUtils.Limit for their add, edit
            // and delete checks, so a change here is not picked up by them.
            return 377;
        }
        #region 固定结构

        /// <summary>
        /// 页面类型
        /// </summary>
        /// <returns>数据权限</returns>
       public override OperatorLimit LimitType()
        {
            return OperatorLimit.ReadOrWrite;
        }

        /// <summary>
        /// 设置列
        /// </summary>
        /// <returns>列</returns>
        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            // ConfigID is assigned while the column list is built, so it is in place whenever the
            // base page asks for columns.
            MainForm.Grid.ConfigID = 472;
            // Each column binds to a field key of the row data, and the handlers read rows by
            // these same keys (cardid, cardno, cardstatename, bindwx, lssave, menname), so a
            // renamed key here must be matched there. The handlers also read wxopenid and
            // wxcardcode, which have no column, so a row carries more fields than the grid shows.
            // CardID is the only text column whose first flag is false. The two bool columns
            // display √ for true and an empty cell otherwise.
            return new List<Galbenia.Windows.Controls.Column>() 
                                    {
                                       CarpaClient.Common.HHColumn.TextColumn("CardID", "cardid", false, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.TextColumn("会员卡号", "cardno", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.DateColumn("发卡日期", "handoutdate", true, true)
                                       , CarpaClient.Common.HHColumn.DateColumn("到期日期", "validdate", true, true)
                                       , CarpaClient.Common.HHColumn.TextColumn("卡类型", "cardtypename", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.TextColumn("升级卡类型", "updatecardtypename", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.TextColumn("状态", "cardstatename", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.BoolColumn("绑定微信","bindwx", "√", "", true, true)
                                       , CarpaClient.Common.HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8",false)
                                       , CarpaClient.Common.HHColumn.TextColumn("介绍人卡号", "sponorcardno", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.TextColumn("持卡人", "holdername", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.QtyColumn("已介绍会员人数", "scount", true, true)
                                       , CarpaClient.Common.HHColumn.TextColumn("证件号码", "holderid", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.DateColumn("出生日期", "holderbirthday", true, true)
                                       , CarpaClient.Common.HHColumn.TextColumn("联系人电话", "holdertel", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.TextColumn("联系人地址", "holderadd", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.BoolColumn("储值卡","lssave", "√", "", true, true)
                                       , CarpaClient.Common.HHColumn.TotalColumn("储值余额","cursave", true, true)
                                       , CarpaClient.Common.HHColumn.TotalColumn("收款金额","sktotal", true, true)
                                       , CarpaClient.Common.HHColumn.TextColumn("适用门店","menname", true, true,HorizontalAlignment.Left,0)
                                       , CarpaClient.Common.HHColumn.TextColumn("备注","Comment", true, true,HorizontalAlignment.Left,0)
                                   };

        }
        /// <summary>
        /// Builds the header labels and footer buttons. Each control goes into MainForm.Controls
        /// and into a toolbar item list. Handlers later look controls up by these Name strings
        /// through MainForm.FindControl, so the names cardNo, holderName, phone, cardTypeID,
        /// startStopButton and DelCardBingding must match those lookups exactly.
        /// </summary>
        protected override void InitPage()
        {
            MainForm.Title = "会员卡管理";
            MainForm.PageTitle.Text = "会员卡管理";
            // The base-info tree view is hidden; nothing else on this page refers to it.
            MainForm.BaseInfoTreeView.IsVisible = false;
            //头部
            TextLabel txtCardNo = new TextLabel();
            txtCardNo.Label = "卡号:";
            txtCardNo.Width = 200;
            txtCardNo.Name = "cardNo";
            // The label starts with whatever cardno PageParams already holds; UpdateLable later
            // replaces a missing value with a default caption.
            txtCardNo.Text = PageParams.GetValue<string>("cardno");
            MainForm.Controls.Add(txtCardNo);
            MainForm.SecondLeft.Items.Add(txtCardNo);

            TextLabel txtVipName = new TextLabel();
            txtVipName.Label = "持卡人:";
            txtVipName.Width = 200;
            txtVipName.Name = "holderName";
            txtVipName.Text = PageParams.GetValue<string>("holdername");
            MainForm.Controls.Add(txtVipName);
            MainForm.SecondLeft.Items.Add(txtVipName);

            TextLabel txtPhone = new TextLabel();
            txtPhone.Label = "电话:";
            txtPhone.Width = 200;
            txtPhone.Name = "phone";
            txtPhone.Text = PageParams.GetValue<string>("phone");
            MainForm.Controls.Add(txtPhone);
            MainForm.SecondLeft.Items.Add(txtPhone);

            TextLabel txtType = new TextLabel();
            txtType.Label = "卡类型:";
            txtType.Width = 200;
            txtType.Name = "cardTypeID";
            // This label shows the raw cardtypeid value from PageParams, not a type name.
            txtType.Text = PageParams.GetValue<string>("cardtypeid");
            MainForm.Controls.Add(txtType);
            MainForm.SecondLeft.Items.Add(txtType);

            //底部
            GraspButton condButton = new GraspButton();   //查询条件按钮
            // Opens the query-condition dialog; see CondButtonClick.
            condButton.Text = "查询条件";
            condButton.Name = "condButton";
            condButton.Click += new EventHandler(CondButtonClick);
            MainForm.Controls.Add(condButton);
            MainForm.BottomLeft.Items.Add(condButton);

            GraspButton addButton = new GraspButton();   //新增    
            addButton.Text = "新增";
            addButton.Name = "addButton";
            addButton.Click += new EventHandler(addButtonClick);
            MainForm.Controls.Add(addButton);
            MainForm.BottomLeft.Items.Add(addButton);

            GraspButton editButton = new GraspButton();     //修改
            editButton.Text = "修改";
            editButton.Name = "editButton";
            editButton.Click += new EventHandler(EditButtonClick);
            MainForm.Controls.Add(editButton);
            MainForm.BottomLeft.Items.Add(editButton);

            GraspButton delButton = new GraspButton();
            delButton.Text = "删除";
            delButton.Name = "delButton";
            delButton.Click += new EventHandler(DelButtonClick);
            MainForm.Controls.Add(delButton);
            MainForm.BottomLeft.Items.Add(delButton);

            GraspButton startStopButton = new GraspButton();//state
            // The initial caption is 启用; GridSelectionChanged and SetCardState switch it between
            // 启用 and 停用 to match the selected card's state.
            startStopButton.Text = "启用";
            startStopButton.Name = "startStopButton";
            startStopButton.Click += StartStopButtonClick;
            MainForm.Controls.Add(startStopButton);
            MainForm.BottomLeft.Items.Add(startStopButton);

            GraspButton lostButton = new GraspButton();
            lostButton.Text = "挂失";
            lostButton.Name = "lostButton";
            lostButton.Click += new EventHandler(LostButtonClick);
            MainForm.Controls.Add(lostButton);
            MainForm.BottomLeft.Items.Add(lostButton);

            GraspButton clearButton = new GraspButton();
            clearButton.Text = "清除";
            clearButton.Name = "clearButton";
            clearButton.Click += new EventHandler(ClearButtonClick);
            MainForm.Controls.Add(clearButton);

            MainForm.BottomLeft.Items.Add(clearButton);

            GraspButton pwdButton = new GraspButton();
            pwdButton.Text = "储值密码";
            pwdButton.Name = "pwdButton";
            pwdButton.Click += new EventHandler(PwdButtonClick);
            MainForm.Controls.Add(pwdButton);
            MainForm.BottomLeft.Items.Add(pwdButton);

            GraspButton clearPwdButton = new GraspButton();
            clearPwdButton.Text = "清空密码";
            clearPwdButton.Name = "clearPwdButton";
            clearPwdButton.Click += new EventHandler(ClearPwdButtonClick);
            MainForm.Controls.Add(clearPwdButton);
            MainForm.BottomLeft.Items.Add(clearPwdButton);

            GraspButton payButton = new GraspButton();
            payButton.Text = "充值";
            payButton.Name = "payButton";
            payButton.Click += new EventHandler(PayButtonClick);

            MainForm.Controls.Add(payButton);
            MainForm.BottomLeft.Items.Add(payButton);

            GraspButton payDetailButton = new GraspButton();
            payDetailButton.Text = "储值明细";
            payDetailButton.Name = "payDetailButton";
            payDetailButton.Click += new EventHandler(PayDetailButtonClick);
            MainForm.Controls.Add(payDetailButton);
            MainForm.BottomLeft.Items.Add(payDetailButton);

            GraspButton plfkButton = new GraspButton();   //批量发卡
            plfkButton.Text = "批量发卡";
            plfkButton.Name = "plfkButton";
            plfkButton.Click += new EventHandler(PlfkButtonClick);
            MainForm.Controls.Add(plfkButton);
            MainForm.BottomLeft.Items.Add(plfkButton);

            GraspButton writeCardButton = new GraspButton();
            writeCardButton.Text = "写卡";
            writeCardButton.Name = "writeCardButton";
            writeCardButton.Click += new EventHandler(WriteCardButtonClick);
            MainForm.Controls.Add(writeCardButton);
            MainForm.BottomLeft.Items.Add(writeCardButton);

            GraspButton readCardSettingButton = new GraspButton();
            readCardSettingButton.Text = "读卡设置";
            // The control name CardSettingButton differs from the variable name; no FindControl
            // call in this page uses it.
            readCardSettingButton.Name = "CardSettingButton";
            readCardSettingButton.Click += new EventHandler(ReadCardSettingButtonClick);
            MainForm.Controls.Add(readCardSettingButton);
            MainForm.BottomLeft.Items.Add(readCardSettingButton);

            GraspButton delCardBingding = new GraspButton();
            delCardBingding.Text = "解除微信绑定";
            // GridSelectionChanged finds this button by the name DelCardBingding and enables it
            // only for rows bound to WeChat.
            delCardBingding.Name = "DelCardBingding";
            delCardBingding.Click += new EventHandler(DoDelCardBingding);
            MainForm.Controls.Add(delCardBingding);
            MainForm.BottomLeft.Items.Add(delCardBingding);

            // Grid events drive button state. Selection changes update the start/stop and unbind
            // buttons, and both data binding and form load disable start/stop when the grid has no
            // rows.
            MainForm.Grid.RowDoubleClick += new EventHandler(GridRowDoubleClick);
            MainForm.Grid.SelectionChanged += new EventHandler(GridSelectionChanged);
            MainForm.Grid.AfterDataBind += DoAfterDataBind;
            MainForm.Loaded += DoLoaded;
        }
        #endregion

        #region 控件事件

        /// <summary>
        /// Keeps the start/stop button in step with the row. It is disabled when SelectedRowIndex
        /// is -1. Its caption is 停用 when the state name is 使用 and 启用 otherwise; for example, a row
        /// whose cardstatename is 挂失 gives 启用. The unbind button is updated afterwards, and only
        /// when a row object exists.
        /// </summary>
        void GridSelectionChanged(object sender, EventArgs e)
        {
            //设置启用停用不可用
            string name = "";
            if (MainForm.Grid.SelectedRowIndex >= 0)
            {
                // With no selection, name stays empty, so the caption falls to 启用.
                name = MainForm.Grid.FindRowData(MainForm.Grid.SelectedRowIndex).GetValue<string>("cardstatename");
            }
            GraspButton startStopButton = MainForm.FindControl<GraspButton>("startStopButton");
            if (startStopButton != null)
            {
                MainForm.FindControl<GraspButton>("startStopButton").IsEnabled = MainForm.Grid.SelectedRowIndex == -1 ? false : true;
                startStopButton.Text = (name == "使用") ? "停用" : "启用";
            }

            // A null row returns here, after the start/stop button has already been updated, so
            // the unbind button keeps its previous enabled state.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            GraspButton bt = MainForm.FindControl<GraspButton>("DelCardBingding");
            if (bt != null)
            {
                // bindwx is compared as the string 1; any other value disables unbinding.
                bt.IsEnabled = rowData.GetValue<string>("bindwx") == "1";
            }
        }

        /// <summary>
        /// Runs after each bind. A count of 0 disables start/stop; a non-empty result leaves the
        /// button as GridSelectionChanged last set it.
        /// </summary>
        internal void DoAfterDataBind(object sender, EventArgs e)
        {
            if (MainForm.Grid.DataSource.Count <= 0)
            {
                MainForm.FindControl<GraspButton>("startStopButton").IsEnabled = false;
            }

        }

        /// <summary>
        /// Repeats the empty-grid check once the form has finished loading.
        /// </summary>
        internal void DoLoaded(object sender, EventArgs e)
        {
            if (MainForm.Grid.DataSource.Count <= 0)
            {
                MainForm.FindControl<GraspButton>("startStopButton").IsEnabled = false;
            }

        }

        /// <summary>
        /// Maps the stored text 1 to a check mark and any other text, including 0, to an empty
        /// cell, the same display the bool columns get from their √ and empty-string arguments.
        /// </summary>
        internal void LssaveGetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (e.Text == "1")
            {
                e.Text = @"√";
            }
            else
            {
                e.Text = "";
            }
        }

        //查询
        internal void CondButtonClick(object sender, EventArgs e)
        {
            // Opens the membership query dialog in tag mode. On Ok, the dialog result is copied
            // into this page's PageParams, the pager is refreshed with them, and the header labels
            // are rewritten from the same values.
            VipQueryCond_WithVIPTypeAction action = new VipQueryCond_WithVIPTypeAction();
            // CondType is stored as the int value of QueryCondType.Tags, not as the enum itself.
            action.PageParams["CondType"] = (int)QueryCondType.Tags;
            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                action.result.CopyTo(this.PageParams);

                // Refresh must run after CopyTo so the pager receives the newly chosen conditions.
                MainForm.Grid.Pager.Refresh(PageParams);
                UpdateLable();
            });
            action.ExecuteModal();
        }
        /// <summary>
        /// Writes the current filter into the four header labels and fills in a default caption for
        /// each missing key: all cards, all members, a blank phone and all card types.
        /// </summary>
        private void UpdateLable()
        {
            MainForm.FindControl<TextLabel>("cardNo").Text = PageParams.GetValue<string>("cardno", "全部会员卡");
            MainForm.FindControl<TextLabel>("holderName").Text = PageParams.GetValue<string>("holdername", "全部会员");
            MainForm.FindControl<TextLabel>("phone").Text = PageParams.GetValue<string>("phone", "");
            MainForm.FindControl<TextLabel>("cardTypeID").Text = PageParams.GetValue<string>("cardtypeid", "全部卡类型");
        }

        //新增
        internal void addButtonClick(object sender, EventArgs e)
        {
            // Adding needs the Add right on 377. The input form opens in Add mode with cardid -1,
            // because the new card has no id yet.
            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Add, 1))
            {
                return;
            }
            VipCardInputAction action = new VipCardInputAction();
            IHashObject data = new HashObject();
            data[STR_ControlMode] = CardStatus.Add;
            data["cardid"] = -1;
            action.PageParams = data;
            action.ExecuteModal();
            // When the input form closes, the current pager page reloads with the same PageParams
            // and the earlier selected index is restored if there was one; after the reload that
            // index may hold a different card. The 新增 log entry is written on close whether or not
            // a card was saved.
            action.Form.Closed += (object send, EventArgs arg) =>
            {
                // The index is captured when the form closes, not when the add began.
                int rowIndex = MainForm.Grid.SelectedRowIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, MainForm.Grid.Pager.PageIndex, () =>
                {
                    if (rowIndex != -1)
                    {
                        MainForm.Grid.SelectedRowIndex = rowIndex;
                    }
                });
                BusinessComm.WriteLog(this.Form.Title, "新增", "", 0);
            };
        }

        /// <summary>
        /// A double-click follows the same path as the 修改 button, permission check included.
        /// </summary>
        internal void GridRowDoubleClick(object sender, EventArgs e)
        {
            EditCard();
        }

        /// <summary>
        /// Removes a card's WeChat binding. It needs a selected row and the Delete right on 377,
        /// and a row with an empty wxopenid is reported through UIUtils.CheckError with the message
        /// that the card is not bound. Service.DelCardBingding receives the card id as a string and
        /// wxcardcode, which is empty if absent.
        /// </summary>
        internal void DoDelCardBingding(object sender, EventArgs e)
        {
            IHashObject hash = MainForm.Grid.SelectedRowData;
            if (hash == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Delete, 1))
            {
                return;
            }
            // The index is saved before the service call so the same position can be reselected
            // after the refresh.
            int index = MainForm.Grid.SelectedRowIndex;
            string cardid = hash.GetValue<string>("cardid");
            string wxopenid = hash.GetValue<string>("wxopenid", string.Empty);
            UIUtils.CheckError(string.IsNullOrEmpty(wxopenid), "该会员卡未绑定微信！");

            string cardCode = hash.GetValue<string>("wxcardcode", string.Empty);
            // The condition passed is the literal true, so the service's returned message is
            // handed to CheckAlert on every call.
            UIUtils.CheckAlert(true, Service.DelCardBingding(cardid, cardCode));
            MainForm.Grid.Pager.RefreshPage(() =>
            {
                ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
            });
        }
        /// <summary>
        /// 删除
        /// </summary>
        internal void DelButtonClick(object sender, EventArgs e)
        {
            VipCardDelete();
        }

        /// <summary>
        /// Deletes the selected card after a chain of confirmations. A first confirm comes before
        /// Service.IsExistInStore is asked about the card's shop. A true answer adds a
        /// store-version warning, and a non-empty wxopenid then adds a WeChat warning. The four
        /// branches that result from these two conditions each call DelVipCardTypeInfo, write the
        /// 删除 log and refresh to the old index.
        /// </summary>
        private void VipCardDelete()
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Delete, 1))
            {
                return;
            }
            // The position is captured before any dialog so every branch can reselect it after its
            // refresh.
            int index = MainForm.Grid.SelectedRowIndex;
            #region
            GraspMessageBox.Confirm("数据删除后不能恢复，确认删除吗？", delegate(bool OK)
            {
                if (!OK)
                {
                    return;
                }
                // These values are read inside the callback from the row object captured earlier,
                // so moving the grid selection while the dialog is open does not change which card
                // is deleted.
                string shopName = rowData.GetValue<string>("menname");
                int cardId = rowData.GetValue<int>("cardid");
                string wxopenid = rowData.GetValue<string>("wxopenid", string.Empty);
                string wxcardcode = rowData.GetValue<string>("wxcardcode", string.Empty);

                // The shop name from menname decides whether the extra store-version confirmation
                // is shown.
                Service.IsExistInStore(shopName, delegate(bool result)
                {
                    if (result)
                    {
                        GraspMessageBox.Confirm("如果使用了门店版，请确认该卡在门店没有被使用。\n 是否要删除？", delegate(bool OnOK)
                        {
                            if (!OnOK)
                            {
                                return;
                            }
                            // Only WeChat-bound cards get the third confirmation and the WeChat
                            // card removal after deletion.
                            if (!string.IsNullOrEmpty(wxopenid))
                            {
                                GraspMessageBox.Confirm("该会员已绑定微信,是否要删除？", delegate(bool OnOK1)
                                {
                                    if (!OnOK1)
                                    {
                                        return;
                                    }
                                    // The card record is deleted and logged first; the WeChat card
                                    // is removed only inside this delete callback.
                                    Service.DelVipCardTypeInfo(cardId, delegate()
                                    {
                                        BusinessComm.WriteLog(this.Form.Title, "删除", "", 0);
                                        if (!string.IsNullOrEmpty(wxcardcode))
                                        {
                                            // DelWxCard returns a hash whose result field is read
                                            // with default 0. A missing or zero result counts as
                                            // success and shows nothing; any other value shows its
                                            // msg text. For example, result 1 with msg text raises
                                            // an alert with that text.
                                            IHashObject result1 = Service.DelWxCard(wxcardcode);
                                            UIUtils.CheckAlert(!(FormatData.GetHashObject<int>(result1, "result", 0) == 0), result1.GetValue<string>("msg", string.Empty));
                                        }
                                        MainForm.Grid.Pager.RefreshPage(() =>
                                        {
                                            ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                                        });

                                    });
                                });
                            }
                            else
                            {
                                // A card without a WeChat binding is deleted straight after the
                                // store-version confirmation.
                                Service.DelVipCardTypeInfo(cardId, delegate()
                                {
                                    BusinessComm.WriteLog(this.Form.Title, "删除", "", 0);
                                    MainForm.Grid.Pager.RefreshPage(() =>
                                    {
                                        ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                                    });

                                });
                            }
                        });
                    }
                    else
                    {
                        // When the shop is not found, the same WeChat check follows without the
                        // store-version warning.
                        if (!string.IsNullOrEmpty(wxopenid))
                        {
                            GraspMessageBox.Confirm("该会员已绑定微信,是否要删除？", delegate(bool OnOK1)
                            {
                                if (!OnOK1)
                                {
                                    return;
                                }
                                Service.DelVipCardTypeInfo(cardId, delegate()
                                {
                                    BusinessComm.WriteLog(this.Form.Title, "删除", "", 0);
                                    if (!string.IsNullOrEmpty(wxcardcode))
                                    {
                                        IHashObject result1 = Service.DelWxCard(wxcardcode);
                                        UIUtils.CheckAlert(!(FormatData.GetHashObject<int>(result1, "result", 0) == 0), result1.GetValue<string>("msg", string.Empty));
                                    }
                                    MainForm.Grid.Pager.RefreshPage(() =>
                                    {
                                        ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                                    });

                                });
                            });
                        }
                        else
                        {
                            // The simplest path has one confirmation, then deletion, log and
                            // refresh.
                            Service.DelVipCardTypeInfo(cardId, delegate()
                            {
                                BusinessComm.WriteLog(this.Form.Title, "删除", "", 0);
                                MainForm.Grid.Pager.RefreshPage(() =>
                                {
                                    ReportCommon.SelectOldIndex(this.MainForm.Grid, index);
                                });

                            });
                        }
                    }
                });
            });
            #endregion
        }

        //挂失
        internal void LostButtonClick(object sender, EventArgs e)
        {
            // Marking a card lost needs the Delete right on 377 and asks for no confirmation.
            // SetCardState returns quietly when no row is selected, but the 挂失 log line below is
            // still written.
            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Delete, 1))
            {
                return;
            }
            SetCardState(VipCardStates.Lost);
            BusinessComm.WriteLog(this.Form.Title, "挂失", "", 0);
        }

        //清除
        internal void ClearButtonClick(object sender, EventArgs e)
        {
            // Asks for confirmation before sending VipCardStates.Clear. In SetCardState, Clear
            // shows 清除成功 when the service returns 0 and leaves the row's state name and the
            // start/stop caption unchanged.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Delete, 1))
            {
                return;
            }
            GraspMessageBox.Confirm("是否清除消费和积分处理记录？", delegate(bool OnOK)
            {
                if (OnOK)
                {
                    SetCardState(VipCardStates.Clear);
                    BusinessComm.WriteLog(this.Form.Title, "清除", "", 0);
                }
            });

        }
        /// <summary>
        /// 储值卡密码
        /// </summary>
        internal void PwdButtonClick(object sender, EventArgs e)
        {
            // Changes the stored-value password in three stages: ChangeVipCardPassword is called
            // with the card id, its callback runs the shop check IsNotSaveMenPwd, and only that
            // check's callback opens the password dialog in Edit mode. Unlike the clear-password
            // handler, it calls LimitUtils for no right.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();
            Service.ChangeVipCardPassword(rowData.GetValue<int>("cardid"), delegate(IHashObject objRecordSet)
            {
                var shopName = rowData.GetValue<string>("menname");
                Service.IsNotSaveMenPwd(shopName, () =>
                {
                    VipPasswordAlterAction action = new VipPasswordAlterAction();
                    string strCardNo = rowData.GetValue<string>("cardno");
                    string strHolder = rowData.GetValue<string>("holdername");
                    IHashObject dataCard = new HashObject();
                    // The password dialog receives its inputs in the nested vipPwdAlterObj hash,
                    // not as top-level PageParams keys.
                    dataCard[STR_ControlMode] = VipPwdAlterMode.Edit;
                    dataCard["szVipNo"] = strCardNo;
                    dataCard["szHolder"] = strHolder;
                    dataCard["cardid"] = rowData.GetValue<int>("cardid");//所修改密码的会员卡ID       
                    action.PageParams["vipPwdAlterObj"] = dataCard;
                    action.ExecuteModal();
                });
            });
        }

        //充值
        internal void PayButtonClick(object sender, EventArgs e)
        {
            // Top-up starts from fresh card data returned by GetVipInfoPay, not from the grid row,
            // and cardid defaults to 0 when the row lacks it. Then all of these must pass: the
            // card still exists, lssave is 1, the operator has Read on right 434, cardstate is not
            // 1, the IniOver check passes and IsNotSaveMen returns true. Cards with lsvippwd 1
            // pass the password dialog first; others go straight to the top-up form.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();
            int cardid = rowData.GetValue<int>("cardid", 0);
            Service.GetVipInfoPay(cardid, delegate(IHashObject objPay)
            {
                // objPay is checked for null before any of its fields are read.
                UIUtils.CheckError(objPay == null, "操作失败，该卡可能已经被删除！");
                int lssave = objPay.GetValue<int>("lssave", 0);
                UIUtils.CheckError(!(lssave == 1), "非储值卡，不能进行充值操作！");
                //权限
                if (!LimitUtils.Limit(434, OperatorLimit.Read, 1))//充值
                {
                    return;
                }
                int cardState = objPay.GetValue<int>("cardstate", 0);
                UIUtils.CheckError(cardState == 1, "该卡已经停用，不能进行充值操作！");
                // A true IniOver is treated as an error, so this check passes only when the flag
                // is false or absent.
                UIUtils.CheckError(objPay.GetValue<bool>("IniOver", false), "系统还没有开账，不能进行充值操作！");
                // IsNotSaveMen is called synchronously with the row's shop and must return true to
                // go on.
                bool isNotMen = Service.IsNotSaveMen(rowData.GetValue<string>("menname"));
                UIUtils.CheckError(!isNotMen, "当前门店不是该卡的适用门店，不能进行充值操作！");

                if (objPay.GetValue<int>("lsvippwd", 0) == 1)//有密码
                {
                    VipPwdValidAction actionPwd = new VipPwdValidAction();
                    actionPwd.PageParams["cardid"] = cardid;
                    actionPwd.ExecuteModal();
                    // The top-up form opens only from this Ok handler and only when resultObj
                    // reports checkpwd true; a missing checkpwd counts as false and ends the flow.
                    actionPwd.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
                    {
                        if (!actionPwd.resultObj.GetValue<bool>("checkpwd", false))
                        {
                            return;
                        }
                        VipPayFeeAction action = new VipPayFeeAction();
                        IHashObject data = new HashObject();
                        data["cardid"] = rowData.GetValue<int>("cardid");
                        action.PageParams = data;
                        action.ExecuteModal();
                        action.Form.Closed += (object send, EventArgs arg) =>
                        {
                            int rowIndex = MainForm.Grid.SelectedRowIndex;
                            MainForm.Grid.Pager.RefreshPage(PageParams, MainForm.Grid.Pager.PageIndex, () =>
                            {
                                // Unlike the add and edit handlers, the earlier index is restored
                                // here without checking it against -1.
                                MainForm.Grid.SelectedRowIndex = rowIndex;
                            });
                        };
                    });
                }
                else
                {
                    VipPayFeeAction action = new VipPayFeeAction();
                    IHashObject data = new HashObject();
                    data["cardid"] = rowData.GetValue<int>("cardid");
                    action.PageParams = data;
                    action.ExecuteModal();
                    VipPayFeeForm form = action.Form;
                    // Same reload as the password path: the current page is refetched and the
                    // earlier index reselected.
                    form.Closed += (object send, EventArgs arg) =>
                    {
                        int rowIndex = MainForm.Grid.SelectedRowIndex;
                        MainForm.Grid.Pager.RefreshPage(PageParams, MainForm.Grid.Pager.PageIndex, () =>
                        {
                            MainForm.Grid.SelectedRowIndex = rowIndex;
                        });
                    };
                }
            });
        }

        //清空密码
        internal void ClearPwdButtonClick(object sender, EventArgs e)
        {
            // Clearing runs in order: ClearVipCardPasswordCheck for the card, then the Read right
            // on 436, then the shop check IsNotSaveMenPwd, then a confirmation, and only then
            // ClearVipCardPassWord. Its final callback returns without refreshing the grid.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null) { return; }

            AppUtilsClient.CheckActiveThrowMessage();
            int cardId = rowData.GetValue<int>("cardid");
            Service.ClearVipCardPasswordCheck(cardId, delegate()
            {
                if (!LimitUtils.Limit(436, OperatorLimit.Read, 1))
                {
                    return;
                }
                var shopName = rowData.GetValue<string>("menname");
                Service.IsNotSaveMenPwd(shopName, () =>
                {
                    GraspMessageBox.Confirm("是否清空会员储值密码？", delegate(bool OnOk)
                    {
                        if (OnOk)
                        {
                            Service.ClearVipCardPassWord(cardId, () =>
                            {
                                return;
                            });
                        }
                    });
                });
            });
        }

        //储值明细
        internal void PayDetailButtonClick(object sender, EventArgs e)
        {
            PayDetail();
        }

        /// <summary>
        /// The log line is written first, so an entry appears even when no row is selected or the
        /// card is not a stored-value card. The detail view gets mode I, the card id, number and
        /// holder as strings, and the date range chosen in a dialog that opens preset to the
        /// current month.
        /// </summary>
        internal void PayDetail()
        {
            BusinessComm.WriteLog(this.Form.Title, "储值明细查询", "", 0);
            IHashObject row = MainForm.Grid.SelectedRowData;
            if (row == null) { return; }
            UIUtils.CheckError(!(row.GetValue<int>("lssave", 0) == 1), "非储值卡,不能查询明细！");
            IHashObject objProc = new HashObject();
            objProc["mode"] = "I";
            objProc["cardid"] = row.GetValue<string>("cardid", "");
            objProc["cardno"] = row.GetValue<string>("cardno", "");
            objProc["holdername"] = row.GetValue<string>("holdername", "");
            InputBasePageAction action = new InputBasePageAction();
            InputMode inputMode = new InputMode();
            inputMode.DataMode = InputDataMode.CurMonth;
            action.PageParams["mode"] = inputMode;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                // The dates are copied at Ok time, so VipPayDetail receives the confirmed range
                // and opens as an MDI window only after that dialog's Ok.
                objProc["begindate"] = action.result["begindate"];
                objProc["enddate"] = action.result["enddate"];
                new VipPayDetail { PageParams = objProc }.ExecuteMDI();
            });
        }

        //读卡设置
        internal void ReadCardSettingButtonClick(object sender, EventArgs e)
        {
            // Reads the saved mode from the CardOnlyRead system setting, falling back to 0 when it
            // does not parse as an integer, and passes it to the card reader's SetCard. The value
            // after the first = in the second ;-separated part of the reply is stored back; for
            // example, a reply of a=1;b=2 stores 2.
            AppUtilsClient.CheckActiveThrowMessage();
            CardOcx card = CardOcx.CreateInstance();
            // A null reader instance ends the handler and leaves the setting as it was.
            if (card == null)
            {
                return;
            }

            int nCurrSetMode;
            int.TryParse(SysData.GetSysData("CardOnlyRead").ToString(), out nCurrSetMode);
            string resultMsg = card.SetCard(nCurrSetMode);
            string[] msg = resultMsg.Split(';');
            // The reply needs at least two ;-separated parts and an = in the second; otherwise the
            // array indexing throws IndexOutOfRangeException and nothing is saved.
            string data = msg[1].Split('=')[1];
            SysData.SetSysData("CardOnlyRead", data);
        }


        //写卡
        internal void WriteCardButtonClick(object sender, EventArgs e)
        {
            // The write action is created before the row check. A null or empty row returns
            // without showing it. Only cardno is passed, with an empty string as its default, and
            // the form is opened with ShowForm rather than ExecuteModal.
            VipCardWriteAction writeAction = new VipCardWriteAction(string.Empty);
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null || rowData.Count == 0)
            {
                return;
            }

            AppUtilsClient.CheckActiveThrowMessage();

            writeAction.PageParams["cardno"] = MainForm.Grid.SelectedRowData.GetValue<string>("cardno", string.Empty);
            writeAction.ShowForm();
        }

        /// <summary>
        /// Batch issue needs the Add right on 377. The action gets a reference to this page through
        /// manageForm and an empty cardid, because no single card is chosen.
        /// </summary>
        internal void PlfkButtonClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Add, 1))
            {
                return;
            }
            VipCardPLFKAction action = new VipCardPLFKAction();
            action.manageForm = this;
            IHashObject data = new HashObject();
            data["cardid"] = string.Empty;
            action.PageParams = data;
            action.ExecuteModal();
        }

        internal void StartStopButtonClick(object sender, EventArgs e)
        {
            StartStop();
        }
        /// <summary>
        /// 启用 或者停用
        /// </summary>
        private void StartStop()
        {
            // Toggles on the trimmed state name: 使用 sends Stop, and any other state, 挂失 included,
            // sends Use. It needs the Delete right on 377, and the 启用/停用 log is written after the
            // request is sent.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null) { return; }
            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Delete, 1))
            {
                return;
            }
            if (rowData.GetValue<string>("cardstatename").Trim() == "使用")
            {
                SetCardState(VipCardStates.Stop);
            }
            else
            {
                SetCardState(VipCardStates.Use);
            }
            BusinessComm.WriteLog(this.Form.Title, "启用/停用", "", 0);
        }

        /// <summary>
        /// Sends the new state and the selected card's id to VipCardSetState. In the callback,
        /// Clear only alerts 清除成功 on a return of 0. Use, Stop and Lost rewrite the selected row's
        /// cardstatename in place as 使用, 停用 or 挂失 and reset the start/stop caption without
        /// reloading from the server. For example, Stop sets the name to 停用, which gives the
        /// caption 启用.
        /// </summary>
        public void SetCardState(VipCardStates iNewState)
        {
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null) { return; }

            IHashObject result = new HashObject();
            result["stat"] = iNewState;
            result["cardid"] = rowData.GetValue<int>("cardid");

            Service.VipCardSetState(result, delegate(int lReturn)
            {
                string name = "";
                UIUtils.CheckAlert(lReturn == 0 && iNewState == VipCardStates.Clear, "清除成功！");
                if(iNewState==VipCardStates.Use)
                {
                    name = "使用";
                }
                else if(iNewState==VipCardStates.Stop)
                {
                    name = "停用";
                }
                else if(iNewState==VipCardStates.Lost)
                {
                    name = "挂失";
                }
                if (iNewState != VipCardStates.Clear)
                {
                    // The row is looked up at the current selection, its state name is replaced,
                    // and ModifyRowData pushes the changed hash back into the grid.
                    int index = MainForm.Grid.SelectedRowIndex;
                    IHashObject row = MainForm.Grid.FindRowData(index);
                    row["cardstatename"] =name;
                    MainForm.Grid.ModifyRowData(index, row, true);
                    //按钮状态变化
                    GraspButton startStopButton = MainForm.FindControl<GraspButton>("startStopButton");
                    if (startStopButton != null)
                    {
                        startStopButton.Text = (name == "使用") ? "停用" : "启用";
                    }
                }
            });
        }
        //修改
        internal void EditButtonClick(object sender, EventArgs e)
        {
            EditCard();
        }

        private void EditCard()
        {
            // Editing needs the Delete right on 377 and opens the input form in Update mode with
            // the card's id and number. On close, the current page reloads, and the earlier index
            // is restored only if the grid has a selection after the reload.
            IHashObject rowData = MainForm.Grid.SelectedRowData;
            if (rowData == null)
            {
                return;
            }
            AppUtilsClient.CheckActiveThrowMessage();
            //权限
            if (!LimitUtils.Limit(377, OperatorLimit.Delete, 1))
            {
                return;
            }
            VipCardInputAction action = new VipCardInputAction();
            IHashObject data = new HashObject();
            data[STR_ControlMode] = CardStatus.Update;
            data["cardid"] = rowData.GetValue<int>("cardid");
            data["cardno"] = rowData.GetValue<string>("cardno");
            action.PageParams = data;
            action.ExecuteModal();
            action.Form.Closed += (object send, EventArgs arg) =>
            {
                int rowIndex = MainForm.Grid.SelectedRowIndex;
                MainForm.Grid.Pager.RefreshPage(PageParams, MainForm.Grid.Pager.PageIndex, () =>
                {
                    if (MainForm.Grid.SelectedRowIndex > -1)
                    {
                        MainForm.Grid.SelectedRowIndex = rowIndex;
                    }
                });
                BusinessComm.WriteLog(this.Form.Title, "修改", "", 0);
            };
        }

        /// <summary>
        /// Opens the password validation dialog for the given card and records checkpwd from its
        /// result in the Ok handler. test starts false, and a missing checkpwd also gives false.
        /// </summary>
        public bool CheckVipPwdValid(int cardid)
        {
            bool test = false;
            VipPwdValidAction action = new VipPwdValidAction();
            action.PageParams["cardid"] = cardid;
            action.ExecuteModal();
            action.Form.Ok += new EventHandler<CancelEventArgs>((object sender1, CancelEventArgs e1) =>
            {
                test = action.resultObj.GetValue<bool>("checkpwd", false);
            });
            return test;
        }
        #endregion
    }
}
