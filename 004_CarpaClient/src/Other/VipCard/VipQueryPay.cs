/*
 * Shows member card top-up records as a report page. It declares the grid columns, labels the
 * page, and lets the user change the query conditions through a modal dialog. The date range is
 * held in PageParams, and InitPage shows it in a label. Each confirmed dialog copies its result
 * into PageParams, reloads the grid pager with those values and rewrites the label.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Browser;
using System.Windows.Controls;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Controls.Primitives;

namespace CarpaClient.Other.VipCard
{
    public class VipQueryPay : ReportPage<VipQueryPayServiceProxy>
    {
        public override string HelpFileName()
        {
            return "会员充值查询";
        }

        public override int Limit()
        {
            return 435;
        }

        public override OperatorLimit LimitType()
        {
            return OperatorLimit.Query;
        }

        public override void Initialize()
        {
            base.Initialize();
            MainForm.Grid.ConfigID = 480;
        }

        protected override IList<Column> AppendGridColumns()
        {
            // Each column binds to a field name that must match a field in the rows the service
            // returns. The business-unit column shows busercode and bfullname and uses btypeid as
            // its id.
            return new List<Column>
                {
                    HHColumn.DateColumn("充值日期", "PayDate"),
                    HHColumn.TextColumn("会员卡卡号", "CardNo"),
                    HHColumn.TextColumn("会员卡类型", "CardTypeName"),
                    HHColumn.TextColumn("状态", "CardStateName"),
                    HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false),
                    HHColumn.TextColumn("持卡人", "HolderName"),
                    HHColumn.TextColumn("证件号码", "HolderID"),
                    HHColumn.DateColumn( "出生日期", "HolderBirthDay" ),
                    HHColumn.TextColumn("联系人电话", "HolderTel"),
                    HHColumn.TextColumn("联系人地址", "HolderAdd"),                    
                    HHColumn.DateColumn("会员卡签发日期", "HandOutDate"),
                    HHColumn.DateColumn("会员卡有效止期", "ValidDate"),
                    HHColumn.IntColumn( "累积积分", "NowIntegralQty" ),
                    HHColumn.TotalColumn( "储值余额", "CurSave" ),
                    HHColumn.TotalColumn("充值金额", "Total"),                    
                    HHColumn.TotalColumn("收款金额", "PayTotal"),
                    HHColumn.TextColumn("经手人", "EFullName"),

                };
        }

        protected override void InitPage()
        {
            this.MainForm.Title = "会员充值查询";

            this.MainForm.PageTitle.Text = "会员充值查询";

            this.MainForm.BaseInfoTreeView.IsVisible = false;

            TextLabel lb = new TextLabel();
            lb.Label = "查询时间:";
            lb.Width = 200;
            // CondButtonClick finds this label again by the name searchTime, so the name must stay
            // the same in both places.
            lb.Name = "searchTime";
            // Builds the label text from the begindate and enddate page parameters. '至' means
            // 'to', so the label reads 'begin to end'.
            lb.Text = string.Format("{0} 至 {1}", this.PageParams.GetValue<string>("begindate"), this.PageParams.GetValue<string>("enddate"));
            this.MainForm.Controls.Add(lb);
            this.MainForm.SecondLeft.Items.Add(lb);

           
            GraspControls.GraspButton CondButton = new GraspControls.GraspButton();
            CondButton.Text = "查询条件";
            CondButton.Name = "addButton";
            CondButton.Click += CondButtonClick;
            this.MainForm.Controls.Add(CondButton);
            this.MainForm.BottomLeft.Items.Add(CondButton);

            // Distributing, grouping and collapsing are turned on in the Loaded handler, once the
            // grid has loaded.
            this.MainForm.Grid.Loaded += DoLoaded;
        }

        public void DoLoaded(object sender, EventArgs e)
        {
            this.MainForm.Grid.AllowDistributing = true;
            this.MainForm.Grid.AllowGrouping = true;
            this.MainForm.Grid.AllowCollapse = true;
        }

        internal void CondButtonClick(object sender, EventArgs e)
        {
            VipQueryCondAction action = new VipQueryCondAction();
            action.PageParams["CondType"] = 1;
            action.Form.Ok += (send, arg) =>
            {
                // The dialog result is copied into this page's PageParams first, so the pager
                // refresh and the label text below both use the new begindate and enddate.
                action.result.CopyTo(this.PageParams);
                this.MainForm.Grid.Pager.Refresh(this.PageParams);
                this.MainForm.FindControl<TextLabel>("searchTime").Text = string.Format("{0} 至 {1}", this.PageParams.GetValue<string>("begindate"), this.PageParams.GetValue<string>("enddate"));
            };
            // The Ok handler is attached before the dialog is shown modally, so confirming the
            // dialog reaches it.
            action.ExecuteModal();
        }
    }
}
