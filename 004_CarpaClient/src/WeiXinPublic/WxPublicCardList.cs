/*
 * Provides a management grid of WeChat membership cards, with buttons to add, modify, show a QR
 * code, or set a whitelist. Add, modify and row double-click all open WxCardSettingAction. They
 * pass "mode" 0 with an empty cardid for a new card, or 1 with the selected row's cardid for an
 * existing one. Each of them attaches an Ok handler that refreshes the current page, reselects the
 * previously selected row index and writes a log entry. The QR button asks the service for the
 * card's URL and shows it in a QRPanelAction.
 */
using CarpaServer.WeiXinPublic.Proxy;
namespace CarpaClient.WeiXinPublic {
    using Carpa.Collections;
    using Galbenia.Windows.Common;
    using Galbenia.Windows.Controls;
    using Galbenia.Windows.Controls.Primitives;
    using CarpaClient.Common;
    using CarpaClient.Common;
    using CarpaClientScheme;
    using CarpaClientScheme.Report;
    using CarpaServer.Common.Proxy;
    using GraspControls;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    public class WxPublicCardList : ReportPage<WxPublicCardListServiceProxy> {
        /// <summary>
        /// The same permission code is checked with write and modify rights in DoAddClick and
        /// DoModifyClick.
        /// </summary>
        public override int Limit() {
            return 0x335;
        }

        public override OperatorLimit LimitType() {
            return OperatorLimit.blank;
        }

        protected override IList<Column> AppendGridColumns() {
            // The passed column shows the given glyph when true and empty text when false.
            return new List<Column> { HHColumn.TextColumn("商户名称", "brandname", true, true), HHColumn.TextColumn("会员卡名称", "title", true, true), HHColumn.BoolColumn("是否审核通过", "passed", "\x221a", "", true, true), HHColumn.TextColumn("备注", "comment", true, true) };
        }

        protected override void InitPage() {
            base.MainForm.Grid.ConfigID = 0x4a2;
            // The footer is turned off for this grid.
            base.MainForm.Grid.ShowFooter = false;
            base.MainForm.Title = "微信会员卡管理";
            base.MainForm.BaseInfoTreeView.IsVisible = false;
            base.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            GraspButton item = new GraspButton();
            item.Text = "新增";
            item.Click += new EventHandler(this.DoAddClick);
            base.MainForm.Controls.Add(item);
            base.MainForm.BottomLeft.Items.Add(item);
            GraspButton button2 = new GraspButton();
            button2.Text = "修改";
            button2.Click += new EventHandler(this.DoModifyClick);
            base.MainForm.Controls.Add(button2);
            base.MainForm.BottomLeft.Items.Add(button2);
            GraspButton button3 = new GraspButton();
            button3.Text = "二维码";
            button3.Click += new EventHandler(this.DoQrClick);
            base.MainForm.Controls.Add(button3);
            base.MainForm.BottomLeft.Items.Add(button3);
            GraspButton button4 = new GraspButton();
            button4.Text = "设置白名单";
            button4.Click += new EventHandler(this.DoWhiteButtonClick);
            base.MainForm.Controls.Add(button4);
            base.MainForm.BottomLeft.Items.Add(button4);
            base.MainForm.Grid.RowDoubleClick += new EventHandler(this.DoGridRowDoubleClick);
            base.MainForm.BaseInfoTreeView.IsVisible = false;
            base.MainForm.BaseInfoTreeSpacer.IsVisible = false;
            base.MainForm.Print.IsVisible = false;
        }

        /// <summary>
        /// Works like DoModifyClick but makes no permission check; if no row is selected it does
        /// nothing, and an empty cardid raises the CheckError message.
        /// </summary>
        private void DoGridRowDoubleClick(object sender, EventArgs e) {
            // The index is captured before the dialog opens, so the refresh restores the position
            // from before the edit.
            int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (selectedRowData != null) {
                string str = selectedRowData.GetValue("cardid", string.Empty);
                UIUtils.CheckError(string.IsNullOrEmpty(str), "请选择要查看的微信会员卡！");
                WxCardSettingAction action = new WxCardSettingAction();
                IHashObject pageParams = new HashObject();
                pageParams["mode"] = 1;
                pageParams["cardid"] = str;
                action.PageParams = pageParams;
                action.ExecuteModal();
                action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    base.MainForm.Grid.Pager.RefreshPage(delegate {
                        ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
                    });
                    BusinessComm.WriteLog(base.MainForm.Title, "修改", "", 0);
                };
            }
        }

        /// <summary>
        /// Opens the whitelist dialog with no parameters, and the grid is not refreshed afterward.
        /// </summary>
        internal void DoWhiteButtonClick(object sender, EventArgs e) {
            (new WxCardWhiteListSetAction()).ExecuteModal();
        }

        internal void DoAddClick(object sender, EventArgs e) {
            // The check uses write rights with 1 as the third argument; the modify path uses
            // modify rights instead.
            LimitUtils.Limit(0x335, OperatorLimit.write, 1);
            int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
            WxCardSettingAction action = new WxCardSettingAction();
            IHashObject pageParams = new HashObject();
            // Mode 0 together with an empty cardid asks the settings page for a new card.
            pageParams["mode"] = 0;
            pageParams["cardid"] = string.Empty;
            action.PageParams = pageParams;
            action.ExecuteModal();
            action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                base.MainForm.Grid.Pager.RefreshPage(delegate {
                    ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
                });
                BusinessComm.WriteLog(base.MainForm.Title, "新增", "", 0);
            };
        }

        internal void DoModifyClick(object sender, EventArgs e) {
            // The permission is checked before the selection, so a missing right stops the action
            // even when no row is selected.
            LimitUtils.Limit(0x335, OperatorLimit.modify, 1);
            int selectedRowIndex = base.MainForm.Grid.SelectedRowIndex;
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (selectedRowData != null) {
                string str = selectedRowData.GetValue("cardid", string.Empty);
                UIUtils.CheckError(string.IsNullOrEmpty(str), "请选择要修改的微信会员卡！");
                WxCardSettingAction action = new WxCardSettingAction();
                IHashObject pageParams = new HashObject();
                pageParams["mode"] = 1;
                pageParams["cardid"] = str;
                action.PageParams = pageParams;
                action.ExecuteModal();
                action.Form.Ok += delegate (object sender1, CancelEventArgs e1) {
                    base.MainForm.Grid.Pager.RefreshPage(delegate {
                        ReportCommon.SelectOldIndex(base.MainForm.Grid, selectedRowIndex);
                    });
                    BusinessComm.WriteLog(base.MainForm.Title, "修改", "", 0);
                };
            }
        }

        /// <summary>
        /// Needs a selected row with a non-empty cardid; the URL from GetCardUrl is passed to the
        /// QR panel under "strcontent", and nothing is refreshed or logged afterward.
        /// </summary>
        internal void DoQrClick(object sender, EventArgs e) {
            IHashObject selectedRowData = base.MainForm.Grid.SelectedRowData;
            if (selectedRowData != null) {
                string cardId = selectedRowData.GetValue("cardid", string.Empty);
                UIUtils.CheckError(string.IsNullOrEmpty(cardId), "请选择要生成二维码的微信会员卡！");
                string str3 = base.Service.GetCardUrl(cardId);
                QRPanelAction action = new QRPanelAction();
                action.PageParams["strcontent"] = str3;
                action.ExecuteModal();
            }
        }
    }
}
