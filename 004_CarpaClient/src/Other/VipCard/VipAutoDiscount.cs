/*
 * Manages automatic VIP card discount tiers; each row holds a card type, lower and upper spending
 * bounds, a discount rate and a remark. Add, Modify (button or row double-click), Delete and
 * Refresh act on the grid. Add and Modify open VipAutoDiscountEditAction modally, then refresh the
 * grid and write a log entry. Changes first check permission through Limit(), with MODIFY for
 * edits and deletes and APPEND for adds. Closing a non-empty grid first asks the server whether
 * the tiers form a series, and closes only on a zero result or user confirmation.
 */
using CarpaServer.Other.VipCard.Proxy;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Json;
using System.Windows;
using System.Windows.Controls;
using Carpa.Collections;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using CarpaClient;
using CarpaClient.Common;
using CarpaClientScheme.Report;
using CarpaServer.Common;
using CarpaServer.Common.Proxy;
using GraspControls;

namespace CarpaClient.Other.VipCard
{
    public class VipAutoDiscount : ReportPage<VipAutoDiscountServerProxy>
    {
		public override int Limit()
		{
			return 379;
		}

		public override OperatorLimit LimitType()
		{
			return OperatorLimit.QUERY;
		}

        protected override IList<Galbenia.Windows.Controls.Column> AppendGridColumns()
        {
            List<Galbenia.Windows.Controls.Column> list = new List<Galbenia.Windows.Controls.Column>();
            // The autoid column supplies the row key that edit and delete read from the selected
            // row.
            list.Add(HHColumn.TextColumn("AutoID", "autoid", false, true, System.Windows.HorizontalAlignment.Left, 0));
			list.Add(HHColumn.TextColumn("CardTypeID", "cardtypeid", false, true, System.Windows.HorizontalAlignment.Left, 0));
			list.Add(HHColumn.TextColumn("会员卡类型全名", "cardtypename", true, true, System.Windows.HorizontalAlignment.Left, 0));
			list.Add(HHColumn.TotalColumn("消费金额下限", "discountbegin", true, true));
			list.Add(HHColumn.TotalColumn("消费金额上限", "discountend", true, true));
			XWNumberColumn discountColumn = HHColumn.CenDiscountColumn("折扣比率(%)", "discountrate", true, true) as XWNumberColumn;
			((NumberColumn)discountColumn).NumberType = DitDefInfo.DitDiscount - 2 > 0 ? Galbenia.Windows.Controls.NumberType.Decimal : Galbenia.Windows.Controls.NumberType.Integer;
			list.Add(discountColumn);
			list.Add(HHColumn.TextColumn("备注", "comment", true, true, System.Windows.HorizontalAlignment.Left, 0));
			return list;
        }

        protected override void InitPage()
        {
            base.MainForm.Title = "会员卡自动折扣设置";
			base.MainForm.PageTitle.Text = "会员卡自动折扣设置";
			base.MainForm.BaseInfoTreeView.IsVisible = false;

			base.MainForm.Grid.ConfigID = 474;
			base.MainForm.Grid.ShowFooter = false;

			GraspButton button = new GraspButton();
			button.Text = "新增";
			button.Name = "addButton";
			button.Click += new EventHandler(AddButtonClick);
			base.MainForm.Controls.Add(button);
			base.MainForm.BottomLeft.Items.Add(button);

			button = new GraspButton();
			button.Text = "修改";
			button.Name = "editButton";
			button.Click += new EventHandler(EditButtonClick);
			base.MainForm.Controls.Add(button);
			base.MainForm.BottomLeft.Items.Add(button);

			button = new GraspButton();
			button.Text = "删除";
			button.Name = "delButton";
			button.Click += new EventHandler(delButtonClick);
			base.MainForm.Controls.Add(button);
			base.MainForm.BottomLeft.Items.Add(button);

			button = new GraspButton();
			button.Text = "刷新";
			button.Name = "refreshButton";
			button.Click += new EventHandler(refreshButtonClick);
			base.MainForm.Controls.Add(button);
			base.MainForm.BottomLeft.Items.Add(button);

			// Closing runs the tier-series check below before the form may close.
			base.MainForm.Closing += DoFormClosing;
			base.MainForm.Grid.RowDoubleClick += new EventHandler(GridRowDoubleClick);
        }

