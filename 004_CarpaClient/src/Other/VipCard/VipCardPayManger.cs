/*
 * Shows one report row per member card with its stored-value amounts and points, under labels that
 * echo the current query conditions. The buttons change the conditions, recharge the selected card
 * or open its stored-value detail. The conditions live in PageParams. CondButtonClick copies the
 * query dialog's result into PageParams, refreshes the pager with it and rewrites the labels,
 * finding each one by the Name given in InitPage, so those names must stay in step. A recharge
 * first passes server-side checks on the card. After the payment dialog closes, the same grid page
 * is reloaded and the same row index selected again. The detail view asks for a date range and
 * then opens the detail page as an MDI window.
 */
using CarpaServer.Other.VipCard.Proxy;
using SelneFen.Other.VipCard;
namespace CarpaClient.Other.VipCard
{
    using Carpa.Collections;
    using Carpa.Net;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using CarpaClient.Common;
    using CarpaClientScheme.Input;
    using CarpaClientScheme.Report;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using DataGrid = Galbenia.Windows.Controls.DataGrid;

    public class VipCardPayManger : ReportPage<VipCardPayMangerServiceProxy>
    {
        public override string HelpFileName()
        {
            // The help topic name is the same text as the page title.
            return "会员储值管理";
        }

        public override int Limit()
        {
            // Returns a fixed permission number, paired with the Check limit type below.
            return 0x31a;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Check;
        }

        public override void Initialize()
        {
            // ConfigID is set after base initialization, and the grid is cast to reach that
            // property.
            base.Initialize();
            ((DataGrid) base.MainForm.Grid).ConfigID = 0x47b;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Card identity columns come first, then the amount columns built with TotalColumn,
            // then accumulated points as an integer column. Each column binds to the named field
            // of the row data, so the names must match what the service returns.
            return new List<Column> { HHColumn.TextColumn("会员卡卡号", "CardNo", true, true, HorizontalAlignment.Left, 0), HHColumn.TextColumn("持卡人", "HolderName", true, true, HorizontalAlignment.Left, 0), HHColumn.TextColumn("会员卡类型", "CardTypeName", true, true, HorizontalAlignment.Left, 0), HHColumn.TextColumn("联系人电话", "HolderTel", true, true, HorizontalAlignment.Left, 0), HHColumn.TextColumn("证件号码", "HolderID", true, true, HorizontalAlignment.Left, 0), HHColumn.TotalColumn("期初储值", "IniSave", true, true), HHColumn.TotalColumn("本期充值金额", "total_CZ", true, true), HHColumn.TotalColumn("本期收款金额", "Total_sk", true, true), HHColumn.TotalColumn("本期储值消费", "Total_XF", true, true), HHColumn.TotalColumn("累积储值", "total_CZ_sum", true, true), HHColumn.TotalColumn("累积储值消费", "Total_XF_sum", true, true), HHColumn.TotalColumn("储值余额", "CurSave", true, true), HHColumn.IntColumn("累积积分", "NowIntegralQty", true, true) };
        }

        protected override void InitPage()
        {
            base.MainForm.Title = "会员储值管理";
            base.MainForm.PageTitle.Text = "会员储值管理";
            base.MainForm.BaseInfoTreeView.IsVisible = false;

            //查询时间
            TextLabel time = new TextLabel { Label = "查询时间:", Width = 200.0, Name = "searchTime", Text = base.PageParams.GetValue<string>("begindate") + " 至 " + base.PageParams.GetValue<string>("enddate") };
            // Each label goes into Controls as well as the SecondLeft bar. Its Name is the key
            // CondButtonClick passes to FindControl.
            base.MainForm.Controls.Add(time);
            base.MainForm.SecondLeft.Items.Add(time);

            //卡号
            TextLabel cardno = new TextLabel { Label = "卡号:", Width = 150.0, Name = "searchCardno", Text = base.PageParams.GetValue<string>("cardno", string.Empty) };
            base.MainForm.Controls.Add(cardno);
            base.MainForm.SecondLeft.Items.Add(cardno);

            //持卡人
            TextLabel holderName = new TextLabel { Label = "持卡人:", Width = 150.0, Name = "searchHoldername", Text = base.PageParams.GetValue<string>("holdername", string.Empty) };
            base.MainForm.Controls.Add(holderName);
            base.MainForm.SecondLeft.Items.Add(holderName);

            //电话
            TextLabel phone = new TextLabel { Label = "电话:", Width = 150.0, Name = "searchPhone", Text = base.PageParams.GetValue<string>("phone", string.Empty) };
            base.MainForm.Controls.Add(phone);
            base.MainForm.SecondLeft.Items.Add(phone);

            //卡类型
            TextLabel cardType = new TextLabel { Label = "卡类型:", Width = 150.0, Name = "searchCardType", Text = base.PageParams.GetValue<string>("cardtypeid", string.Empty) };
            base.MainForm.Controls.Add(cardType);
            base.MainForm.SecondLeft.Items.Add(cardType);

            //查询条件按钮
            GraspButton btnAdd = new GraspButton { Text = "查询条件", Name = "addButton" };
            btnAdd.Click += new EventHandler(this.CondButtonClick);
            base.MainForm.Controls.Add(btnAdd);
            base.MainForm.BottomLeft.Items.Add(btnAdd);

            //加载事件
            base.MainForm.Grid.Loaded += new RoutedEventHandler(this.DoLoaded);

            //充值按钮
            GraspButton btnPay = new GraspButton { Text = "充值", Name = "payButton" };
            btnPay.Click += new EventHandler(this.PayButtonClick);
            base.MainForm.Controls.Add(btnPay);
            base.MainForm.BottomLeft.Items.Add(btnPay);

            //储值明细
            GraspButton btnPayDetail = new GraspButton { Text = "储值明细", Name = "payDetailButton" };
            btnPayDetail.Click += new EventHandler(this.PayDetailButtonClick);
            base.MainForm.Controls.Add(btnPayDetail);
            base.MainForm.BottomLeft.Items.Add(btnPayDetail);
        }

