/*
 * Shows a view-only report of member cards with upcoming birthdays, within a day window held in
 * `PageParams` under "day". `InitPage` adds a label showing that window and a button that opens a
 * day-condition dialog. When that dialog is confirmed, `CondButtonClick` copies its result into
 * `PageParams`, refreshes the grid pager with them, and rewrites the label through
 * `RefreshSearchCond`.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using GraspControls;
using CarpaClient.Report;
using CarpaClient.Common;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common.Proxy;

namespace CarpaClient.Other.VipCard
{
    public class VipQryBirthday : ReportPage<VipQryBirthdayServiceProxy>
    {
        public override int Limit()
        {
            return 443;
        }
        public override OperatorLimit LimitType()
        {       
            return OperatorLimit.ViewOnly;
        }
        public override void Initialize()
        {
            base.Initialize();
            // The grid configuration id is set after `base.Initialize`, so the grid exists by
            // then.
            MainForm.Grid.ConfigID = 641;
        }
        protected override System.Collections.Generic.IList<Column> AppendGridColumns()
        {
            // Each column pairs a display caption with a data field name; `CardID` is the only one
            // whose third argument is false.
            return new System.Collections.Generic.List<Column>()
            {
                HHColumn.TextColumn("CardID", "CardID", false, true),
                HHColumn.TextColumn("会员卡号", "CardNo", true, true),
                HHColumn.TextColumn("会员卡类型", "CardTypeName", true, true),
                HHColumn.TextColumn("持卡人", "HolderName", true, true),
                HHColumn.TextColumn("证件号码", "HolderID", true, true),
                HHColumn.DateColumn("出生日期", "HolderBirthDay", true, true),
                HHColumn.TextColumn("联系人电话", "HolderTel", true, true),
                HHColumn.TextColumn("联系人地址", "HolderAdd", true,  true),
                HHColumn.DateColumn("会员卡签发日期", "HandOutDate", true, true),
                HHColumn.DateColumn("会员卡有效止期", "ValidDate", true, true),
                HHColumn.IntColumn("累积积分", "NowIntegralQty", true,  true),
                HHColumn.TotalColumn("储值余额", "CurSave", true, true),
                HHColumn.BtypeColumn("busercode,bfullname", "", "btypeid", true, true, "*@#$%8", false),
                HHColumn.TextColumn("状态", "CardStateName", true, true)
            };
        }

        protected override void InitPage()
        {
            this.MainForm.Title = "会员生日查询";
            MainForm.PageTitle.Text = "会员生日查询";
            MainForm.BaseInfoTreeView.IsVisible = false;
            TextLabel textLabel = new TextLabel();
            textLabel.Label = "提前报警天数:";
            textLabel.Width = 200.0;
            // `RefreshSearchCond` finds this label again by the name "searchDay", so the two names
            // must stay identical.
            textLabel.Name = "searchDay";
            // The label shows the "day" parameter followed by "天"; a day of 7 displays as "7 天".
            textLabel.Text = string.Format("{0} 天", this.PageParams.GetValue<string>("day"));
            MainForm.Controls.Add(textLabel);
            MainForm.SecondLeft.Items.Add(textLabel);
            GraspButton addButton = new GraspButton();
            addButton.Text = "查询条件";
            addButton.Name = "addButton";
            addButton.Click += CondButtonClick;
            MainForm.Controls.Add(addButton);
            MainForm.BottomLeft.Items.Add(addButton);
            MainForm.Grid.ShowFooter = false;
        }

        /// <summary>
        /// The handler is attached to the dialog's `Ok` event. On confirm, `resultObj` overwrites
        /// matching `PageParams` keys before the pager refresh, so the query uses the new window.
        /// </summary>
        internal void CondButtonClick(object sender, EventArgs e)
        {
            VipQueryCondDaysAction action = new VipQueryCondDaysAction();
            action.ExecuteModal();
            action.Form.Ok += (object send, CancelEventArgs arg) => {
                action.resultObj.CopyTo(this.PageParams);
                this.MainForm.Grid.Pager.Refresh(PageParams);
                this.RefreshSearchCond();
            };
        }

        internal void RefreshSearchCond()
        {
            (MainForm.FindControl<TextLabel>("searchDay")).Text = string.Format("{0} 天", this.PageParams.GetValue<string>("day"));
        }
    }
}
