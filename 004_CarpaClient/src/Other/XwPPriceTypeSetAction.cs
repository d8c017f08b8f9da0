/*
 * Maintains a list of price types in a grid. Initialize logs the view and disables the add, modify
 * and delete buttons when the operator fails the Modify check on limit 458. Add and modify open
 * the same modal editor page, told apart by PageParams "type". After the editor's Ok, the list is
 * reloaded from the service and the earlier selected row index is restored. Delete rejects system
 * rows, asks for confirmation, deletes by prtypeid, reloads, and keeps the selection inside the
 * shorter list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Galbenia.Windows.Controls;
using Galbenia.Windows.Gaml;
using Carpa.Net;
using CarpaServer.Other.Proxy;
using Galbenia.Windows.Common;
using System.Windows.Controls;
using CarpaClient;

namespace CarpaClient.Other
{
    public class XwPPriceTypeSetAction : PageAction<XwPPriceTypeSetForm,XwPPriceTypeSetServiceProxy>
    {
        public override void Initialize()
        {
            base.Initialize();
            CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "查看", "");
            this.Form.grid.AllowXiWa = false;
            // DoModify repeats this same check itself, so modify is refused even when reached
            // without the button.
            if (!CarpaClient.Common.LimitUtils.Limit(458, CarpaServer.Common.Proxy.OperatorLimit.Modify, false))
            {
                this.Form.btnAdd.IsEnabled = false;
                this.Form.btnModif.IsEnabled = false;
                this.Form.btnDelete.IsEnabled = false;
            }
        }

        internal void DoAdd(object sender, EventArgs e)
        {
            // The count is taken before the editor opens, so with 99 rows one more add is allowed
            // and the grid can reach 100 rows but not pass it through this path.
            UIUtils.CheckError(this.Form.grid.RowCount >= 100, "价格信息最多只能增加到100个，不能再继续增加！");

            PageAction action = new XwPPriceTypeSetAddAction();
            // Type 0 opens the shared editor for a new entry; DoModify passes 1 together with the
            // selected row's fields.
            action.PageParams["type"] = 0;
            // The index is captured before the modal opens so it can be restored after the grid is
            // refreshed.
            int rowIndex = this.Form.grid.SelectedRowIndex;
            action.ExecuteModal();
            action.Form.Ok += (object serder1, System.ComponentModel.CancelEventArgs e1) =>
                {
                    base.Service.GetPriceType((IList List) =>
                        {
                            this.Form.grid.Refresh(List);
                            // The selection is set through the dispatcher so it runs after the
                            // refreshed rows are bound; it reuses the old index, so a reordered
                            // list may select a different price type.
                            this.Form.grid.Dispatcher.BeginInvoke(() =>
                                {
                                    this.Form.grid.SelectedRowIndex = rowIndex;
                                }
                            );
                        }
                    );
                };
            CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "增加", "");
        }

        internal void DoModify(object sender, EventArgs e)
        {
            // Returns silently, with no message, when no row is selected or the modify right is
            // missing.
            if (this.Form.grid.SelectedRowData == null || !CarpaClient.Common.LimitUtils.Limit(458, CarpaServer.Common.Proxy.OperatorLimit.Modify, false))
            {
                return;
            }
            int rowIndex = this.Form.grid.SelectedRowIndex;
            PageAction action = new XwPPriceTypeSetAddAction();
            action.PageParams["type"] = 1;
            // All four values cross to the editor as strings, issystem included.
            action.PageParams["prtypeid"] = this.Form.grid.SelectedRowData["prtypeid"].ToString();
            action.PageParams["prname"] = this.Form.grid.SelectedRowData["prname"].ToString();
            action.PageParams["prdisname"] = this.Form.grid.SelectedRowData["prdisname"].ToString();
            action.PageParams["issystem"] = this.Form.grid.SelectedRowData["issystem"].ToString();
            action.ExecuteModal();
            action.Form.Ok += (object serder1, System.ComponentModel.CancelEventArgs e1) =>
            {
                base.Service.GetPriceType((IList List) =>
                {
                    this.Form.grid.Refresh(List);
                    this.Form.grid.Dispatcher.BeginInvoke(() =>
                    {
                        this.Form.grid.SelectedRowIndex = rowIndex;
                    }
                    );
                }
                );
            };
            CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "修改", "");
        }

        internal void DoDelete(object sender, EventArgs e)
        {
            if (this.Form.grid.SelectedRowData == null)
            {
                return;
            }
            // Only the string "1" marks a system row; any other value, such as "0", lets the
            // delete reach the confirmation.
            UIUtils.CheckError(this.Form.grid.SelectedRowData["issystem"].ToString() == "1", "该价格信息为系统行，不能删除！");

            // dgr receives the user's answer later; the log line below is written as soon as the
            // dialog is shown.
            GraspMessageBox.Confirm("是否删除该价格信息?", dgr);
            CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "删除", "");
        }

        private void dgr(bool result)
        {

            if (result == true)
            {
                int dRowIndex = this.Form.grid.SelectedRowIndex;
                // The callback flag is false when the server refuses the delete, and the message
                // then reports the price type as in use.
                base.Service.DeltePriceType(this.Form.grid.SelectedRowData["prtypeid"].ToString(), (bool onSuccess) =>
                {
                    if (onSuccess)
                    {
                        base.Service.GetPriceType((IList List) =>
                        {
                            this.Form.grid.Refresh(List);
                            this.Form.grid.Dispatcher.BeginInvoke(() =>
                            {
                                // Example: with 5 rows and row 4 (the last) deleted, the reload
                                // gives 4 rows, dRowIndex equals RowCount, so row 3 is selected.
                                // Deleting row 2 leaves index 2 valid, and it now points at the
                                // following row. If the list becomes empty, neither branch matches
                                // and nothing is selected.
                                if (dRowIndex == this.Form.grid.RowCount && dRowIndex - 1 >= 0)
                                {
                                    this.Form.grid.SelectedRowIndex = dRowIndex - 1;
                                }
                                else if (dRowIndex < this.Form.grid.RowCount && dRowIndex >= 0)
                                {
                                    this.Form.grid.SelectedRowIndex = dRowIndex;
                                }
                            }
                            );
                        }
                        );
                    }
                    else
                    {
                        Galbenia.Windows.Common.MessageBox.Show("该价格信息已经使用，不能删除！");
                    }
                });
            }

        }

        internal void DoCancel(object sender, EventArgs e)
        {
            CarpaClient.Common.BusinessComm.WriteLog(base.Form.Title, "退出", "");
            this.Form.Close();
        }

        public XwPPriceTypeSetAction(XwPPriceTypeSetForm form) : base(form) { }
        public XwPPriceTypeSetAction() { }

        protected override XwPPriceTypeSetForm CreateForm()
        {
            // The form layout is read from the gaml resource at this path rather than built in
            // code.
            return GamlReader.LoadForm<XwPPriceTypeSetForm>("Other/XwPPriceTypeSet.gaml");
        }
    }
}