        public void DoLoaded(object sender, EventArgs e)
        {
            base.MainForm.Grid.AllowDistributing = true;
            base.MainForm.Grid.AllowGrouping = true;
            base.MainForm.Grid.AllowCollapse = true;
        }

        //查询条件
        internal void CondButtonClick(object sender, EventArgs e)
        {
            VipCardQueryAction action = new VipCardQueryAction();
            // The query dialog is opened with CondType 0.
            action.PageParams["CondType"] = 0;
            // The Ok handler copies the dialog result into PageParams before refreshing the pager,
            // so the reload and the labels both use the new conditions.
            action.Form.Ok += delegate(object send, CancelEventArgs arg)
            {
                action.result.CopyTo(base.PageParams);
                base.MainForm.Grid.Pager.Refresh(base.PageParams);

                base.MainForm.FindControl<TextLabel>("searchTime").Text = base.PageParams.GetValue<string>("begindate") + " 至 " + base.PageParams.GetValue<string>("enddate");
                base.MainForm.FindControl<TextLabel>("searchCardno").Text = base.PageParams.GetValue<string>("cardno", string.Empty);
                base.MainForm.FindControl<TextLabel>("searchHoldername").Text = base.PageParams.GetValue<string>("holdername", string.Empty);
                base.MainForm.FindControl<TextLabel>("searchPhone").Text = base.PageParams.GetValue<string>("phone", string.Empty);
                base.MainForm.FindControl<TextLabel>("searchCardType").Text = base.PageParams.GetValue<string>("cardtypeid", string.Empty);
            };
            action.ExecuteModal();
        }