        private void DoFormClosing(object sender, CancelEventArgs e)
        {
            // An empty grid closes with no server check.
            if (this.MainForm.Grid.DataSource.Count <= 0)
            {
                return;
            }
            // Closing is cancelled first because the check answers asynchronously. The callback
            // then closes the form itself with Close(true).
            e.Cancel = true;
            Service.VipCardDiscountIsSeries(delegate(IHashObject obj)
            {
                MessageBoxConfirmClosedHandler callBack = null;
                // A result of 0 closes directly. Any other result shows the card type named in
                // @as_msg, and the form closes only if the user confirms; otherwise it stays open.
                if (0 == obj.GetValue<int>("result", 0))
                {
                    MainForm.Close(true);
                }
                else
                {
                    string message = "【" + obj.GetValue<string>("@as_msg", string.Empty).Trim() + "】类型存在断档数据，将会造成不可预料的错误！\n您要忽略此问题并强制保存吗？";
                    if (null == callBack)
                    {
                        callBack = delegate(bool onOK)
                        {
                            if (onOK)
                            {
                                MainForm.Close(true);
                            }
                        };
                    }
                    GraspMessageBox.Confirm(message, callBack);
                }
            });
        }

        private void GridRowDoubleClick(object sender, EventArgs e)
        {
            // A negative selected index means no row is selected, so a double-click does nothing.
            if (MainForm.Grid.SelectedRowIndex < 0)
            {
                return;
            }
            EditButtonClick(sender, e);
        }

        //刷新
        public void refreshButtonClick(object sender, EventArgs e)
        {
            this.MainForm.Grid.Pager.Refresh();
        }
		//删除
		public void delButtonClick(object sender, EventArgs e)
		{
			// Each change action runs CheckActiveThrowMessage first, then returns when the
			// permission check on Limit() fails.
			AppUtilsClient.CheckActiveThrowMessage();

			if (!LimitUtils.Limit(Limit(), OperatorLimit.MODIFY, 1))
			{
				return;
			}

			IHashObject currentRow = MainForm.Grid.SelectedRowData;

			if (currentRow == null) return;

			// Rows without an autoid key are ignored.
			if (!currentRow.ContainsKey("autoid")) return;

			GraspMessageBox.ConfirmOk("数据删除后不能恢复，请确认删除！",
				() =>
				{
					// The delete request carries mode "R", the row's autoid under the cardtypeid
					// key, and the user id. The callback refreshes and logs whatever int result
					// comes back.
					IHashObject parameters = new HashObject();
					((IDictionary<string, object>)parameters)["mode"] = "R";
					((IDictionary<string, object>)parameters)["cardtypeid"] = currentRow.GetValue<int>("autoid");
					((IDictionary<string, object>)parameters)["userid"] = UserInfo.UserID;

					Service.DoDelete(parameters,
						delegate(int result)
						{
							//刷新数据源
							MainForm.Grid.Pager.Refresh();

							BusinessComm.WriteLog(base.Form.Title, "删除", "", 0);
						});
				});
		}
        //修改
        public void EditButtonClick(object sender, EventArgs e)
        {
			// An empty grid or a grid with no selected row stops the edit.
			if (this.MainForm.Grid.DataSource.Count <= 0 || this.MainForm.Grid.SelectedRowData == null)
			{
				return;
			}

			AppUtilsClient.CheckActiveThrowMessage();

			if (!LimitUtils.Limit(Limit(), OperatorLimit.MODIFY, 1))
			{
				return;
			}

			// The server is asked synchronously whether the row, found by autoid, can still be
			// edited; a false answer leads to the refresh message.
			bool isEdit = Service.IsCanEdit(this.MainForm.Grid.SelectedRowData.GetValue<int>("autoid"));
			if (!isEdit)
			{
				UIUtils.CheckError(!isEdit, "该记录可能已经被删除，请刷新数据！");
			}


			VipAutoDiscountEditAction discountEditAction = new VipAutoDiscountEditAction();
			discountEditAction.PageParams = this.MainForm.Grid.SelectedRowData;
			// PageStatus 1 is set on the selected row data that becomes the dialog's PageParams.
			discountEditAction.PageParams["PageStatus"] = 1;
			discountEditAction.ExecuteModal();

			discountEditAction.Form.Ok += (send, arg) =>
			{
                // The refresh passes this page's PageParams, then a "修改" log entry is written.
                base.MainForm.Grid.Pager.Refresh(this.PageParams);
                BusinessComm.WriteLog(base.Form.Title, "修改", "", 0);
			};
        }
        //新增
        public void AddButtonClick(object sender, EventArgs e)
        {
            AppUtilsClient.CheckActiveThrowMessage();

			// Adding needs APPEND permission rather than MODIFY.
			if (!LimitUtils.Limit(Limit(), OperatorLimit.APPEND, 1))
			{
				return;
			}

            VipAutoDiscountEditAction discountEditAction = new VipAutoDiscountEditAction();
			discountEditAction.ExecuteModal();
			// The add dialog refreshes on Closed rather than Ok, so the grid reloads and a "新增"
			// log entry is written however the dialog is closed.
			discountEditAction.Form.Closed += (send, arg) =>
			{
                base.MainForm.Grid.Pager.Refresh(this.PageParams);
                BusinessComm.WriteLog(base.Form.Title, "新增", "", 0);
			};
        }
    }
}
