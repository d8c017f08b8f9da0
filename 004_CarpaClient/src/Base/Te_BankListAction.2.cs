/*
 * Drives the intermediate bank record list. Add and edit open Te_BankEditForm with refreshSelf as
 * the callback. Delete first re-reads the selected record from the server and removes it locally
 * only when the server copy's flag is not 1.
 */
using System;
using System.Linq;
using System.Windows.Controls;
using Carpa.Silverlight;
using Carpa.Silverlight.Framework;
using Galbenia.Windows.Controls;
using CarpaClient.CarpaServer.Base;
using Galbenia.Windows.Controls.XiWa;
using Galbenia.Windows.Controls.Primitives;
using System.Windows;


namespace CarpaClient.Base
{
    public class Te_BankListAction : CarpaClient.Base.Te_BankListActionBase
    {
        #region J2B element click event
        public void doAdd(System.Object sender, System.EventArgs e)
        {
            try
            {
                // A null argument opens the edit form empty for a new record, under a different
                // title from the one edit uses.
                this.NavigateActionByName("Te_BankEditForm", "新增一体化中间库档案", null, this.refreshSelf);
            }
            catch (Exception ex)
            {
                Status = ex.Message;
            }


        }
        public void doEdit(System.Object sender, System.EventArgs e)
        {
            try
            {
                // Edit needs a selected row, and that selected item becomes the edit form's
                // argument.
                if (this.XiWaGrid.SelectedItems.Count > 0)
                {
                    this.NavigateActionByName("Te_BankEditForm", "修改一体化中间库档案", this.XiWaGrid.SelectedItem, this.refreshSelf);
                }
                else
                {
                    Status = "请选择行进行操作";
                    return;
                }
            }
            catch (Exception ex)
            {
                Status = ex.Message;
            }

        }
        public void doDelete(System.Object sender, System.EventArgs e)
        {
            try
            {
                if (this.XiWaGrid.SelectedItems.Count < 1)
                {
                    Status = "请选择行进行操作";
                    return;
                }
                // The selected item is captured before the asynchronous call, and the reply is
                // applied only if the grid still holds that same object, so a reply that arrives
                // after the selection moved is dropped. The catch covers only the synchronous
                // part.
                var selectedItem = this.XiWaGrid.SelectedItem;
                CallServer(server => server.GetTe_BankById((int)selectedItem.id, args =>
                {
                    if (object.ReferenceEquals(this.XiWaGrid.SelectedItem, selectedItem))
                    {
                        GetTe_BankByIdCallback(args);
                    }
                }));
            }
            catch (Exception ex)
            {
                Status = ex.Message;
            }


        }
        void GetTe_BankByIdCallback(InvokeArgs<te_bank> args)
        {
            if (args.Error == null)
            {
                // A flag of 1 blocks the deletion: a message box is shown and the grid row's flag
                // is set to 1 to match the server copy.
                if (args.Result.flag == 1)
                {
                    System.Windows.MessageBox.Show("您选择的账务中间库数据，已经被使用，不能被删除。");
                    this.XiWaGrid.SelectedItem["flag"] = 1;
                }
                else
                {
                    // Otherwise the selected row is marked Deleted, taken out of the grid, and
                    // SaveChanges sends the deletion.
                    this.XiWaGrid.SelectedItem.EntityState = Carpa.Data.Orm.EntityState.Deleted;
                    this.XiWaGrid.RemoveRow((int)this.XiWaGrid.SelectedItemIndex);
                    SaveChanges();
                }
            }
            else
            {
                // An error is reported only while some row is still selected.
                if (this.XiWaGrid.SelectedItems.Count > 0)
                {
                    Status = string.Format("删除时出错了，{0}", args.Error.Message);
                }
            }

        }
        #endregion

        #region J2B custom functions
        public void doRowMouseEnter(System.Object sender, Galbenia.Windows.Controls.DataGridRowMouseEnterEventArgs e)
        {
            // Every mouse entry over a row reruns the base filter-change step.
            base.AfterFilterChange(sender, e);
            
        }

        public void RowDoubleClick(System.Object sender, System.EventArgs e)
        {
            // The row is flagged Changed before the editor opens; unlike doEdit, no selection
            // check is made here.
            XiWaGrid.RowIndicatorEntity["EntityState"] = Carpa.Data.Orm.EntityState.Changed;
            this.NavigateActionByName("Te_BankEditForm", "修改一体化中间库档案", XiWaGrid.SelectedItem, this.refreshSelf);
        }
        
        #endregion
    }
}
