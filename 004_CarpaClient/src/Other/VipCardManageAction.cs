/*
 * Shows and manages a grid of VIP cards. Initialize hooks display-text handlers onto four grid
 * columns, and the button handlers act on the selected row through asynchronous calls on the
 * service proxy. Adding and editing open a modal VipCardInputAction whose PageParams carry a mode
 * and a card id, and the grid is reloaded from the form's events. Deleting, changing state,
 * clearing and password work run their confirmations and service checks in nested callbacks, so
 * each step starts only when the one before it has answered. The selected row's state label sets
 * the StopUse button text, both on selection change and after a state change.
 */
using System;
using Galbenia.Windows.Common;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using CarpaServer.Other.Proxy;
using Carpa.Collections;
using CarpaServer.Common.Proxy;
using CarpaClient;
using CarpaClient.Common;

namespace CarpaClient.Other
{
    public class VipCardManageAction:PageAction<VipCardManageForm,VipCardManageServiceProxy>
    {
        /// <summary>
        /// STR_ControlMode carries the mode enum and STR_CardID the card id in the hashes handed to
        /// the modal input and password pages.
        /// </summary>
        private const string STR_ControlMode = "cMode";
        private const string STR_CardID = "CardID";

        public override void Initialize()
        {
            base.Initialize();
            (((TextColumn)Form.MainGrid.Columns["lssave"])).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(Lssave_GetDisplayText);
            (((TextColumn)Form.MainGrid.Columns["sumsave"])).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(Sumsave_GetDisplayText);
            (((TextColumn)Form.MainGrid.Columns["cursave"])).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(Cursave_GetDisplayText);
            (((TextColumn)Form.MainGrid.Columns["wxvip"])).GetDisplayText += new EventHandler<ColumnGetDisplayTextEventArgs>(Lssave_GetDisplayText);

        }
        /// <summary>
        /// Turns a flag column into a tick: text "1" shows "√", and any other text, including "0"
        /// or an empty string, shows blank.
        /// </summary>
        public void Lssave_GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (e.Text == "1")
            {
                e.Text = "√";
            }
            else
            {
                e.Text = "";
            }
        }
        /// <summary>
        /// Blanks only text that is exactly "0"; a value such as "0.00" or "5" is shown unchanged.
        /// </summary>
        public void Sumsave_GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (e.Text == "0")
            {
                e.Text = "";
            }
        }
        /// <summary>
        /// Follows the same rule as the sumsave column: exactly "0" becomes blank and anything else
        /// passes through.
        /// </summary>
        public void Cursave_GetDisplayText(object sender, ColumnGetDisplayTextEventArgs e)
        {
            if (e.Text == "0")
            {
                e.Text = "";
            }
        }
        /// <summary>
        /// Opens the input page in add mode with no existing card, and reloads the grid when that
        /// form raises Cancel.
        /// </summary>
        internal void DoAddClick(Object sender, EventArgs e)
        {
            VipCardInputAction action = new VipCardInputAction();
            IHashObject obj = new HashObject();
            obj[STR_ControlMode] = CardStatus.Add;
            // No card is selected in add mode, so -1 stands in the card-id slot.
            obj[STR_CardID] = -1;
            action.PageParams = obj;
            action.ExecuteModal();
            action.Form.Cancel += (sender2, e2) =>
            {
                BindGrid();
            };
        }

        internal void DoEditClick(Object sender, EventArgs e)
        {
            // An empty grid or a missing selection makes the handler do nothing.
            if (Form.MainGrid.RowCount <= 0 || Form.MainGrid.SelectedRowIndex < 0) return;
            VipCardInputAction action = new VipCardInputAction();
            IHashObject obj = new HashObject();
            obj[STR_ControlMode] = CardStatus.Edit;
            obj[STR_CardID] = Form.MainGrid.SelectedRowData.GetValue<int>("cardid");
            action.PageParams = obj;
            action.ExecuteModal();
            // Unlike add, edit reloads the grid only when the input form raises Ok.
            action.Form.Ok += (sender1, e1) =>
            {
                BindGrid();
            };
        }

        internal void DoDelClick(Object sender, EventArgs e)
        {
            VipCardDelete();
        }

        /// <summary>
        /// Deletion runs four gated steps: the LimitUtils check, a selection check, a first
        /// confirmation, and a store-use query on the row's menname that may add a second
        /// confirmation before DelVipCardTypeInfo runs and the grid reloads.
        /// </summary>
        private void VipCardDelete()
        {
            if (!LimitUtils.Limit(377, OperatorLimit.m_IT, 1)) return;
            if (Form.MainGrid.SelectedRowIndex < 0) return;
            GraspMessageBox.Confirm("数据删除后不能恢复，确认删除吗？", OK =>
            {
                if (!OK)
                    return;
                // Row values are read when the user confirms, not when the button was pressed.
                var rowData = Form.MainGrid.SelectedRowData;
                var menname = rowData.GetValue<string>("menname");
                var cardId = rowData.GetValue<int>("cardid");
                // A true result asks for the extra store confirmation; false deletes straight
                // away.
                this.Service.IsExistInStore(menname, result =>
                {
                    if (result)
                        GraspMessageBox.Confirm("如果使用了门店版，请确认该卡在门店没有被使用。\n 是否要删除？", OnOK =>
                        {
                            if (!OnOK)
                                return;
                            Service.DelVipCardTypeInfo(cardId, () =>
                            {
                                BindGrid();
                            });
                        });
                    else
                        Service.DelVipCardTypeInfo(cardId, () =>
                        {
                            BindGrid();
                        });
                });
            });
        }

        /// <summary>
        /// Replaces the whole data source with the service's table; the StopUse button text is not
        /// recomputed here.
        /// </summary>
        private void BindGrid()
        {
            this.Service.GetVipCardLoadInfo(dt =>
            {
                Form.MainGrid.DataSource = dt;
            });
        }

        internal void DoStopUseClick(Object sender, EventArgs e)
        {
            StartStop();
        }

        /// <summary>
        /// Toggles the selected card: a trimmed label of "使用" (in use) sends Stop, and any other
        /// label, for example "停用" or "挂失", sends Use.
        /// </summary>
        public void StartStop()
        {
            if (!LimitUtils.Limit(377, OperatorLimit.m_IT, 1)) return;
            if (Form.MainGrid.RowCount <= 0 || Form.MainGrid.SelectedRowIndex < 0) return;
            if (Form.MainGrid.FindRowData(Form.MainGrid.SelectedRowIndex).GetValue<string>("cardstatename").Trim() == "使用")
            {
                SetCardState(Common.VipCardStates.Stop);
            }
            else
            {
                SetCardState(Common.VipCardStates.Use);
            }
        }

        /// <summary>
        /// Sends the new state and the card id as one hash, then, in the callback, writes the
        /// matching label back into the same row and resets the StopUse button text.
        /// </summary>
        public void SetCardState(Common.VipCardStates iNewState)
        {
            // The row index is captured before the asynchronous call, so the callback updates this
            // row even if the selection moves meanwhile.
            int rowIndex = Form.MainGrid.SelectedRowIndex;
            if (Form.MainGrid.RowCount <= 0 || rowIndex < 0)
                return;
            var objParam = new HashObject();
            objParam["stat"] = iNewState;
            objParam["cardid"] = Form.MainGrid.FindRowData(rowIndex).GetValue<int>("cardid");
            Service.VipCardSetState(objParam, lReturn =>
            {
                string cardStateName = "";
                // The success alert is tied to Clear with a return value of 0.
                UIUtils.CheckAlert(lReturn == 0&&iNewState==CarpaClient.Common.VipCardStates.Clear, "清除成功！");
                if (iNewState == CarpaClient.Common.VipCardStates.Use)
                {
                    cardStateName = "使用";
                }
                else if (iNewState == CarpaClient.Common.VipCardStates.Stop)
                {
                    cardStateName = "停用";
                }
                else if (iNewState == CarpaClient.Common.VipCardStates.Lost)
                {
                    cardStateName = "挂失";
                }
                // Clear leaves the row's label and the button text as they were; every other state
                // rewrites both.
                if (iNewState != CarpaClient.Common.VipCardStates.Clear)
                {
                    var rowData = Form.MainGrid.FindRowData(rowIndex);
                    rowData["cardstatename"] = cardStateName;
                    Form.MainGrid.ModifyRowData(rowIndex, rowData);
                    // Example: Lost writes "挂失" into the row, which is not "使用", so the button
                    // becomes "启用".
                    if (cardStateName == "使用")
                    {
                        Form.StopUse.Text = "停用";
                    }
                    else
                    {
                        Form.StopUse.Text = "启用";
                    }
                }
            });
        }

        /// <summary>
        /// SetCardState does the row-selection check, so only the permission check is needed here.
        /// </summary>
        internal void DoLoseCardClick(Object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(377, OperatorLimit.m_IT, 1)) return;
            SetCardState(Common.VipCardStates.Lost);
        }

        internal void DoClearClick(Object sender, EventArgs e)
        {
            if (!LimitUtils.Limit(377, OperatorLimit.m_IT, 1)) return;
            // Only the row count is checked here; SetCardState still returns when no row is
            // selected.
            if (Form.MainGrid.RowCount <= 0) return;
            GraspMessageBox.Confirm("是否清除消费和积分处理记录？", OnOK =>
            {
                if (OnOK) SetCardState(Common.VipCardStates.Clear);
            });
        }

        /// <summary>
        /// Calls ChangeVipCardPassword for the card, then IsNotSaveMen on the row's menname, and
        /// only then opens the password page modally with the card number, holder and card id.
        /// </summary>
        internal void DoLsSavePasswordClick(Object sender, EventArgs e)
        {
            int rowIndex = Form.MainGrid.SelectedRowIndex;
            if (Form.MainGrid.RowCount <= 0 || rowIndex < 0)
                return;
            var objVipCardInfo = Form.MainGrid.FindRowData(rowIndex);
            // All values used in the callbacks come from objVipCardInfo, which was captured before
            // the first call.
            Service.ChangeVipCardPassword(objVipCardInfo.GetValue<int>("cardid"), objRecordSet =>
            {
                var menname = objVipCardInfo.GetValue<string>("menname");
                this.Service.IsNotSaveMen(menname, () =>
                {
                    int szVipNo = objVipCardInfo.GetValue<int>("cardno");
                    string szHolder = objVipCardInfo.GetValue<string>("holdername");
                    IHashObject objVipPwdAlterObj = new HashObject();
                    objVipPwdAlterObj[STR_ControlMode] = CarpaClient.Common.VipPwdAlterMode.Edit;
                    objVipPwdAlterObj["szVipNo"] = szVipNo;
                    objVipPwdAlterObj["szHolder"] = szHolder;
                    objVipPwdAlterObj["cardid"] = objVipCardInfo.GetValue<int>("cardid");
                    var action = new VipPasswordAlterAction();
                    // The fields go to the password page nested under the single "vipPwdAlterObj"
                    // key, not as top-level page parameters.
                    action.PageParams["vipPwdAlterObj"] = objVipPwdAlterObj;
                    action.ExecuteModal();
                });
            });
        }

        /// <summary>
        /// Order is ClearVipCardPasswordCheck, then the LimitUtils check, then IsNotSaveMen, then a
        /// confirmation, and finally ClearVipCardPassWord, whose empty callback leaves the grid as
        /// it is.
        /// </summary>
        internal void DoClearPasswordClick(Object sender, EventArgs e)
        {
            int rowIndex = Form.MainGrid.SelectedRowIndex;
            if (Form.MainGrid.RowCount <= 0 || rowIndex < 0)
                return;
            var objVipCardInfo = Form.MainGrid.FindRowData(rowIndex);
            int cardId = objVipCardInfo.GetValue<int>("cardid");
            Service.ClearVipCardPasswordCheck(cardId, result =>
            {
                // The permission check runs inside the check callback, after the server call has
                // already been made.
                if (!LimitUtils.Limit(377, OperatorLimit.m_IT, 1)) return;
				var menname = objVipCardInfo.GetValue<string>("menname");
				this.Service.IsNotSaveMen(menname, () =>
					{
						GraspMessageBox.Confirm("是否清空会员储值密码？", OnOk => { if (OnOk) { this.Service.ClearVipCardPassWord(cardId, () => { }); } });
					});               
            });
        }
        internal void DoPayClick(Object sender, EventArgs e)
        {
        }

        internal void DoPayDetailClick(Object sender, EventArgs e)
        {
        }

        internal void DoBatchCardClick(Object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Keeps the StopUse button text in step with the newly selected row: "停用" for a card in
        /// use and "启用" otherwise.
        /// </summary>
        internal void DoMainGridSelectChange(Object sender, EventArgs e)
        {
            string cardState = Form.MainGrid.FindRowData(Form.MainGrid.SelectedRowIndex).GetValue<string>("cardstatename");
            if (cardState == "使用")
            {
                Form.StopUse.Text = "停用";
            }
            else
            {
                Form.StopUse.Text = "启用";
            }
        }
        public VipCardManageAction(VipCardManageForm form)
            : base(form)
        {

        }
        public VipCardManageAction()
        {
        }
        /// <summary>
        /// Builds the form by loading the Other/VipCardManage.gaml layout.
        /// </summary>
        protected override VipCardManageForm CreateForm()
        {
            return GamlReader.LoadForm<VipCardManageForm>("Other/VipCardManage.gaml");
        }
    }
}