        //充值
        internal void PayButtonClick(object sender, EventArgs e)
        {
            // Without a selected row, the click does nothing.
            IHashObject rowData = base.MainForm.Grid.SelectedRowData as IHashObject;
            if (rowData == null)
            {
                return;
            }
            int cardid = rowData.GetValue<int>("cardid", 0);
            // GetVipInfoPay answers asynchronously. The same proxy is used again inside the
            // callback for the shop check.
            VipCardManageExtServiceProxy proxy = new VipCardManageExtServiceProxy();
            proxy.GetVipInfoPay(cardid, delegate(IHashObject objPay)
            {
                // A null reply is reported as a card that may have been deleted.
                UIUtils.CheckError(objPay == null, "操作失败，该卡可能已经被删除！");
                int lssave = objPay.GetValue<int>("lssave", 0);
                // Only cards whose lssave is 1 (stored-value cards) may be recharged.
                UIUtils.CheckError(lssave != 1, "非储值卡，不能进行充值操作！");

                // When the permission check fails, the callback returns here without raising a
                // message of its own.
                if (!LimitUtils.Limit(0x1b2, OperatorLimit.YingShouKuan, 1))
                {
                    return;
                }

                int cardstate = objPay.GetValue<int>("cardstate", 0);
                // A card with cardstate 1 is refused as stopped, and a true IniOver is refused
                // with the "accounts not yet opened" message.
                UIUtils.CheckError(cardstate == 1, "该卡已经停用，不能进行充值操作！");
                UIUtils.CheckError(objPay.GetValue<bool>("IniOver", false), "系统还没有开账，不能进行充值操作！");
                bool bool1 = proxy.IsNotSaveMen(rowData.GetValue<string>("menname"));
                // Recharge goes on only when IsNotSaveMen returns true for the row's menname.
                UIUtils.CheckError(!bool1, "当前门店不是该卡的适用门店，不能进行充值操作！");
                // When lsvippwd is 1, a password dialog runs first. The recharge dialog opens only
                // if its result has checkpwd set to true.
                if (objPay.GetValue<int>("lsvippwd", 0) == 1)
                {
                    VipPwdValidAction actionPwd = new VipPwdValidAction();
                    actionPwd.PageParams["cardid"] = cardid;
                    actionPwd.ExecuteModal();
                    actionPwd.Form.Ok += delegate(object sender1, CancelEventArgs e1)
                    {
                        bool bool11 = actionPwd.resultObj.GetValue<bool>("checkpwd", false);
                        if (!bool11)
                        {
                            return;
                        }
                        VipPayFeeAction action1 = new VipPayFeeAction();
                        IHashObject obj = new HashObject();
                        obj["cardid"] = rowData.GetValue<int>("cardid");
                        action1.PageParams = obj;
                        action1.ExecuteModal();
                        // When the recharge dialog closes, the selected index is saved and the
                        // current pager page is reloaded with the same PageParams. The index is
                        // restored in the reload callback, so the selection stays in place.
                        action1.Form.Closed += delegate(object send, EventArgs arg)
                        {
                            int rowIndex = base.MainForm.Grid.SelectedRowIndex;
                            base.MainForm.Grid.Pager.RefreshPage(base.PageParams, base.MainForm.Grid.Pager.PageIndex, delegate
                            {
                                base.MainForm.Grid.SelectedRowIndex = rowIndex;
                            });
                        };
                    };
                }
                else
                {
                    // Without a card password, the recharge dialog opens directly and receives
                    // only cardid.
                    VipPayFeeAction action = new VipPayFeeAction();
                    IHashObject obj = new HashObject();
                    obj["cardid"] = rowData.GetValue<int>("cardid");
                    action.PageParams = obj;
                    action.ExecuteModal();
                    action.Form.Closed += delegate(object send, EventArgs arg)
                    {
                        int rowIndex = base.MainForm.Grid.SelectedRowIndex;
                        base.MainForm.Grid.Pager.RefreshPage(base.PageParams, base.MainForm.Grid.Pager.PageIndex, delegate
                        {
                            base.MainForm.Grid.SelectedRowIndex = rowIndex;
                        });
                    };
                }

            });

        }

        //储值明细
        internal void PayDetailButtonClick(object sender, EventArgs e)
        {
            // The log entry is written before the row and card-type checks, so it is recorded even
            // when no detail opens.
            BusinessComm.WriteLog(base.Form.Title, "储值明细查询", "", 0);
            IHashObject rowData = base.MainForm.Grid.SelectedRowData as IHashObject;
            if (rowData == null)
            {
                return;
            }
            // Unlike recharge, the stored-value check here reads lssave from the grid row, not
            // from the server.
            int lssave = rowData.GetValue<int>("lssave", 0);
            UIUtils.CheckError(lssave != 1, "非储值卡,不能查询明细！");
            IHashObject parm = new HashObject();
            // parm holds the mode "I" and the card's id, number and holder name as strings;
            // begindate and enddate are added after the date dialog.
            parm["mode"] = "I";
            parm["cardid"] = rowData.GetValue<string>("cardid", "");
            parm["cardno"] = rowData.GetValue<string>("cardno", "");
            parm["holdername"] = rowData.GetValue<string>("holdername", "");
            InputBasePageAction action = new InputBasePageAction();
            // The date-range dialog is an InputBasePageAction opened in SaleConSign data mode; its
            // result supplies the two dates.
            InputMode mode = new InputMode
            {
                DataMode = InputDataMode.SaleConSign
            };
            action.PageParams["mode"] = mode;
            action.ExecuteModal();
            // On Ok, the chosen dates are copied into parm and the detail page is opened as an MDI
            // window with those parameters.
            action.Form.Ok += delegate(object sender1, CancelEventArgs e1)
            {
                parm["begindate"] = action.result["begindate"];
                parm["enddate"] = action.result["enddate"];
                VipPayDetail detail = new VipPayDetail();
                detail.PageParams = parm;
                detail.ExecuteMDI();
            };
        }
    }
}
